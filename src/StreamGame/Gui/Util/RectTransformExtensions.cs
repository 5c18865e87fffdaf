/*
 * Moves a RectTransform so its whole scaled rectangle stays inside the screen. Its size is scaled
 * by the tooltip canvas's local scale, and its pivot splits width and height into the parts on
 * each side of the position.
 */
using StreamGame.Gui.Util.Tooltips;
using UnityEngine;

namespace StreamGame.Gui.Util
{
    public static class RectTransformExtensions
    {
        public static void AdjustPosToFitScreen(this RectTransform rt)
        {
            var width = rt.sizeDelta.x * TooltipCanvas.Instance.transform.localScale.x;
            var height = rt.sizeDelta.y * TooltipCanvas.Instance.transform.localScale.y;
            var pivotLeft = width * rt.pivot.x;
            var pivotRight = width - pivotLeft;
            var pivotUp = height * rt.pivot.y;
            var pivotBottom = height - pivotUp;

            var x = rt.position.x;
            var y = rt.position.y;
            // Right and top edges are checked before left and bottom, so a rectangle larger than
            // the screen ends aligned to the left and bottom. With pivot zero, width 200 and x
            // 1900 on a 1920-wide screen, x becomes 1720.
            if (x + pivotRight > Screen.width)
            {
                x = Screen.width - pivotRight;
            }

            if (x - pivotLeft < 0)
            {
                x = pivotLeft;
            }

            if (y + pivotBottom > Screen.height)
            {
                y = Screen.height - pivotBottom;
            }

            if (y - pivotUp < 0)
            {
                y = pivotUp;
            }

            rt.position = new Vector3(x, y);
        }
    }
}
