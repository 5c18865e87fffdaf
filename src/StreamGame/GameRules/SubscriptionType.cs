namespace StreamGame.GameRules
{
    /// <summary>
    /// Тип подписки
    /// </summary>
#pragma warning disable 661,660
    public class SubscriptionType
#pragma warning restore 661,660
    {
        /// <summary>
        /// The private constructor leaves no public way to build one in code; the private setters
        /// leave the values readable but not writable from outside.
        /// </summary>
        private SubscriptionType() { }

        /// <summary>
        /// Длительность подписки в днях
        /// </summary>
        public int Duration { get; private set; }
        
        /// <summary>
        /// Доля подписчиков от общего количества аудитории
        /// </summary>
        public float Part { get; private set; }
        
        /// <summary>
        /// Стоимость подписки на 1 аудиторию
        /// </summary>
        public float Cost { get; private set; }
    }
}
