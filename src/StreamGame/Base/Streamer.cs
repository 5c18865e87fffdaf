/*
 * Models the player's streamer: cash with tax and discounts, experience and levels that grant
 * skill and perk points, and stat and skill values where each skill can depend on stats. It also
 * holds appearance choices, toggled mechanics and a rage meter that can escalate into a timed
 * enraged buff. The constructor builds stats first, links skills to them, then either restores
 * from a State snapshot or sets new-game defaults. Setters clamp or round their input and raise
 * change events. NextDay is the daily driver: it clears monthly revenue on the first of a month
 * and advances rage on online days.
 */
using System;
using System.Linq;
using StreamGame.Buffs;
using StreamGame.GameRules;
using StreamGame.Items;
using StreamGame.Modifiers;
using StreamGame.Perks;
using StreamGame.Util;
using UnityEngine;

namespace StreamGame.Base
{
    public class Streamer : IScriptStreamer, IAppearanceSource
    {
        /// <summary>
        /// Each event starts with an empty handler, so it can be raised without a null check even
        /// when nothing has subscribed.
        /// </summary>
        public event Action LevelChanged = delegate {  };
        public event Action ExperienceChanged = delegate {  };
        public event Action SkillPointsChanged = delegate {  };
        public event Action StatPointsChanged = delegate {  };
        public event Action CashChanged = delegate {  };
        public event Action PerkPointsChanged = delegate {  };
        public event Action TechnologyPointsChanged = delegate {  };
        public event Action HasUnspentPointsChanged = delegate {  };
        public event Action TechnologyPointsAdded = delegate {  };
        public event Action RageChanged = delegate {  };
        public event Action RageTypeChanged = delegate {  };
        public event Action<AppearanceColorType> AppearanceColorChanged = delegate {  };
        public event Action HairstyleChanged = delegate {  };
        public event Action GenderChanged = delegate {  };

        readonly StreamerInventory _streamerInventory;
        readonly StreamerBuffs _buffs;
        readonly StreamerRoom _streamerRoom;
        /// <summary>
        /// Indexed by the EnabledMechanic value cast to int; all false on a new game and copied
        /// from the snapshot otherwise.
        /// </summary>
        readonly bool[] _enabledMechanics;

        int _statPoints;
        int _skillPoints;
        float _cash;
        int _perkPoints;
        int _technologyPoints;
        /// <summary>
        /// Cached so that HasUnspentPointsChanged fires only when the skill-or-perk-points
        /// condition actually flips.
        /// </summary>
        bool _hasUnspentPoints;

        readonly LevelUpableValue[] _stats;
        readonly LevelUpableValue[] _skills;

        readonly int[] _colors;
        int _hairstyle;
        /// <summary>
        /// Kept separate from _hairstyle, but changes to either one raise HairstyleChanged.
        /// </summary>
        int? _specialHairstyle;
        Gender _gender;

        float _rage;
        RageType _rageType;
        /// <summary>
        /// Days left in the enraged state. While this is positive, the Rage setter ignores every
        /// write, and UpdateRage counts it down.
        /// </summary>
        int _rageDuration;

