namespace StreamGame.Minigame
{
    /// <summary>
    /// Represents enemy in minigame - viewer, chat, inactive gamer, etc
    /// </summary>
    public class MinigameUnit
    {
        /// <summary>
        /// Created only by deserialization.
        /// </summary>
        private MinigameUnit() { }
    
        public string Id { get; private set; }

        public string Image { get; private set; }

        public int Hp { get; private set; }

        /// <summary>
        /// Matched without case against moderator attack priorities.
        /// </summary>
        public string Psychotype { get; private set; }

        public int PassPenalty { get; private set; }
    }
}
