namespace StreamGame.Minigame
{
    /// <summary>
    /// Represents moderator damage based on current subject weapon
    /// </summary>
    public class MinigameDamageTableRow
    {
        /// <summary>
        /// Created only by deserialization.
        /// </summary>
        private MinigameDamageTableRow() { }

        public int Banhammer { get; private set; }

        public int TalkChat { get; private set; }

        public int PlayGame { get; private set; }
    }
}