        public Streamer(StreamerInventory streamerInventory, StreamerBuffs buffs, StreamerRoom streamerRoom,
            PerkManager perks, State state)
        {
            _streamerInventory = streamerInventory;
            _buffs = buffs;
            _streamerRoom = streamerRoom;
            Discount = new ModifiableValue<float>(0, 0.99f);

            // Stats must exist before the skill loop, because ConfigureSkillDependencies reads
            // them through GetStat.
            _stats = new LevelUpableValue[EnumHelper<Stat>.Count];
            foreach (Stat stat in EnumHelper<Stat>.All)
            {
                _stats[(int) stat] = new StatValue(1, Rules.Get.StatMax);
            }

            _skills = new LevelUpableValue[EnumHelper<Skill>.Count];
            foreach (Skill skill in EnumHelper<Skill>.All)
            {
                // Stress resist has its own floor from the rules; every other skill starts at 0.
                int min = skill == Skill.StressResist ? Rules.Get.StressResistMin : 0;
                var value = new LevelUpableValue(min, Rules.Get.SkillMax)
                {
                    PointsSpent = Rules.Get.StartingSkillPointsSpent
                };
                // Links this skill to each stat that has a nonzero influence in the rules.
                ConfigureSkillDependencies(skill, value);
                _skills[(int) skill] = value;
            }
            Tax = new ModifiableValue<float>(0, 0.99f);
            // The helper receives the same arrays, not copies, so level-up work done through it
            // acts on these values.
            LevelUpHelper = new StreamerLevelUpHelper(this, perks, _stats, _skills);

            // Restoring writes most point counts straight into fields, bypassing the setters'
            // clamping and change events.
            if (state != null)
            {
                _statPoints = state.StatPoints;
                _skillPoints = state.SkillPoints;
                _cash = state.Cash;
                _perkPoints = state.PerkPoints;
                _technologyPoints = state.TechnologyPoints;
                Name = state.Name;
                Gender = state.Gender;
                Level = state.Level;
                Experience = state.Experience;
                TotalExperience = state.TotalExperience;
                _rage = state.Rage;
                _rageDuration = state.RageDuration;
                _rageType = state.RageType;
                // The loops run over the saved counts, so a save with fewer entries leaves the
                // remaining values at their fresh defaults.
                for (int i = 0; i < state.Stats.Count; i++)
                {
                    LevelUpableValue value = _stats[i];
                    // DiscardLevelUp is called on each value before its saved base is written.
                    value.DiscardLevelUp();
                    value.Base = state.Stats[i];
                }
                for (int i = 0; i < state.Skills.Count; i++)
                {
                    LevelUpableValue value = _skills[i];
                    value.DiscardLevelUp();
                    value.Base = state.Skills[i];
                }
                _colors = state.Colors.ToArray();
                _hairstyle = state.Hairstyle;
                _specialHairstyle = state.SpecialHairstyle;
                Discount.Base = state.Discount;
                Tax.Base = state.Tax;
                RevenueThisMonth = state.RevenueThisMonth;
                // Needed because skill and perk points were written to fields directly, so no
                // setter recomputed this flag.
                UpdateHasUnspentPoints();
                _enabledMechanics = state.EnabledMechanics.ToArray();
                EnrageCount = state.EnrageCount;
                MaxCash = state.MaxCash;
            }
            else
            {
                // New-game defaults go through the setters, so they are clamped to zero or more;
                // the PerkPoints setter also updates HasUnspentPoints.
                Level = 1;
                StatPoints = Rules.Get.StartingStatPoints;
                PerkPoints = Rules.Get.StartingPerkPoints;
                TechnologyPoints = Rules.Get.StartingTechnologyPoints;
                // Unity's integer Random.Range excludes the upper bound, so the hairstyle falls
                // from 0 to HairstyleMax minus one.
                Hairstyle = UnityEngine.Random.Range(0, Rules.Get.HairstyleMax);
                // Every appearance color starts at palette index 0.
                _colors = Enumerable.Repeat(0, EnumHelper<AppearanceColorType>.Count).ToArray();
                _enabledMechanics = new bool[EnumHelper<EnabledMechanic>.Count];
            }
        }

        public float RevenueThisMonth { get; private set; }
        public ModifiableValue<float> Tax { get; private set; }
        public ModifiableValue<float> Discount { get; private set; }

        IScriptValue<float> IScriptStreamer.Discount => Discount;
        IScriptValue<float> IScriptStreamer.Tax => Tax;

        public float MaxCash { get; private set; }

        public float Cash
        {
            get { return _cash; }
            set
            {
                // Rounds to two decimals and records the highest balance seen in MaxCash.
                // CashChanged is raised on every write, even when the value stays the same.
                _cash = (float) Math.Round(value, 2);
                MaxCash = Math.Max(MaxCash, Cash);
                CashChanged();
            }
        }

        public void AddCash(float amount)
        {
            // Income is reduced by the tax share: with Tax.Total at 0.2, an amount of 100 adds 80
            // to both Cash and RevenueThisMonth.
            float delta = amount * (1f - Tax.Total);
            Cash += delta;
            RevenueThisMonth += delta;
        }

        public void BuyItem(Item item)
        {
            // Charges the discounted price before the item is added to the inventory.
            int price = GetPriceWithDiscount(item.Price);
            Cash -= price;
            _streamerInventory.AddItem(item);
        }

        public void SellItem(IItemInstance itemInstance)
        {
            // Sale proceeds go straight to Cash rather than through AddCash, so they are not taxed
            // and do not count toward RevenueThisMonth.
            Cash += itemInstance.Item.SellPrice;
            _streamerInventory.RemoveItem(itemInstance);
        }

