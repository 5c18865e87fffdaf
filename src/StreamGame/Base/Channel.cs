/*
 * Simulates one streaming channel's audience: followers split by psychotype, viewers online,
 * subscribers that expire after a set number of days, ad income, donations, and temporary offline
 * periods. NextDay is the daily step: it grows the platform audience, expires subscriptions,
 * derives today's online from the popularity curve and the followers, converts new visitors into
 * followers and subscribers through skill- and settings-weighted rates, then pays ads and maybe a
 * donation. Update(dt) only counts down an offline period that SetStreamOffline started. The
 * nested State class snapshots every field the constructor can restore, so a save round-trips
 * through new State(channel) and the constructor's state argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using StreamGame.GameRules;
using StreamGame.Modifiers;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.Assertions;
using StreamGame.Util;
using StreamGame.Items;
using StreamGame.Buffs;

namespace StreamGame.Base
{
    public class Channel : IScriptChannel
    {
        private readonly StreamerGenres _genres;
        private readonly Streamer _streamer;
        private readonly StreamerInventory _inventory;
        private readonly StreamSettings _streamSettings;
        private readonly GameTimer _gameTimer;
        private readonly StreamerBuffs _buffs;
        /// <summary>
        /// Follower counts indexed by the Psychotype enum value; FollowersCount is kept equal to
        /// their sum by UpdateFollowersCount.
        /// </summary>
        private readonly float[] _followersByPsychotype;
        private float _online;
        private float _fakeOnline;
        private float _platformOnline;
        /// <summary>
        /// Ring buffer with one slot per day, sized to the longest subscription Duration; each slot
        /// holds the subscribers that leave when _unsubscribeQueueIndex reaches it, and
        /// SubscribersCount is the sum of all slots.
        /// </summary>
        private readonly int[] _unsubscribeQueue; // Relative to subscription end
        private int _unsubscribeQueueIndex;
        /// <summary>
        /// Fractional subscribers carried over per subscription type, in the same order as
        /// Rules.Get.SubscriptionTypes, so small daily inflows still add whole subscribers over
        /// time.
        /// </summary>
        private readonly float[] _partialSubscribers;
        private readonly HashSet<string> _moderators;
        private readonly ModifiableValue<float>[] _genreOnlineMultipliers;        
        private readonly ModifiableValue<float>[] _psychotypeConversionMultipliers;
        private int _streamOfflineDays;
        private int _psychotypeDiscovery;
        private bool _submode;

        /// <summary>
        /// Each event starts with an empty handler, so raising it never needs a null check.
        /// </summary>
        public event Action OnlineChanged = () => {};
        public event Action FollowersCountChanged = () => {};
        public event Action PlatformOnlineChanged = () => {};
        public event Action SubscribersCountChanged = () => {};
        public event Action<float> DonationMade = (a) => {};
        public event Action StreamOfflineChanged = () => {};
        public event Action StreamOfflineDaysChanged = () => {};

        public Channel(StreamerGenres genres, Streamer streamer, StreamerInventory inventory, StreamSettings streamSettings, GameTimer gameTimer, StreamerBuffs buffs, 
            [CanBeNull] State state)
        {
            _genres = genres;
            _streamer = streamer;
            _inventory = inventory;
            _streamSettings = streamSettings;
            _gameTimer = gameTimer;
            _buffs = buffs;

            // Arrays are built before the state branch so a fresh channel has zeroed counts; a
            // restore then replaces them with copies of the saved lists.
            _followersByPsychotype = new float[EnumHelper<Psychotype>.Count];
            // Queue length equals the longest subscription Duration; with a Duration of 30, a
            // subscriber queued at index 5 lands in slot (5 + 30) % 30 = 5 and is cleared 30
            // advances later.
            _unsubscribeQueue = new int[Rules.Get.SubscriptionTypes.Max(type => type.Duration)];
            _partialSubscribers = new float[Rules.Get.SubscriptionTypes.Count];
            
            FollowerConversionMax = new ModifiableValue<float>(0, 1)
            {
                Base = Rules.Get.StartingFollowerConversionMax
            };
            FollowerRetention = new ModifiableValue<float>(0, 1)
            {
                Base = Rules.Get.StartingFollowerRetention
            };
            SubscriberConversionMax = new ModifiableValue<float>(0, 1)
            {
                Base = Rules.Get.StartingSubscriberConversionMax
            };
            AttentionConversionMax = new ModifiableValue<float>(0, float.MaxValue)
            {
                Base = Rules.Get.AttentionConversionMax
            };
            DonationMultiplier = new ModifiableValue<float>(0, float.MaxValue)
            {
                Base = Rules.Get.StartingDonationMultiplier
            };
            DonationChance = new ModifiableValue<float>(0, 100)
            {
                Base = Rules.Get.StartingDonationChance
            };
            // Chance follows the streamer's Luck stat: the dependency adds Luck times
            // LuckInfluenceOnDonationChance to the base, within the 0 to 100 range.
            DonationChance.AddDependency(streamer.GetStat(Stat.Luck), 
                x => x * Rules.Get.LuckInfluenceOnDonationChance);

            _genreOnlineMultipliers = EnumHelper<Genre>.All
                .Select(x => new ModifiableValue<float>(float.MinValue, float.MaxValue))
                .ToArray();
            // Psychotype multipliers start at a base of 1 so that, unmodified, they leave
            // GetConversionForPsychotype's result unchanged.
            _psychotypeConversionMultipliers = EnumHelper<Psychotype>.All
                .Select(x => new ModifiableValue<float>(float.MinValue, float.MaxValue)
                {
                    Base = 1f
                })
                .ToArray();

            if (state != null)
            {
                _followersByPsychotype = state.FollowersByPsychotype.ToArray();
                // Recomputes the total right after the follower array is restored, which also
                // raises FollowersCountChanged during construction.
                UpdateFollowersCount();
                // Backing fields are written directly so restoring does not raise OnlineChanged or
                // PlatformOnlineChanged, nor move MaxOnline, which is restored below.
                _online = state.Online;
                _fakeOnline = state.FakeOnline;
                _platformOnline = state.PlatformOnline;
                StreamOfflineDays = state.StreamOfflineDays;
                StreamOfflineDuration = state.StreamOfflineDuration;
                StreamOfflineTotalDuration = state.StreamOfflineTotalDuration;
                StreamOfflineType = state.StreamOfflineType;
                SetOnlineDistributionTable(state.OnlineDistributionTable);
                _unsubscribeQueueIndex = state.UnsubscribeQueueIndex;
                _unsubscribeQueue = state.UnsubscribeQueue.ToArray();
                _partialSubscribers = state.PartialSubscribers.ToArray();
                // Subscriber total is rebuilt from the restored queue rather than saved, so the
                // queue stays the only source of that count.
                UpdateSubscribersCount();
                PsychotypeDiscoveryOrder = state.PsychotypeDiscoveryOrder.ToReadOnlyList();
                // Writes the field directly, so a saved value skips the clamp in the
                // PsychotypeDiscovery setter.
                _psychotypeDiscovery = state.PsychotypeDiscovery;
                _moderators = new HashSet<string>(state.Moderators);
                FollowerRetention.Base = state.FollowerRetention;
                FollowerConversionMax.Base = state.FollowerConversionMax;
                AttentionConversionMax.Base = state.AttentionConversionMax;
                SubscriberConversionMax.Base = state.SubscriberConversionMax;
                DonationMultiplier.Base = state.DonationMultiplier;
                DonationChance.Base = state.DonationChance;

                // Copies only as many multipliers as were saved; any enum values beyond the saved
                // count keep their fresh defaults.
                for (int i = 0; i < state.GenreOnlineMultipliers.Count; i++)
                {
                    _genreOnlineMultipliers[i].Base = state.GenreOnlineMultipliers[i];
                }
                for (int i = 0; i < state.PsychotypeConversionMultipliers.Count; i++)
                {
                    _psychotypeConversionMultipliers[i].Base = state.PsychotypeConversionMultipliers[i];
                }

                // The field is set directly, so restoring Submode does not add or remove the
                // submode buff the property setter manages.
                _submode = state.Submode;
                MaxOnline = state.MaxOnline;
                MaxSubscribersCount = state.MaxSubscribersCount;
                WasTempBanned = state.WasTempBanned;
            }
            else
            {
                SetOnlineDistributionTable(Rules.Get.StartingOnlineDistributionTableId);
                _platformOnline = Rules.Get.StartingPlatformOnline;
                
                // Builds one independently shuffled psychotype order per genre, indexed by genre,
                // then replaces the list with a read-only wrapper.
                PsychotypeDiscoveryOrder = new List<IList<Psychotype>>();
                for (int i = 0; i < EnumHelper<Genre>.Count; i++)
                {
                    PsychotypeDiscoveryOrder.Add(EnumHelper<Psychotype>.All.Shuffle().ToReadOnlyList());
                }
                PsychotypeDiscoveryOrder = PsychotypeDiscoveryOrder.ToReadOnlyList();

                _moderators = new HashSet<string>();
            }
        }

        public float PlatformOnline
        {
            get => _platformOnline;
            // Raises PlatformOnlineChanged on every set, even when the value is the same.
            set
            {
                _platformOnline = value;
                PlatformOnlineChanged();
            }
        }

        public OnlineDistributionTable CurrentOnlineDistributionTable { get; private set; }

        public IList<IList<Psychotype>> PsychotypeDiscoveryOrder { get; private set; }
        public int PsychotypeDiscovery
        {
            get => _psychotypeDiscovery;
            // Keeps the discovery value within valid psychotype indices; with five psychotypes,
            // setting 7 stores 4 and setting -1 stores 0.
            set => _psychotypeDiscovery = Mathf.Clamp(value, 0, EnumHelper<Psychotype>.Count - 1);
        }

        public ModifiableValue<float> FollowerRetention { get; private set; }
        public ModifiableValue<float> FollowerConversionMax { get; private set; }
        public ModifiableValue<float> AttentionConversionMax { get; private set; }
        IScriptValue<float> IScriptChannel.FollowerRetention => FollowerRetention;
        IScriptValue<float> IScriptChannel.FollowerConversionMax => FollowerConversionMax;
        IScriptValue<float> IScriptChannel.AttentionConversionMax => AttentionConversionMax;

        public ModifiableValue<float> GetGenreOnlineMultiplier(Genre genre)
        {
            // Indexes by the enum's integer value, so enum values must stay contiguous from 0 to
            // match the arrays built from EnumHelper.All.
            return _genreOnlineMultipliers[(int)genre];
        }

        public ModifiableValue<float> GetPsychotypeConversionMultiplier(Psychotype psychotype)
        {
            return _psychotypeConversionMultipliers[(int)psychotype];
        }
        IScriptValue<float> IScriptChannel.GetPsychotypeConversionMultiplier(Psychotype psychotype) => _psychotypeConversionMultipliers[(int)psychotype];

        public float GetFollowersByPsychotype(Psychotype psychotype)
        {
            return _followersByPsychotype[(int)psychotype];
        }

        /// <summary>
        /// Every follower change funnels through here: negatives become 0, then the total is
        /// recomputed and FollowersCountChanged is raised.
        /// </summary>
        public void SetFollowersByPsychotype(Psychotype psychotype, float value)
        {
            value = Mathf.Max(0f, value);
            _followersByPsychotype[(int)psychotype] = value;
            UpdateFollowersCount();
        }

        /// <summary>
        /// Scaling by 0.5 halves that group; a negative factor zeroes it because of the clamp in
        /// SetFollowersByPsychotype.
        /// </summary>
        public void ScaleFollowersByPsychotype(Psychotype psychotype, float value)
        {
            SetFollowersByPsychotype(psychotype, GetFollowersByPsychotype(psychotype) * value);
        }

        public void AddFollowersByPsychotype(Psychotype psychotype, float value)
        {
            SetFollowersByPsychotype(psychotype, GetFollowersByPsychotype(psychotype) + value);
        }

        public float FollowersCount { get; private set; }

        /// <summary>
        /// Each of the times draws picks a psychotype independently, so the same group can be
        /// scaled more than once; times of zero or less does nothing.
        /// </summary>
        public void ScaleFollowersByRandomPsychotype(float value, int times = 1)
        {
            if (times < 0)
            {
                return;
            }

            for (int i = 0; i < times; i++)
            {
                ScaleFollowersByPsychotype((Psychotype) Random.Range(0, EnumHelper<Psychotype>.Count), value);
            }
        }

        public void AddFollowersByRandomPsychotype(float value, int times = 1)
        {
            if (times < 0)
            {
                return;
            }

            for (int i = 0; i < times; i++)
            {
                AddFollowersByPsychotype((Psychotype) Random.Range(0, EnumHelper<Psychotype>.Count), value);
            }
        }

        /// <summary>
        /// Splits value among the given psychotypes by random weights normalised to sum to 1; with
        /// value 100 and weights 30 and 10 the two groups get 75 and 25. A null list means every
        /// psychotype; an empty list adds nothing.
        /// </summary>
        public void SplitBetweenFollowers(float value, IList<Psychotype> psychotypes = null)
        {
            if (psychotypes == null)
            {
                psychotypes = EnumHelper<Psychotype>.All.ToList();
            }

            var shares = new float[psychotypes.Count];
            float random = 0f;
            for (int i = 0; i < shares.Length; i++)
            {
                float val = Random.Range(0f, 100f);
                shares[i] = val;
                random += val;
            }

            for (int i = 0; i < shares.Length; i++)
            {
                float share = shares[i] / random;
                float val = value * share;
                AddFollowersByPsychotype(psychotypes[i], val);
            }
        }

        private void UpdateFollowersCount()
        {
            float result = _followersByPsychotype.Sum();
            FollowersCount = result;
            FollowersCountChanged();
        }

        public float StreamOfflineDuration { get; private set; }
        public float StreamOfflineTotalDuration { get; private set; }

        public int StreamOfflineDays
        {
            get => _streamOfflineDays;
            private set
            {
                // Raises StreamOfflineDaysChanged only on a real change, so the restore and the
                // daily decrement do not fire duplicate events.
                if (_streamOfflineDays == value)
                {
                    return;
                }
                _streamOfflineDays = value;
                StreamOfflineDaysChanged();
            }
        }

        /// <summary>
        /// Offline is driven by the remaining time, not by StreamOfflineType or StreamOfflineDays;
        /// Update clears the type once this time runs out.
        /// </summary>
        public bool StreamOffline => StreamOfflineDuration > 0f;

        public StreamOfflineType? StreamOfflineType { get; private set; } // Null for no offline
        public bool WasTempBanned { get; private set; }

        public float FakeOnline
        {
            get => _fakeOnline;
            set
            {
                _fakeOnline = value;
                OnlineChanged();
            }
        }

        /// <summary>
        /// Viewers shown to the player: zero while offline, otherwise the simulated online plus any
        /// fake online.
        /// </summary>
        public float DisplayedOnline => StreamOffline ? 0 : Online + FakeOnline;
        public float Online
        {
            get => _online;
            private set
            {
                _online = value;
                // MaxOnline only ever rises with new highs; restored values bypass this setter.
                MaxOnline = Math.Max(MaxOnline, Online);
                OnlineChanged();
            }
        }

        public float MaxOnline { get; private set; }

        /// <summary>
        /// Followers expected to watch today: with retention 0.2 and 1000 followers, 200 come
        /// online.
        /// </summary>
        public float FollowersOnline => FollowerRetention.Total * _followersByPsychotype.Sum();

        public void SetOnlineDistributionTable(string id)
        {
            CurrentOnlineDistributionTable = Rules.Get.GetOnlineDistributionTable(id);
        }

        /// <summary>
        /// Starting a new offline period while one is running is ignored, so an earlier ban cannot
        /// be shortened or replaced; a Banned type also sets WasTempBanned, which nothing here
        /// clears.
        /// </summary>
        public void SetStreamOffline(int duration, Base.StreamOfflineType type)
        {
            if (StreamOffline)
            {
                return;
            }
            if (type == Base.StreamOfflineType.Banned)
            {
                WasTempBanned = true;
            }
            StreamOfflineType = type;
            StreamOfflineDays = duration;
            // Length in time units is the given days times the rules' day length minus the timer's
            // DayDuration value; with 2 days, a rule length of 60 and a timer value of 20, the
            // period lasts 100.
            StreamOfflineDuration = StreamOfflineTotalDuration = duration * Rules.Get.DayDuration - _gameTimer.DayDuration;
            StreamOfflineChanged();
        }

        public int SubscribersCount { get; private set; }
        public int MaxSubscribersCount { get; private set; }
        public ModifiableValue<float> SubscriberConversionMax { get; private set; }
        public bool Submode 
        { 
            get => _submode;
            set
            {
                // Buffs are touched only on an actual change, so setting the same value twice does
                // not add the submode buff twice.
                if (_submode == value)
                {
                    return;
                } 
                _submode = value;
                if (!value)
                {
                    _buffs.Remove(Rules.Get.SubmodeBuffId);
                }
                else
                {
                    _buffs.Add(Rules.Get.SubmodeBuffId);
                }
            }
        }
        IScriptValue<float> IScriptChannel.SubscriberConversionMax => SubscriberConversionMax;
        /// <summary>
        /// Whole-number entry point for scripts; the float overload also accepts fractional daily
        /// conversions from NextDay.
        /// </summary>
        public void AddSubscribers(int count)
        {
            AddSubscribersInternal(count);
        }

        /// <summary>
        /// Splits count among subscription types by Part, adds each type's carried fraction, queues
        /// the whole part to expire after Duration days and pays Cost per whole subscriber; with
        /// count 3.5, Part 0.3 and carry 0.2, realCount is 1.25, so one subscriber is paid for and
        /// 0.25 is carried.
        /// </summary>
        private void AddSubscribersInternal(float count)
        {
            for (int i = 0; i < Rules.Get.SubscriptionTypes.Count; i++)
            {
                SubscriptionType type = Rules.Get.SubscriptionTypes[i];
                float realCount = count * type.Part + _partialSubscribers[i];
                int realIntCount = (int)realCount;
                // A slot Duration ahead of the current index expires after exactly Duration calls
                // to NextDay; the sum over all slots stays the live subscriber count.
                _unsubscribeQueue[(_unsubscribeQueueIndex + type.Duration) % _unsubscribeQueue.Length] += realIntCount;
                if (realIntCount > 0)
                {
                    _streamer.AddCash(type.Cost * realIntCount);
                }
                _partialSubscribers[i] = realCount - realIntCount;
            }

            UpdateSubscribersCount();
        }

        private void UpdateSubscribersCount()
        {
            // Recounts from the queue; SubscribersCountChanged and the MaxSubscribersCount update
            // happen only when the total differs.
            int newCount = _unsubscribeQueue.Sum();
            if (newCount == SubscribersCount)
            {
                return;
            }
            SubscribersCount = newCount;
            MaxSubscribersCount = Math.Max(MaxSubscribersCount, SubscribersCount);
            SubscribersCountChanged();
        }

        public ModifiableValue<float> DonationMultiplier { get; private set; }
        public ModifiableValue<float> DonationChance { get; private set; }
        IScriptValue<float> IScriptChannel.DonationMultiplier => DonationMultiplier;
        IScriptValue<float> IScriptChannel.DonationChance => DonationChance;

        public IEnumerable<string> ModeratorIds => _moderators;
        public int ModeratorsCount => _moderators.Count;

        public bool HasModerator(string id)
        {
            return _moderators.Contains(id);
        }

        public void AddModerator(string id)
        {
            if (Rules.Get.GetMinigameMinigameModerator(id) == null)
            {
                Debug.LogWarningFormat("Moderator with id {0} wasn't found!", id);
                return;
            }
            // HashSet ignores duplicates, so adding the same id twice keeps one entry; unknown ids
            // are logged and skipped.
            _moderators.Add(id);
        }

        public void RemoveModerator(string id)
        {
            _moderators.Remove(id);
        }

        public void NextDay()
        {
            // Platform grows by the fixed daily amount plus a random extra between 0 and that
            // amount times the random part.
            float additionalChannelOnlineGrowth =
                Random.Range(0, Rules.Get.PlatformDailyOnlineGrowth * Rules.Get.PlatformOnlineGrowthRandomPart);
            PlatformOnline += Rules.Get.PlatformDailyOnlineGrowth + additionalChannelOnlineGrowth;
            // Advances the index, then clears the subscribers whose term ends today, so a
            // subscription queued Duration slots ahead lasts Duration days, the longest too.
            _unsubscribeQueueIndex = (_unsubscribeQueueIndex + 1) % _unsubscribeQueue.Length;
            _unsubscribeQueue[_unsubscribeQueueIndex] = 0;

            // Recounts now only when no AddSubscribersInternal call follows today; otherwise that
            // call refreshes the count after today's expiries.
            if (StreamOffline || !_streamer.GetMechanic(EnabledMechanic.Subscribers))
            {
                UpdateSubscribersCount();
            }

            // An offline day earns nothing: online drops to zero and followers, subscribers, ads
            // and donations are all skipped.
            if (StreamOffline)
            {
                Online = 0f;
                StreamOfflineDays--;
                return;
            }

            // Order matters: GetNewVisitors reads yesterday's Online to pick its curve segment, so
            // Online must not be assigned before the visitors are computed.
            float followersOnline = FollowersOnline;

            Genre genre = _genres.CurrentGenre;
            OnlineDistributionRow row = CurrentOnlineDistributionTable.GetRowByGenre(genre);
            // Audience watching the current genre: platform online times the table's share for the
            // genre plus the genre's additive multiplier.
            float genreOnline = PlatformOnline * (row.OnlinePart + GetGenreOnlineMultiplier(genre).Total);
            float newVisitors = GetNewVisitors(genreOnline);
            Online = newVisitors + followersOnline;

            // Splits new visitors across psychotypes by the distribution table row; only new
            // visitors, not returning followers, are converted below.
            float[] newVisitorsByPsychotype = EnumHelper<Psychotype>.All.Select(p => newVisitors * row.GetDistributionByPsychotype(p)).ToArray();
            foreach (var psychotype in EnumHelper<Psychotype>.All)
            {
                // Follower conversion adds the settings bonus to the cap, while subscriber
                // conversion below multiplies by it, so settings that score zero block subscribers
                // but not followers.
                float followers = newVisitorsByPsychotype[(int) psychotype] * GetConversionForPsychotype(psychotype, FollowerConversionMax.Total, false);
                _followersByPsychotype[(int)psychotype] += followers;
            }
            UpdateFollowersCount();

            if (_streamer.GetMechanic(EnabledMechanic.Subscribers))
            {
                float subscribers = EnumHelper<Psychotype>.All.Sum(psychotype => 
                    newVisitorsByPsychotype[(int) psychotype] * 
                    GetConversionForPsychotype(psychotype, SubscriberConversionMax.Total, true));
                AddSubscribersInternal(subscribers);
            }

            // Ad income scales with today's online, a per-year revenue rate and a multiplier
            // chosen by the ads setting.
            float adds = Online * Rules.Get.GetAddsRevenuePerYear(_gameTimer.Date.Year) * Rules.Get.AddsSettingsMultiplier[(int) _streamSettings.AddsSettings];
            if (adds > 0f)
            {
                _streamer.AddCash(adds);
            }

            if (_streamer.GetMechanic(EnabledMechanic.Donations))
            { 
                // Random.Range on ints excludes 100, giving 0 to 99; with a chance of 15 the rolls
                // 0 to 14 pass, a 15% chance. A failed roll returns, ending the day since this
                // block is last.
                int donationRandom = Random.Range(0, 100);
                if (donationRandom >= DonationChance.Total)
                {
                    return;
                }
                // Only table rows whose minimum is below the potential donation are eligible;
                // ordered by ascending chance, their chances are summed until the second roll
                // fits.
                float potentialDonation = FollowersCount * DonationMultiplier.Total;
                var table = Rules.Get.DonationTable.Where(r => potentialDonation > r.DonationMin).OrderBy(r => r.Chance);
                donationRandom = Random.Range(0, 100);
                float chance = 0f;
                foreach (var tableRow in table)
                {
                    chance += tableRow.Chance;
                    // With row chances 10 and 30, a roll of 25 skips the first row (25 > 10) and
                    // takes the second (25 <= 40); a roll above the last running sum gives no
                    // donation.
                    if (donationRandom > chance)
                    {
                        continue;
                    }

                    // Caps the row's maximum at the potential donation but never below
                    // DonationMaxMin, then draws a float between the row minimum and that cap.
                    float max = Mathf.Clamp(tableRow.DonationMax, Rules.Get.DonationMaxMin, potentialDonation);
                    float donation = Random.Range(tableRow.DonationMin, max);
                    // Small donations keep two decimals and larger ones round to whole units, and
                    // none falls below the rules' DonationMin.
                    if (donation < Rules.Get.RoundDonationThreshold)
                    {
                        donation = (float) Math.Round(donation, 2);
                    }
                    else
                    {
                        donation = Mathf.Round(donation);   
                    }
                    donation = Mathf.Max(Rules.Get.DonationMin, donation);
                    _streamer.AddCash(donation);
                    DonationMade(donation);
                    break;
                }
            }

        }

        /// <summary>
        /// Does nothing while online; once the remaining time reaches zero or below it clears the
        /// offline type and both durations and raises StreamOfflineChanged. StreamOfflineDays is
        /// counted down separately in NextDay.
        /// </summary>
        public void Update(float dt)
        {
            if (!StreamOffline)
            {
                return;
            }
            StreamOfflineDuration -= dt;
            if (StreamOffline)
            {
                return;
            }
            StreamOfflineType = null;
            StreamOfflineDuration = StreamOfflineTotalDuration = 0;
            StreamOfflineChanged();
        }

        /// <summary>
        /// Reads the popularity curve as pieces starting at IntervalStart and picks the last piece
        /// whose successor starts above the current Online, or the final piece.
        /// </summary>
        private float GetNewVisitors(float genreOnline)
        {
            IList<PopularityFunctionPiece> function = Rules.Get.PopularityFunction;
            int i = 0;
            for (; i < function.Count; i++)
            {
                if (i == function.Count - 1 || Online < function[i + 1].IntervalStart)
                {
                    break;
                }
            }

            var step = function[i];
            float a;
            // The final piece has no end point, so it uses its ValueMin flat; earlier pieces
            // interpolate linearly toward ValueMax across the piece's width.
            if (i == function.Count - 1)
            {
                a = step.ValueMin;
            }
            else
            {
                var step2 = Rules.Get.PopularityFunction[i + 1];
                // With pieces starting at 0 and 100, ValueMin 0.01 and ValueMax 0.03, an Online of
                // 50 gives a = 0.01 + 0.02 / 100 * 50 = 0.02.
                a = step.ValueMin +
                    (step.ValueMax - step.ValueMin) / (step2.IntervalStart - step.IntervalStart) *
                    (Online - step.IntervalStart);
            }

            float visitorsPart = genreOnline * a;
            // Appearance adds visitors only while a webcam is equipped; Luck and the piece's
            // random range always apply, and the total is floored at zero.
            bool hasCamera = _inventory.GetItemInSlot(EquipmentSlotType.Webcam) != null;
            float visitorsRandom = _streamer.GetStat(Stat.Luck).Total * step.LuckInfluence +
                                   (hasCamera ? _streamer.GetStat(Stat.Appearance).Total * step.AppearanceInfluence : 0) +
                                   Random.Range(step.RandomMin, step.RandomMax);
            return Mathf.Max(0, visitorsPart + visitorsRandom);
        }

        /// <summary>
        /// Weights the streamer's skill and stat progress by the psychotype's conversion row,
        /// clamps that sum to 0 to 1, and scales it by the settings-adjusted cap and the psychotype
        /// multiplier.
        /// </summary>
        private float GetConversionForPsychotype(Psychotype psychotype, float conversionMax, bool subscribers)
        {
            ConversionTableRow row = Rules.Get.GetConversionTableRow(psychotype);
            float skillSum = row.Acting * _streamer.GetSkillProgress(Skill.Acting) +
                             row.Commentary * _streamer.GetSkillProgress(Skill.Commentary) +
                             row.Preparation * _streamer.GetSkillProgress(Skill.Preparation) +
                             (
                                psychotype == Psychotype.Troll ?
                                    row.StressResist * (1f - _streamer.GetSkillProgress(Skill.StressResist)) :
                                    row.StressResist * _streamer.GetSkillProgress(Skill.StressResist)
                             ) +
                             row.Technology * _streamer.GetSkillProgress(Skill.Technology) +
                             row.Appearance * _streamer.GetStatProgress(Stat.Appearance) +
                             row.Emotionality * _streamer.GetStatProgress(Stat.Emotionality) +
                             row.Intelligence * _streamer.GetStatProgress(Stat.Intelligence) +
                             row.Luck * _streamer.GetStatProgress(Stat.Luck) +
                             row.Reflexes * _streamer.GetStatProgress(Stat.Reflexes) +
                             row.Voice * _streamer.GetStatProgress(Stat.Voice) +
                             row.Star * _genres.CurrentGenreStarProgress;

            if (subscribers)
            {
                conversionMax *= GetStreamSettingsConversion(psychotype);
            }
            else
            {
                conversionMax += GetStreamSettingsConversion(psychotype);
            }
            
            return conversionMax * GetPsychotypeConversionMultiplier(psychotype).Total * Mathf.Clamp(skillSum, 0, 1f);
        }

        /// <summary>
        /// Sums each attention setting's influence, its value taken as a percentage so 50 becomes
        /// 0.5, plus the ads, reaction and communication influences, then scales by
        /// AttentionConversionMax and floors at zero.
        /// </summary>
        private float GetStreamSettingsConversion(Psychotype psychotype)
        {
            float result = 0;
            foreach (var type in EnumHelper<AttentionSettingsType>.All)
            {
                float influence = Rules.Get.GetAttentionInfluenceOnPsychotypeConversion(type, psychotype);
                float attentionCoefficient = _streamSettings.GetAttentionSettingValue(type) / 100f;
                result += influence * attentionCoefficient;
            }

            result += Rules.Get.GetAddsInfluenceOnPsychotypeConversion(_streamSettings.AddsSettings, psychotype);
            result += Rules.Get.GetReactionInfluenceOnPsychotypeConversion(_streamSettings.ReactionSettings, psychotype);
            result += Rules.Get.GetViewerCommunicationInfluenceOnPsychotypeConversion(
                _streamSettings.ViewersCommunicationSettings, psychotype);
            result *= AttentionConversionMax.Total;

            if (result < 0)
            {
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Snapshot holding only base values of the modifiable values, so modifiers and
        /// dependencies are rebuilt by their owners after a restore rather than saved here.
        /// </summary>
        public class State
        {
            public State(Channel channel)
            {
                FollowersByPsychotype = channel._followersByPsychotype.ToReadOnlyList();
                Online = channel._online;
                FakeOnline = channel._fakeOnline;
                PlatformOnline = channel._platformOnline;
                StreamOfflineDuration = channel.StreamOfflineDuration;
                StreamOfflineTotalDuration = channel.StreamOfflineTotalDuration;
                StreamOfflineType = channel.StreamOfflineType;
                StreamOfflineDays = channel.StreamOfflineDays;
                OnlineDistributionTable = channel.CurrentOnlineDistributionTable.Id;
                UnsubscribeQueue = channel._unsubscribeQueue;
                UnsubscribeQueueIndex = channel._unsubscribeQueueIndex;
                PartialSubscribers = channel._partialSubscribers;
                PsychotypeDiscoveryOrder = channel.PsychotypeDiscoveryOrder;
                // The moderators are copied into a new list, so later changes to the channel's set
                // do not alter this snapshot.
                Moderators = new List<string>(channel._moderators);
                FollowerRetention = channel.FollowerRetention.Base;
                FollowerConversionMax = channel.FollowerConversionMax.Base;
                AttentionConversionMax = channel.AttentionConversionMax.Base;
                SubscriberConversionMax = channel.SubscriberConversionMax.Base;
                DonationMultiplier = channel.DonationMultiplier.Base;
                DonationChance = channel.DonationChance.Base;
                // Saves multipliers in enum order, matching the index-by-index restore in the
                // constructor.
                GenreOnlineMultipliers = channel._genreOnlineMultipliers
                    .Select(value => value.Base).ToReadOnlyList();
                PsychotypeConversionMultipliers = channel._psychotypeConversionMultipliers
                    .Select(value => value.Base).ToReadOnlyList();
                PsychotypeDiscovery = channel._psychotypeDiscovery;
                Submode = channel._submode;
                MaxOnline = channel.MaxOnline;
                MaxSubscribersCount = channel.MaxSubscribersCount;
                WasTempBanned = channel.WasTempBanned;
            }

            private State()
            {
                
            }

            public IList<float> FollowersByPsychotype { get; private set; }
            public float Online { get; private set; }
            public float FakeOnline{ get; private set; }
            public float PlatformOnline { get; private set; }
            public float StreamOfflineDuration { get; private set; }
            public float StreamOfflineTotalDuration { get; private set; }
            public StreamOfflineType? StreamOfflineType { get; private set; }
            public string OnlineDistributionTable { get; private set; }
            public IList<int> UnsubscribeQueue { get; private set; }
            public int UnsubscribeQueueIndex { get; private set; }
            public IList<float> PartialSubscribers { get; private set; }
            public IList<IList<Psychotype>> PsychotypeDiscoveryOrder { get; private set; }
            public int StreamOfflineDays { get; private set; }
            public IList<string> Moderators { get; private set; }
            public float FollowerRetention { get; private set; }
            public float FollowerConversionMax { get; private set; }
            public float AttentionConversionMax { get; private set; }
            public float SubscriberConversionMax { get; private set; }
            public float DonationMultiplier { get; private set; }
            public float DonationChance { get; private set; }
            public IList<float> GenreOnlineMultipliers { get; private set; }
            public IList<float> PsychotypeConversionMultipliers { get; private set; }
            public int PsychotypeDiscovery { get; private set; }
            public bool Submode { get; private set; }
            public float MaxOnline { get; private set; }
            public int MaxSubscribersCount { get; private set; }
            public bool WasTempBanned { get; private set; }
        }
    }
}
