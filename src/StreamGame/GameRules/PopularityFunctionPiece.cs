/*
 * Read-only float parameters for one piece of a piecewise function beginning at IntervalStart: a
 * value range, a random range and the influence weights of luck and appearance.
 */
namespace StreamGame.GameRules
{
    public class PopularityFunctionPiece
    {
        private PopularityFunctionPiece()
        { }

        public float IntervalStart { get; private set; }
        public float ValueMin { get; private set; }
        public float ValueMax { get; private set; }
        public float RandomMin { get; private set; }
        public float RandomMax { get; private set; }
        public float LuckInfluence { get; private set; }
        public float AppearanceInfluence { get; private set; }
    }
}