        public int GetPriceWithDiscount(int price)
        {
            // Discount.Total acts as a fraction off, the int cast truncates, and any result at or
            // below 0 is charged as 1. A price of 100 with 0.25 off costs 75. A price of 1 with
            // 0.5 off truncates to 0 and becomes 1.
            price = (int) (price * (1f - Discount.Total));
            if (price <= 0) price = 1;
            return price;
        }

        public string Name { get; set; }

        public Gender Gender
        {
            get { return _gender; }
            set
            {
                if (_gender == value) return;
                _gender = value;
                GenderChanged();
            }
        }

        public void SetMechanic(EnabledMechanic mechanic, bool value)
        {
            _enabledMechanics[(int) mechanic] = value;
        }

        public bool GetMechanic(EnabledMechanic mechanic)
        {
            return _enabledMechanics[(int)mechanic];
        }

        public Color GetAppearanceColor(AppearanceColorType colorType)
        {
            // Falls back to white when the rules have no palette for this color type or the stored
            // index is past the end of the palette.
            var list = Rules.Get.GetColors(colorType);
            int index = GetColor(colorType);

            return list != null && index < list.Count ? list[index] : Color.white;
        }

        public int GetColor(AppearanceColorType colorType)
        {
            return _colors[(int) colorType];
        }

        public void SetColor(AppearanceColorType colorType, int value)
        {
            if (_colors[(int) colorType] == value) return;
            _colors[(int) colorType] = value;
            AppearanceColorChanged(colorType);
        }

        public int Hairstyle
        {
            get { return _hairstyle; }
            set
            {
                if (_hairstyle == value) return;
                _hairstyle = value;
                HairstyleChanged();
            }
        }

        public int? SpecialHairstyle
        {
            get { return _specialHairstyle; }
            set
            {
                if (_specialHairstyle == value) return;
                _specialHairstyle = value;
                HairstyleChanged();
            }
        }

        public int Level { get; private set; }
        public int Experience { get; private set; }
        public int TotalExperience { get; private set; }

        public bool HasUnspentPoints
        {
            get { return _hasUnspentPoints; }
            set
            {
                if (_hasUnspentPoints == value) return;
                _hasUnspentPoints = value;
                HasUnspentPointsChanged();
            }
        }

        /// <summary>
        /// At or above the level cap the threshold is 0; otherwise level N uses entry N-1 of
        /// ExperiencePerLevel.
        /// </summary>
        public int ExperienceMax => Level >= Rules.Get.LevelMax
            ? 0
            : Rules.Get.ExperiencePerLevel[Level - 1];

        /// <summary>
        /// TotalExperience grows even at the level cap, while Experience only accumulates below it.
        /// One call can cross several levels. For example, at level 2 with thresholds 100, 150, 200
        /// and 300, adding 400 spends 150 to reach level 3, which earns a perk point as a multiple
        /// of 3. It then spends 200 to reach level 4, leaving 50 below the next threshold of 300.
        /// </summary>
        public void AddExperience(int value)
        {
            if (value <= 0) return;

            TotalExperience += value;

            if (Level >= Rules.Get.LevelMax)
            {
                return;
            }

            bool levelChanged = false;

            Experience += value;
            // The Level check stops the loop at the cap, where ExperienceMax becomes 0 and the
            // first condition would otherwise hold forever; any leftover Experience stays as it
            // is.
            while (Experience >= ExperienceMax && Level < Rules.Get.LevelMax)
            {
                Experience -= ExperienceMax;
                Level++;
                SkillPoints += Rules.Get.SkillPointsPerLevel;

                // A perk point is granted on every level divisible by 3, on top of the regular
                // skill points.
                if (Level % 3 == 0)
                {
                    PerkPoints++;
                }
                levelChanged = true;
            }

            if (levelChanged)
            {
                LevelChanged();
            }
            // Not reached at the level cap, where the method returns after raising
            // TotalExperience, so no event fires in that case.
            ExperienceChanged();
        }

        void UpdateHasUnspentPoints()
        {
            // Only skill and perk points count; stat and technology points never set this flag.
            HasUnspentPoints = _skillPoints > 0 || _perkPoints > 0;
        }

        public StreamerLevelUpHelper LevelUpHelper { get; private set; }

        public int SkillPoints
        {
            get { return _skillPoints; }
            set
            {
                // Negative values become 0, and an unchanged value raises no events.
                value = Mathf.Max(0, value);
                if (_skillPoints == value) return;
                _skillPoints = value;
                SkillPointsChanged();
                UpdateHasUnspentPoints();
            }
        }

