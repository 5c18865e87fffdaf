/*
 * Read-only row tying a Year to a best resolution, bad resolutions and named buff and debuffs.
 * BadResolutions starts as an empty read-only list, so an unset row yields an empty list, not
 * null.
 */
using System.Collections.Generic;

namespace StreamGame.GameRules
{
    public class OptimalStreamSettingsTableRow
    {
        private OptimalStreamSettingsTableRow()
        {
            BadResolutions = new List<int>().AsReadOnly();
        }

        public int Year { get; private set; }
        public int BestResolution { get; private set; }
        public IList<int> BadResolutions { get; private set; }
        public string OptimalSettingsBuff { get; private set; }
        public string BadResolutionDebuff { get; private set; }
        public string BadBitrateDebuff { get; private set; }
    }
}
