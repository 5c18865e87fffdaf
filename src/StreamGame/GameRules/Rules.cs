/*
 * Holds the game's balance tables and tuning values, read from one JSON text asset into a single
 * shared instance that the rest of the game reads through Get. Initialize deserializes the asset
 * with the settings the caller passes in. A post-deserialization hook then sorts the top-streamer
 * rows by year, rebuilds the minigame damage table with case-insensitive keys, and creates the
 * achievements script from the serialization context. Most other members are plain values or
 * lookups into keyed tables, and many lookups return a default or zero for a missing key instead
 * of throwing. Get stays null until Initialize has run, so callers must not read it before then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using StreamGame.Base;
using StreamGame.Buffs;
using StreamGame.GameEvents;
using StreamGame.Minigame;
using StreamGame.Perks;
using StreamGame.Schedule;
using StreamGame.Serialization;
using StreamGame.StreamerActions;
using StreamGame.Util;
using StreamGame.Technologies;
using UnityEngine;
using AchievementScripts;
using StreamGame.Items;
using Newtonsoft.Json;

namespace StreamGame.GameRules
{
    public class Rules
    {
        /// <summary>
        /// Weight of each stat on each skill. GetStatInfluenceOnSkill reads it, and a missing skill
        /// or a missing stat both yield 0. Apart from the two fields reassigned below, nothing in
        /// this class writes these private tables, so their contents come only from
        /// deserialization.
        /// </summary>
        private Dictionary<Skill, Dictionary<Stat, float>> _statInfluenceOnSkill;
        private Dictionary<Gender, Dictionary<Stat, StartingStat>> _startingStats;
        private Dictionary<AppearanceColorType, IList<Color>> _colors;
        private Dictionary<Psychotype, ConversionTableRow> _conversionTable;
        private Dictionary<string, OnlineDistributionTable> _onlineDistributionTables;
        private Dictionary<string, Buff> _buffs;
        private Dictionary<string, GameEvent> _events;
        private Dictionary<string, Perk> _perks;
        private Dictionary<string, Item> _items;
        private Dictionary<EquipmentSlotType, string> _defaultItems;
        private Dictionary<string, StreamerAction> _streamerActions;
        private Dictionary<string, Technology> _technologies;
        /// <summary>
        /// The four "conversion" tables here and the four "score" tables further down share the
        /// same shape: a stream setting maps to a per-psychotype weight. Each table has its own
        /// getter that returns 0 for any absent entry.
        /// </summary>
        private Dictionary<AttentionSettingsType, Dictionary<Psychotype, float>> _attentionInfluenceOnPsychotypeConversion;
        private Dictionary<ReactionSettings, Dictionary<Psychotype, float>> _reactionInfluenceOnPsychotypeConversion;
        private Dictionary<ViewersCommunicationSettings, Dictionary<Psychotype, float>> _viewerCommunicationInfluenceOnPsychotypeConversion;
        private Dictionary<AddsSettings, Dictionary<Psychotype, float>> _addsInfluenceOnPsychotypeConversion;
        private Dictionary<string, MinigameLevel> _minigameLevels;
        private Dictionary<string, MinigameUnit> _minigameUnits;
        private Dictionary<string, MinigameDamageTableRow> _minigameDamageTable;
        private Dictionary<string, MinigameModerator> _minigameModerators;
        private Dictionary<string, StreamPreparationOption> _streamPreparationOptions;
        private Dictionary<ReactionSettings, Dictionary<Psychotype, float>> _reactionInfluenceOnPsychotypeScore;
        private Dictionary<ViewersCommunicationSettings, Dictionary<Psychotype, float>> _viewerCommunicationInfluenceOnPsychotypeScore;
        private Dictionary<AddsSettings, Dictionary<Psychotype, float>> _addsInfluenceOnPsychotypeScore;
        private Dictionary<AttentionSettingsType, Dictionary<Psychotype, float>> _attentionInfluenceOnPsychotypeScore;
        private Dictionary<string, StreamScoreText> _streamScoreTexts;
        /// <summary>
        /// Cache filled lazily by GetStreamScoreTextsByPsychotype from _streamScoreTexts on its
        /// first call. It is rebuilt only while it is null.
        /// </summary>
        private Dictionary<Psychotype, List<StreamScoreText>> _streamScoreTextsByPsychotype;
        private Dictionary<Stat, Dictionary<Psychotype, float>> _statInfluenceOnPsychotypeScore;
        private Dictionary<Skill, Dictionary<Psychotype, float>> _skillInfluenceOnPsychotypeScore;
        /// <summary>
        /// Positional list where entry 0 belongs to star 1.
        /// GetCurrentGenreStarInfluenceOnPsychotypeScore does the shift.
        /// </summary>
        private IList<Dictionary<Psychotype, float>> _currentGenreStarInfluenceOnPsychotypeScore;

        /// <summary>
        /// Each call replaces Get with a freshly deserialized instance. OnDeserialized reads a
        /// rules context out of the streaming context, so the settings passed here need to carry a
        /// context that GetRulesContext can resolve.
        /// </summary>
        public static void Initialize(TextAsset rulesAsset, JsonSerializerSettings settings)
        {
            Get = JsonConvert.DeserializeObject<Rules>(rulesAsset.text, settings);
        }
        
        /// <summary>
        /// Null until Initialize assigns it.
        /// </summary>
        public static Rules Get { get; private set; }

        public DateTime StartDate { get; private set; }

        public int DayDuration { get; private set; }

        public IList<float> GameSpeedMultiplier { get; private set; }

        public float StreamOfflineSpeedMultiplier { get; private set; }

        public bool AutosaveEnabled { get; private set; }

        public bool DebugBuffs { get; private set; }

        public IList<string> Playlist { get; private set; }

        public IList<int> ExperiencePerLevel { get; private set; }

        /// <summary>
        /// Unlike most values here, this has a public setter, so other code can change it after
        /// loading.
        /// </summary>
        public int SkillPointsPerLevel { get; set; }

        /// <summary>
        /// Derived as one more than the number of experience thresholds. For example, four
        /// thresholds give a maximum level of 5. It reads ExperiencePerLevel directly, so that list
        /// must have been loaded.
        /// </summary>
        public int LevelMax { get { return ExperiencePerLevel.Count + 1; } }

        public int StartingStatPoints { get; private set; }

        public int StartingSkillPointsSpent { get; private set; }

        public int StartingSkillPoints { get; private set; }

        /// <summary>
        /// Publicly settable as well, so the loaded value can be overwritten at runtime.
        /// </summary>
        public int StartingTechnologyPoints { get; set; }

        public int SkillMax { get; private set; }

        public int StressResistMin { get; private set; }

        public int StatMax { get; private set; }

        public int StarMax { get; private set; }

        public int LevelUpSkilLCost { get; private set; }

        public int LevelUpStatCost { get; private set; }

        /// <summary>
        /// Two-level lookup by gender, then by stat. StartingStat.Default is returned when either
        /// the gender or the stat is absent, so callers always get a value.
        /// </summary>
        public StartingStat GetStartingStat(Gender gender, Stat stat)
        {
            Dictionary<Stat, StartingStat> stats = _startingStats.GetValueOrDefault(gender, null);

            if (stats == null)
                return StartingStat.Default;

            return stats.GetValueOrDefault(stat, StartingStat.Default);
        }

        /// <summary>
        /// The null-conditional chain returns 0 both when the skill has no row and when the row
        /// lacks the stat.
        /// </summary>
        public float GetStatInfluenceOnSkill(Skill skill, Stat stat)
        {
            return _statInfluenceOnSkill
                .GetValueOrDefault(skill)
                ?.GetValueOrDefault(stat, 0) ?? 0;
        }

        public int HairstyleMax { get; private set; }

        public IList<int> DarkSkinColors { get; private set; }

        /// <summary>
        /// A missing color type gives an empty read-only list rather than null, so callers can
        /// iterate without checking.
        /// </summary>
        public IList<Color> GetColors(AppearanceColorType colorType)
        {
            return _colors.GetValueOrDefault(colorType) ?? new List<Color>().AsReadOnly();
        }

        /// <summary>
        /// Falls back to white when the color type is absent or the index is at or past the end of
        /// its list.
        /// </summary>
        public Color GetColor(AppearanceColorType colorType, int index)
        {
            IList<Color> colors = _colors.GetValueOrDefault(colorType);

            if (colors == null || index >= colors.Count)
                return Color.white;

            return colors[index];
        }

        public float StartingFollowerRetention { get; private set; }

        public float StartingFollowerConversionMax { get; private set; }

        public float StartingSubscriberConversionMax { get; private set; }

        public IList<PopularityFunctionPiece> PopularityFunction { get; private set; }

        public IList<SubscriptionType> SubscriptionTypes { get; private set; }

        public IList<DonationTableRow> DonationTable { get; private set; }

        public float StartingDonationMultiplier { get; private set; }

        public float StartingDonationChance { get; private set; }

        public float LuckInfluenceOnDonationChance { get; private set; }

        public float DonationMaxMin { get; private set; }

        public float DonationMin { get; private set; }

        public float RoundDonationThreshold { get; private set; }

        public IList<float> AddsRevenuePerYear { get; private set; }

        public IList<float> AddsSettingsMultiplier { get; private set; }

        public string SubmodeBuffId { get; private set; }

        public ConversionTableRow GetConversionTableRow(Psychotype psychotype)
        {
            return _conversionTable.GetValueOrDefault(psychotype);
        }

        /// <summary>
        /// Turns a calendar year into an offset from StartDate's year and clamps it to the list.
        /// With three entries [a, b, c], the start year or any earlier one gives a, start+1 gives
        /// b, and start+2 or any later year gives c. The list must hold at least one entry.
        /// </summary>
        public float GetAddsRevenuePerYear(int year)
        {
            int index = year - StartDate.Year;

            if (index <= 0)
                return AddsRevenuePerYear[0];

            if (index >= AddsRevenuePerYear.Count)
                return AddsRevenuePerYear.Last();

            return AddsRevenuePerYear[index];
        }

        public float StartingPlatformOnline { get; private set; }

        public float PlatformDailyOnlineGrowth { get; private set; }

        public float PlatformOnlineGrowthRandomPart { get; private set; }

        public string StartingOnlineDistributionTableId { get; private set; }

        public OnlineDistributionTable GetOnlineDistributionTable(string id)
        {
            return _onlineDistributionTables.GetValueOrDefault(id);
        }

        public IList<ScheduledBuff> ScheduledBuffs { get; private set; }
        /// <summary>
        /// Exposes the dictionary's live value collection, not a copy.
        /// </summary>
        public IEnumerable<Buff> Buffs { get { return _buffs.Values; } }
        public Buff GetBuff(string id)
        {
            return _buffs.GetValueOrDefault(id);
        }

        public string EnabledEventsRegex { get; private set; }

        public int EventCooldown { get; private set; }

        public bool DisableCheckChoices { get; private set; }

        public GameEvent GetGameEvent(String id)
        {
            return _events.GetValueOrDefault(id);
        }
        public IEnumerable<GameEvent> Events { get { return _events.Values; } }

        public int StartingPerkPoints { get; private set; }

        public IEnumerable<Perk> Perks { get { return _perks.Values; } }

        public Perk GetPerk(string id)
        {
            return _perks.GetValueOrDefault(id);
        }

        public IList<String> StartingShopItems { get; private set; }

        public IEnumerable<Item> Items { get { return _items.Values; } }

        public Item GetItem(string id)
        {
            return _items.GetValueOrDefault(id);
        }

        public Item GetDefaultItem(EquipmentSlotType slot)
        {
            string id = _defaultItems.GetValueOrDefault(slot);
            // Returns null both when the slot has no default id and when that id has no matching
            // item.
            return id == null ? null : GetItem(id);
        }

        public bool IsDefaultItem(string id)
        {
            // ContainsValue scans every slot's default id, so the cost grows with the number of
            // slots.
            return _defaultItems.ContainsValue(id);
        }

        public int StartingStreamerActionPoints { get; private set; }

        public IEnumerable<StreamerAction> StreamerActions { get { return _streamerActions.Values; } }

        public StreamerAction GetStreamerAction(string id)
        {
            return _streamerActions.GetValueOrDefault(id);
        }

        public int AddTechnologyPointsExpirationTime { get; private set; }

        public int AddTechnologyPointsCooldownMin { get; private set; }

        public int AddTechnologyPointsCooldownMax { get; private set; }
        
        public IEnumerable<Technology> Technologies { get { return _technologies.Values; } }

        public Technology GetTechnology(string id)
        {
            return _technologies.GetValueOrDefault(id);
        }

        public IList<string> Resolutions { get; private set; }

        public IList<OptimalBitrateTableRow> OptimalBitrateTable { get; private set; }

        public IList<OptimalStreamSettingsTableRow> OptimalStreamSettingsTable { get; private set; }

        public int BitrateMin { get; private set; }

        public int BitrateMax { get; private set; }

        public float AttentionConversionMax { get; private set; }

        public float AttentionValueMin { get; private set; }

        public float AttentionValueMax { get; private set; }

        public string OptimalVisualSettingsBuff { get; private set; }

        public string BadVisualSettingsDebuff { get; private set; }

        public float MaleVisualWebcamMin { get; private set; }

        public float MaleVisualWebcamMax { get; private set; }

        public float FemaleVisualWebcamMin { get; private set; }

        public float FemaleVisualWebcamMax { get; private set; }

        public float VisualChatMin { get; private set; }

        public float VisualChatMax { get; private set; }

        public float VisualGameMin { get; private set; }

        public float GetAttentionInfluenceOnPsychotypeConversion(AttentionSettingsType attention, Psychotype psychotype)
        {
            // A missing setting makes the first lookup null, and ?? turns that into 0. A missing
            // psychotype returns 0 through the default argument. The other influence getters below
            // use the same pattern.
            return _attentionInfluenceOnPsychotypeConversion.GetValueOrDefault(attention)?
                .GetValueOrDefault(psychotype, 0) ?? 0;
        }

        public float GetReactionInfluenceOnPsychotypeConversion(ReactionSettings setting, Psychotype psychotype)
        {
            return _reactionInfluenceOnPsychotypeConversion.GetValueOrDefault(setting)?
                .GetValueOrDefault(psychotype, 0) ?? 0;
        }

        public float GetViewerCommunicationInfluenceOnPsychotypeConversion(ViewersCommunicationSettings setting, Psychotype psychotype)
        {
            return _viewerCommunicationInfluenceOnPsychotypeConversion.GetValueOrDefault(setting)?
                .GetValueOrDefault(psychotype, 0) ?? 0;
        }

        public float GetAddsInfluenceOnPsychotypeConversion(AddsSettings setting, Psychotype psychotype)
        {
            return _addsInfluenceOnPsychotypeConversion.GetValueOrDefault(setting)?
               .GetValueOrDefault(psychotype, 0) ?? 0;
        }

        public float RageMax { get; private set; }

        public int RageDuration { get; private set; }

        public string IrritatedBuffId { get; private set; }

        public string EnragedBuffId { get; private set; }

        public float IrritatedRagePercent { get; private set; }

        public float RageEmotionalityInfluence { get; private set; }

        public float RageStressResistInfluence { get; private set; }

        public float RageVentillatedInfluence { get; private set; }

        public float RageTrollInfluence { get; private set; }

        public string VentillatedBuffId { get; private set; }

        public string CurtainsClosedBuffId { get; private set; }

        public float MinigameBanhammerRange { get; private set; }

        public int MinigameRageMax { get; private set; }

        public int MinigameFrustrationMax { get; private set; }

        public int MinigameBanhammerFrustration { get; private set; }

        public float MinigamePlayGameHeight { get; private set; }

        public float MinigamePlayGameWidth { get; private set; }

        public float MinigamePlayGameDamageDelay { get; private set; }

        public IList<float> MinigamePlayGamePercents { get; private set; }

        public float MinigameModeratorMinAttackDelay { get; private set; }

        public float MinigameHorizontalBlastHeight { get; private set; }

        public int MinigameTalkToTrollsRage { get; private set; }
        
        /// <summary>
        /// Yields the moderator ids as keys of the live dictionary, in the dictionary's enumeration
        /// order.
        /// </summary>
        public IEnumerable<string> MinigameModeratorIds { get { return _minigameModerators.Keys; } }

        public MinigameLevel GetLevel(string id)
        {
            return _minigameLevels.GetValueOrDefault(id);
        }

        public MinigameUnit GetMinigameUnit(string id)
        {
            return _minigameUnits.GetValueOrDefault(id);
        }

        /// <summary>
        /// After OnDeserialized the table compares keys ignoring case, so ids differing only in
        /// letter case find the same row.
        /// </summary>
        public MinigameDamageTableRow GetMinigameDamageTableRow(string minigamePsychotype)
        {
            return _minigameDamageTable.GetValueOrDefault(minigamePsychotype);
        }
        
        /// <summary>
        /// Returns null for an unknown id.
        /// </summary>
        public MinigameModerator GetMinigameMinigameModerator(String id)
        {
            return _minigameModerators.GetValueOrDefault(id);
        }

        public int StartingStreamScheduleDay { get; private set; }

        public float GenreScoreMultiplier { get; private set; }

        public float FinalScoreMultiplier { get; private set; }

        public IList<float> RepeatedActionMultiplier { get; private set; }

        public IEnumerable<StreamPreparationOption> StreamPreparationOptions { get { return _streamPreparationOptions.Values; } }

        public IEnumerable<StreamScoreText> StreamScores { get { return _streamScoreTexts.Values; } }

        /// <summary>
        /// Groups every score text by its Psychotype once and serves later calls from that cache. A
        /// psychotype with no texts returns null, not an empty sequence.
        /// </summary>
        public IEnumerable<StreamScoreText> GetStreamScoreTextsByPsychotype(Psychotype psychotype)
        {
            // Because the cache is built only once, any change to _streamScoreTexts after the
            // first call is not seen here.
            if (_streamScoreTextsByPsychotype == null)
            {
                _streamScoreTextsByPsychotype = StreamScores
                    .GroupBy(t => t.Psychotype)
                    .ToDictionary(k => k.Key, k => k.ToList());
            }

            return _streamScoreTextsByPsychotype.GetValueOrDefault(psychotype);
        }

        public StreamScoreText GetStreamScore(string id)
        {
            return _streamScoreTexts.GetValueOrDefault(id);
        }

        public StreamPreparationOption GetStreamPreparationOption(string id)
        {
            return _streamPreparationOptions.GetValueOrDefault(id);
        }

        /// <summary>
        /// Score counterpart of the reaction conversion table. It falls back to 0 the same way.
        /// </summary>
        public float GetReactionInfluenceOnPsychotypeScore(ReactionSettings setting, Psychotype psychotype)
        {
            return _reactionInfluenceOnPsychotypeScore.GetValueOrDefault(setting)?
                .GetValueOrDefault(psychotype, 0) ?? 0;

        }
        public float GetViewerCommunicationInfluenceOnPsychotypeScore(ViewersCommunicationSettings setting, Psychotype psychotype)
        {
            return _viewerCommunicationInfluenceOnPsychotypeScore.GetValueOrDefault(setting)?
                .GetValueOrDefault(psychotype, 0) ?? 0;
        }
        public float GetAddsInfluenceOnPsychotypeScore(AddsSettings setting, Psychotype psychotype)
        {
            return _addsInfluenceOnPsychotypeScore.GetValueOrDefault(setting)?
                .GetValueOrDefault(psychotype, 0) ?? 0;
        }

        public float GetAttentionInfluenceOnPsychotypeScore(AttentionSettingsType setting, Psychotype psychotype)
        {
            return _attentionInfluenceOnPsychotypeScore.GetValueOrDefault(setting)?
                .GetValueOrDefault(psychotype, 0) ?? 0;
        }

        /// <summary>
        /// Missing stat or psychotype gives 0.
        /// </summary>
        public float GetStatInfluenceOnPsychotypeScore(Stat stat, Psychotype psychotype)
        {
            return _statInfluenceOnPsychotypeScore.GetValueOrDefault(stat)?
                .GetValueOrDefault(psychotype, 0) ?? 0;
        }

		/// <summary>
		/// Missing skill or psychotype gives 0.
		/// </summary>
		public float GetSkillInfluenceOnPsychotypeScore(Skill skill, Psychotype psychotype)
		{
			return _skillInfluenceOnPsychotypeScore.GetValueOrDefault(skill)?
				.GetValueOrDefault(psychotype, 0) ?? 0;
		}

        /// <summary>
        /// Star is 1-based. With three entries, star 1 reads index 0 and star 3 reads index 2,
        /// while star 0 or star 4 return 0. A null entry at a valid position also yields 0.
        /// </summary>
        public float GetCurrentGenreStarInfluenceOnPsychotypeScore(int star, Psychotype psychotype)
        {
            // The range check reads Count, so the list itself must have been loaded.
            if (star < 1 || star > _currentGenreStarInfluenceOnPsychotypeScore.Count)
                return 0;

            return _currentGenreStarInfluenceOnPsychotypeScore[star - 1]?
                .GetValueOrDefault(psychotype, 0) ?? 0;
        }

        /// <summary>
        /// Outer list of row groups. After loading, each inner list is sorted by Year ascending and
        /// both levels are read-only.
        /// </summary>
        public IList<IList<TopStreamerFollowersRow>> TopStreamerFollowers { get; private set; } 

        public int StartingBestPlayerTopPosition { get; private set; }

        public int ChatNamesCount { get; private set; }

        public int ChatMessagesCount { get; private set; }

        public IList<Color> ChatNamesColors { get; private set; }

        public AchievementsScript AchievementsScript { get; private set; }

        /// <summary>
        /// Runs once the deserializer has filled the object, before Initialize stores it in Get.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext ctx)
        {
            // Replaces each group with a year-ordered read-only copy, so code that walks the rows
            // can rely on ascending years.
            if (TopStreamerFollowers != null)
            {
                TopStreamerFollowers = TopStreamerFollowers
                    .Select(x => x.OrderBy(o => o.Year).ToReadOnlyList())
                    .ToReadOnlyList();
            }
            
            // Copies the table into a dictionary with an invariant, case-insensitive comparer. If
            // the file has two keys that differ only in case, this constructor throws
            // ArgumentException.
            if (_minigameDamageTable != null)
                _minigameDamageTable = new Dictionary<string, MinigameDamageTableRow>(_minigameDamageTable, StringComparer.InvariantCultureIgnoreCase);
            // Every deserialization creates a new achievements script through the factory found in
            // the context. That factory must be present in the context when the rules are loaded.
            AchievementsScript = ctx.GetRulesContext().ScriptFactory.CreateAchievementsScript();
        }
    }
}
