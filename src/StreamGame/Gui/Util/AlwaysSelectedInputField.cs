/*
 * A TextMeshPro input field that keeps its focus: losing selection schedules a reselect at the end
 * of the frame, and while focused it handles queued key-down events itself and consumes the update
 * event.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

namespace StreamGame.Gui.Util
{
    public class AlwaysSelectedInputField : TMP_InputField
    {
        /// <summary>
        /// Reused for every popped event so that polling does not allocate a new Event each frame.
        /// </summary>
        private Event m_ProcessingEvent = new Event();

        public override void OnDeselect(BaseEventData eventData)
        {
            // The base deselect is not called; selection is restored at the end of the current
            // frame instead.
            StartCoroutine(ReselectAtNextFrame());
        }

        public override void OnUpdateSelected(BaseEventData eventData)
        {
            if (!isFocused)
            {
                return;
            }

            var updateLabel = false;
            // All queued events are drained, only key-down ones reach KeyPressed, and the label is
            // refreshed once afterwards if any key was handled.
            while (Event.PopEvent(m_ProcessingEvent))
            {
                if (m_ProcessingEvent.rawType == EventType.KeyDown)
                {
                    updateLabel = true;
                    KeyPressed(m_ProcessingEvent);
                }
            }
            if (updateLabel)
            {
                UpdateLabel();
            }

            eventData.Use();
        }

        private IEnumerator ReselectAtNextFrame()
        {
            yield return new WaitForEndOfFrame();
            Select();
        }
    }
}
