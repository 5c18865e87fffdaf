/*
 * Read-only row pairing a donation range, DonationMin to DonationMax, with its Chance.
 */
namespace StreamGame.GameRules
{
    public class DonationTableRow
    {
        private DonationTableRow()
        { }

        public float DonationMin { get; private set; }
        public float DonationMax { get; private set; }
        public float Chance { get; private set; }
    }
}