        public int StatPoints
        {
            get { return _statPoints; }
            set
            {
                value = Mathf.Max(0, value);
                if (_statPoints == value) return;
                _statPoints = value;
                StatPointsChanged();
            }
        }

        public ModifiableValue<int> GetSkill(Skill skill)
        {
            return _skills[(int)skill];
        }

        IScriptValue<int> IScriptStreamer.GetSkill(Skill skill) => GetSkill(skill);

        public float GetSkillProgress(Skill skill)
        {
            // Stress resist is measured from its own minimum instead of 0. With a minimum of 10, a
            // max of 100 and a total of 55, progress is 0.5.
            if (skill == Skill.StressResist)
            {
                float value = (float) (GetSkill(skill).Total - Rules.Get.StressResistMin) /
                              (Rules.Get.SkillMax - Rules.Get.StressResistMin);
                return Mathf.Clamp(value, 0, 1);
            }
            // Other skills divide by SkillMax, and the clamp keeps the result within 0 to 1.
            return Mathf.Clamp((float) GetSkill(skill).Total / Rules.Get.SkillMax, 0, 1);
        }

        public ModifiableValue<int> GetStat(Stat stat)
        {
            return _stats[(int)stat];
        }

        IScriptValue<int> IScriptStreamer.GetStat(Stat stat) => GetStat(stat);

        public float GetStatProgress(Stat stat)
        {
            return Mathf.Clamp((float) GetStat(stat).Total / Rules.Get.StatMax, 0, 1);
        }

        void ConfigureSkillDependencies(Skill skill, LevelUpableValue value)
        {
            foreach (Stat stat in EnumHelper<Stat>.All)
            {
                float strength = Rules.Get.GetStatInfluenceOnSkill(skill, stat);
                if (strength == 0) continue;
                // Each stat enters through x * strength, with strength captured per iteration; a
                // stat value of 8 at strength 0.5 maps to 4.
                value.AddDependency(GetStat(stat), x => x * strength);
            }
        }

        public int PerkPoints
        {
            get { return _perkPoints; }
            set
            {
                value = Mathf.Max(0, value);
                if (_perkPoints == value) return;
                _perkPoints = value;
                PerkPointsChanged();
                UpdateHasUnspentPoints();
            }
        }

        public int TechnologyPoints
        {
            get { return _technologyPoints; }
            set
            {
                value = Mathf.Max(0, value);
                if (_technologyPoints == value) return;
                _technologyPoints = value;
                TechnologyPointsChanged();
            }
        }

        public void AddTechnologyPoints()
        {
            // Adds half the Intelligence total plus a tenth of the Technology total, truncated
            // after summing: Intelligence 7 and Technology 25 give 3.5 + 2.5 = 6.
            // TechnologyPointsAdded fires even when the sum truncates to 0.
            TechnologyPoints += (int) (GetStat(Stat.Intelligence).Total / 2f +
                                       GetSkill(Skill.Technology).Total / 10f);
            TechnologyPointsAdded();
        }

        public RageType RageType
        {
            get { return _rageType; }
            // The setter is private, so the type only changes through the Rage setter. Both rage
            // buffs are removed before the matching one is added, and Normal gets none. Entering
            // Enraged also increments EnrageCount and starts the timer that locks Rage.
            private set
            {
                if (_rageType == value) return;
                _rageType = value;
                _buffs.Remove(Rules.Get.IrritatedBuffId);
                _buffs.Remove(Rules.Get.EnragedBuffId);

                switch (_rageType)
                {
                    case RageType.Irritated:
                        // The irritated buff is added with a duration argument of 0, unlike the
                        // enraged one.
                        _buffs.Add(Rules.Get.IrritatedBuffId, 0);
                        break;
                    case RageType.Enraged:
                        EnrageCount++;
                        _rageDuration = Rules.Get.RageDuration;
                        _buffs.Add(Rules.Get.EnragedBuffId, _rageDuration);
                        break;
                }
                RageTypeChanged();
            }
        }

        public int EnrageCount { get; private set; }

        public float Rage
        {
            get { return _rage; }
            set
            {
                // Writes are ignored while the enraged timer runs. Otherwise the value is clamped
                // to 0..RageMax and the rage type is recomputed from it.
                if (_rageDuration > 0) return;
                value = Mathf.Clamp(value, 0f, Rules.Get.RageMax);
                _rage = value;
                RageChanged();
                RageType = GetRageTypeForRage(_rage);
            }
        }

