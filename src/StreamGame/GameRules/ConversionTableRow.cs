/*
 * Read-only row of twelve float factors, one per listed quality. The private constructor and
 * setters leave no way for other code to create or change a row except by reflection.
 */
namespace StreamGame.GameRules
{
    public class ConversionTableRow
    {
        private ConversionTableRow()
        { }

        public float Acting { get; private set; }
        public float Commentary { get; private set; }
        public float Preparation { get; private set; }
        public float StressResist { get; private set; }
        public float Technology { get; private set; }
        public float Star { get; private set; }
        public float Appearance { get; private set; }
        public float Emotionality { get; private set; }
        public float Intelligence { get; private set; }
        public float Luck { get; private set; }
        public float Reflexes { get; private set; }
        public float Voice { get; private set; }
    }
}
