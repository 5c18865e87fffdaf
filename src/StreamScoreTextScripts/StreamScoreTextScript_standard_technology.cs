/*
 * Score text condition that checks tutorial progress, equipment, one technology level and two
 * visual settings. Its OnScored changes nothing, so the condition can hold any number of times.
 */
using StreamGame.Schedule;

namespace StreamScoreTextScripts
{
    public class StreamScoreTextScript_standard_technology : StreamScoreTextScript
    {
        public override bool CheckCondition()
        {
            // Requires tutorial 1, 2 or 3, items equipped in both the Microphone and Webcam slots,
            // stream_description still at level 0, and Webcam and Chat visual values greater than
            // 0.
            return (Globals.Get<int>("tutorial") == 3 || Globals.Get<int>("tutorial") == 2 || Globals.Get<int>("tutorial") == 1) && (Inventory.GetItemInSlot(StreamGame.Items.EquipmentSlotType.Microphone) != null && Inventory.GetItemInSlot(StreamGame.Items.EquipmentSlotType.Webcam) != null && Technologies.GetLevel("stream_description") == 0 && StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Webcam) > 0f) && StreamSettings.GetVisualSettingValue(StreamGame.Base.VisualSettingsType.Chat) > 0f;
        }

        public override void OnScored()
        { }
    }
}
