/*
 * Publishes this object's Canvas through a static property for tooltip placement, and passes the
 * minimal scale thresholds to the CustomCanvasScaler on the same object.
 */
using StreamGame.Gui.Util;
using UnityEngine;

namespace StreamGame.Gui.Util.Tooltips
{
    [RequireComponent(typeof(Canvas))]
    public class TooltipCanvas : MonoBehaviour
    {
        public static Canvas Instance { get; private set; }

        public Vector2 TooltipCanvasMinimalScaleThreshold;

        private void Awake()
        {
            Instance = GetComponent<Canvas>();
            Instance.GetComponent<CustomCanvasScaler>().ScaleThresholds = TooltipCanvasMinimalScaleThreshold;
        }
    }
}
