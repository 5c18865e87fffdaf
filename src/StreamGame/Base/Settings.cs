/*
 * Declares the enums and script-facing interfaces that describe a streamer, their channel, room,
 * genres, appearance and stream settings. The interfaces expose amounts either as plain numbers or
 * as Modifiers.IScriptValue wrappers. The enums declared here serve as their lookup keys.
 * Psychotype selects a follower group, Skill and Stat select streamer values, and Genre selects
 * per-genre days and stars. The settings enums select float setting values. Only member signatures
 * are declared, so callers depend on these contracts rather than on any concrete class.
 */
namespace StreamGame.Base
{
    public enum AddsSettings
    {
        Disabled,
        Rare,
        Common
    }
    
    /// <summary>
    /// Key for IAppearanceSource.GetColor, which returns one int color per body part listed here.
    /// </summary>
    public enum AppearanceColorType
    {
        Hairstyle,
        Skin,
        Body,
        Legs,
    }

    /// <summary>
    /// Key for IScriptStreamSettings.GetAttentionSettingValue, which returns one float per entry.
    /// </summary>
    public enum AttentionSettingsType
    {
        Game,
        ReadChat,
        Commentary,
    }

    /// <summary>
    /// Key for IScriptStreamer.SetMechanic and GetMechanic, which toggle and read each mechanic
    /// separately.
    /// </summary>
    public enum EnabledMechanic
    {
        Rage,
        Donations,
        Subscribers,
        TechnologyPointsGrowth,
        Submode,
    }

    public enum Gender
    {
        Male, 
        Female
    }

    /// <summary>
    /// Key for the per-genre day and star queries in IScriptStreamerGenres.
    /// </summary>
    public enum Genre
    {
        Action,
        Adventure,
        Fighting,
        Horror,
        MMO,
        MOBA,
        OldGames,
        RPG,
        Sandbox,
        Simulation,
        Strategy,
        Survival,
        TCG,
    }

    /// <summary>
    /// Supplies what a character's look is built from: gender, hairstyle index, a nullable special
    /// hairstyle, rage state and a color per AppearanceColorType.
    /// </summary>
    public interface IAppearanceSource
    {
        Gender Gender { get; }
        int Hairstyle { get; }
        int? SpecialHairstyle { get; }
        RageType RageType { get; }

        int GetColor(AppearanceColorType colorType);
    }

    /// <summary>
    /// Script view of a channel: follower totals and per-Psychotype counts, subscribers, offline
    /// state, donation values and moderators identified by string id.
    /// </summary>
    public interface IScriptChannel
    {
        // followers
        float FollowersCount { get; }
        float Online { get; }
        float MaxOnline { get; }
        float FakeOnline { get; set; }

        float FollowersOnline { get; }

        float GetFollowersByPsychotype(Psychotype psychotype);
        void SetFollowersByPsychotype(Psychotype psychotype, float value);
        void ScaleFollowersByPsychotype(Psychotype psychotype, float value);
        /// <summary>
        /// The times parameter defaults to 1, so a single call performs one operation unless a
        /// count is given.
        /// </summary>
        void ScaleFollowersByRandomPsychotype(float value, int times = 1);
        void AddFollowersByRandomPsychotype(float value, int times = 1);
        void AddFollowersByPsychotype(Psychotype psychotype, float value);
        /// <summary>
        /// The psychotypes list is optional and defaults to null.
        /// </summary>
        void SplitBetweenFollowers(float value, System.Collections.Generic.IList<Psychotype> psychotypes = null);

        void SetOnlineDistributionTable(string id);
	    
        // followers conversion stats
        Modifiers.IScriptValue<float> FollowerRetention { get; }
        Modifiers.IScriptValue<float> FollowerConversionMax { get; }

        // subscribers
        int SubscribersCount { get; }
        int MaxSubscribersCount { get; }
        void AddSubscribers(int count);

        // subscribers probabilities
        Modifiers.IScriptValue<float> SubscriberConversionMax { get; }
        Modifiers.IScriptValue<float> GetPsychotypeConversionMultiplier(Psychotype psychotype);

        // attention 
        Modifiers.IScriptValue<float> AttentionConversionMax { get; }

        // offline
        bool StreamOffline { get; }
        bool WasTempBanned { get; }
        /// <summary>
        /// Nullable, so a channel can report no offline type at all; SetStreamOffline sets the type
        /// together with a duration.
        /// </summary>
        StreamOfflineType? StreamOfflineType { get; }
        void SetStreamOffline(int duration, StreamOfflineType type);

        // donations
        Modifiers.IScriptValue<float> DonationMultiplier { get; }
        Modifiers.IScriptValue<float> DonationChance { get; }


        // moderators
        bool HasModerator(string id);
        void AddModerator(string id);
        void RemoveModerator(string id);
        int ModeratorsCount { get; }
        System.Collections.Generic.IEnumerable<string> ModeratorIds { get; }