        public RageType GetRageTypeForRage(float rage)
        {
            // Reaching RageMax is checked first; IrritatedRagePercent is then compared directly
            // against the raw rage value.
            if (rage >= Rules.Get.RageMax)
            {
                return RageType.Enraged;
            }
            if (rage >= Rules.Get.IrritatedRagePercent)
            {
                return RageType.Irritated;
            }
            return RageType.Normal;
        }

        void UpdateRage(Channel channel)
        {
            // Does nothing unless the Rage mechanic is enabled for this streamer.
            if (!GetMechanic(EnabledMechanic.Rage)) return;

            if (_rageDuration > 0)
            {
                _rageDuration--;
                // When the timer reaches 0 the Rage guard is already open, so the reset to 0 goes
                // through. The type then drops back to Normal, which removes the enraged buff.
                if (_rageDuration == 0)
                {
                    Rage = 0f;
                }
            }
            else
            {
                float increase = GetStat(Stat.Emotionality).Total * Rules.Get.RageEmotionalityInfluence +
                                 GetSkill(Skill.StressResist).Total * Rules.Get.RageStressResistInfluence;

                // Guards the troll share against dividing by a zero follower count.
                if (channel.FollowersCount > 0f)
                {
                    increase += channel.GetFollowersByPsychotype(Psychotype.Troll) / channel.FollowersCount * Rules.Get.RageTrollInfluence;
                }

                if (_streamerRoom.Ventillated)
                {
                    // A ventilated room scales the whole daily increase, including the stat and
                    // troll parts.
                    increase *= Rules.Get.RageVentillatedInfluence;
                }

                Rage += increase;
            }
        }

        public void NextDay(Channel channel, GameDate date)
        {
            // The monthly revenue reset runs before the offline check, so it happens even on days
            // without a stream.
            if (date.Day == 1)
            {
                RevenueThisMonth = 0f;
            }
            if (channel.StreamOffline)
            {
                return;
            }
            UpdateRage(channel);
        }

        /// <summary>
        /// Snapshot of the saved fields. Stats, skills, discount and tax keep only their Base, so
        /// modifiers are not stored, and the Streamer constructor recreates the skill dependencies.
        /// </summary>
        public class State
        {
            public State(Streamer streamer)
            {
                StatPoints = streamer._statPoints;
                SkillPoints = streamer._skillPoints;
                Cash = streamer._cash;
                PerkPoints = streamer._perkPoints;
                TechnologyPoints = streamer._technologyPoints;
                Name = streamer.Name;
                Gender = streamer.Gender;
                Level = streamer.Level;
                Experience = streamer.Experience;
                TotalExperience = streamer.TotalExperience;
                RageDuration = streamer._rageDuration;
                RageType = streamer._rageType;
                Rage = streamer._rage;
                Stats = streamer._stats.Select(value => value.Base).ToReadOnlyList();
                Skills = streamer._skills.Select(value => value.Base).ToReadOnlyList();
                Discount = streamer.Discount.Base;
                Colors = streamer._colors.ToReadOnlyList();
                Hairstyle = streamer._hairstyle;
                SpecialHairstyle = streamer._specialHairstyle;
                RevenueThisMonth = streamer.RevenueThisMonth;
                Tax = streamer.Tax.Base;
                EnabledMechanics = streamer._enabledMechanics.ToReadOnlyList();
                EnrageCount = streamer.EnrageCount;
                MaxCash = streamer.MaxCash;
            }

            State()
            {
            }

            public int StatPoints { get; private set; }
            public int SkillPoints { get; private set; }
            public float Cash { get; private set; }
            public int PerkPoints { get; private set; }
            public int TechnologyPoints { get; private set; }
            public string Name { get; private set; }
            public Gender Gender { get; private set; }
            public int Level { get; private set; }
            public int Experience { get; private set; }
            public int TotalExperience { get; private set; }
            public float Rage { get; private set; }
            public int RageDuration { get; private set; }
            public RageType RageType { get; private set; }

            public System.Collections.Generic.IList<int> Stats { get; private set; }
            public System.Collections.Generic.IList<int> Skills { get; private set; }

            public float Discount { get; private set; }

            public System.Collections.Generic.IList<int> Colors { get; private set; }
            public int Hairstyle { get; private set; }
            public int? SpecialHairstyle { get; private set; }

            public float RevenueThisMonth { get; private set; }
            public float Tax { get; private set; }
            public System.Collections.Generic.IList<bool> EnabledMechanics { get; private set; }
            public int EnrageCount { get; private set; }
            public float MaxCash { get; private set; }
        }
    }
}