        int PsychotypeDiscovery { get; set; }
    }

    public interface IScriptStreamSettings
    {
        AddsSettings AddsSettings { get; }
        float GetAttentionSettingValue(AttentionSettingsType type);
        float GetVisualSettingValue(VisualSettingsType type);
    }

    /// <summary>
    /// Script view of the streamer: cash, experience and level, spendable skill, stat and perk
    /// points, per-Skill and per-Stat values, technology points, rage and per-mechanic toggles.
    /// </summary>
    public interface IScriptStreamer
    {
        float Cash { get; set; }
        float MaxCash { get;}
        Modifiers.IScriptValue<float> Tax { get; }
        void AddCash(float amount);

        float RevenueThisMonth { get; }


        string Name { get; set; }
        Gender Gender { get; }

        int Level { get; }
        int Experience { get; }
        int TotalExperience { get; }

        int SkillPoints { get; set; }
        int StatPoints { get; set; }
        int PerkPoints { get; set; }
        void AddExperience(int value);

        //shop
        Modifiers.IScriptValue<float> Discount { get; }

        /// <summary>
        /// Stats and skills come back as Modifiers.IScriptValue&lt;int&gt;, while their progress is
        /// read separately as a float.
        /// </summary>
        Modifiers.IScriptValue<int> GetStat(Stat stat);
        Modifiers.IScriptValue<int> GetSkill(Skill skill);
        float GetSkillProgress(Skill skill);
        float GetStatProgress(Stat stat);

	    int TechnologyPoints { get; set; }
	    
        // rage, technology points, enragements
        RageType RageType { get; }
        int? SpecialHairstyle { get; set; }

        float Rage { get; set; }
        int EnrageCount { get; }
        void SetMechanic(EnabledMechanic mechanic, bool value);
        bool GetMechanic(EnabledMechanic mechanic);
    }

    /// <summary>
    /// Per-genre data: the settable current genre, its continuous streak, star progress, and star
    /// values for the current or any genre.
    /// </summary>
    public interface IScriptStreamerGenres
    {
        Genre CurrentGenre { get; set; }
        int DaysContinuouslyStreamedGenre { get; }
        float CurrentGenreStarProgress { get; }
        int GetDaysStreamedGenre(Genre genre);

        Modifiers.IScriptValue<int> CurrentGenreStar { get; }
        Modifiers.IScriptValue<int> GetStar(Genre genre);
    }

    /// <summary>
    /// Room state: two read-only flags plus on/off toggles keyed by StreamerRoomFeature.
    /// </summary>
    public interface IScriptStreamerRoom
    {
        bool Ventillated { get; }
        bool CurtainsClosed { get; }
        void SetFeature(StreamerRoomFeature feature, bool value);
        bool GetFeature(StreamerRoomFeature feature);
    }

    public interface IScriptStreamerTop
    {
        int GetPlayerPosition();
    }

    /// <summary>
    /// Keys follower counts and conversion multipliers in IScriptChannel.
    /// </summary>
    public enum Psychotype
    {
        Gamer,
        Noob,
        Standard,
        ShowLover,
        Troll,
    }

    /// <summary>
    /// Read by both IAppearanceSource and IScriptStreamer.
    /// </summary>
    public enum RageType
    {
        Normal,
        Irritated,
        Enraged,
    }

    public enum ReactionSettings
    {
        Ignore,
        Standard,
        Emotional
    }

    /// <summary>
    /// Key for IScriptStreamer.GetSkill and GetSkillProgress.
    /// </summary>
    public enum Skill
    {
        Acting,
        Commentary,
        Preparation,
        StressResist,
        Technology,
    }

    /// <summary>
    /// Key for IScriptStreamer.GetStat and GetStatProgress.
    /// </summary>
    public enum Stat
    {
        Appearance,
        Emotionality,
        Intelligence,
        Luck,
        Reflexes,
        Voice,
    }

    /// <summary>
    /// Cause passed to IScriptChannel.SetStreamOffline and reported by IStreamOffline.Type.
    /// </summary>
    public enum StreamOfflineType
    {
        Parents,
        Ill,
        Hospital,
        Shame,
        Jail,
        Work,
        Banned,
    }

    /// <summary>
    /// Key for IScriptStreamerRoom.SetFeature and GetFeature.
    /// </summary>
    public enum StreamerRoomFeature
    {
        SecondMonitor,
        Chromakey
    }

    public enum ViewersCommunicationSettings
    {
        Troll,
        Neutral,
        Serious,
    }

    /// <summary>
    /// Key for IScriptStreamSettings.GetVisualSettingValue.
    /// </summary>
    public enum VisualSettingsType
    {
        Game,
        Webcam,
        Chat,
    }
}
