/*
 * One day slot in the stream stats calendar. Date shows the day number, NonEmpty turns on the
 * background and recolours the date, and SetResult reveals the success or failure image.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using StreamGame.Base;
using StreamGame.StreamerActions;

namespace StreamGame.Gui.StreamStats
{
    public class StatsScheduleSlot : MonoBehaviour
    {
        public Color FilledDateTextColor;
        public TMP_Text DateText;
        public GameObject SuccessImage;
        public GameObject FailureImage;
        public Image Bg;

        public GameDate Date
        {
            set { DateText.text = value.Day.ToString(); }
        }

        public void NonEmpty()
        {
            Bg.enabled = true;
            DateText.color = FilledDateTextColor;
        }

        /// <summary>
        /// Only turns images on; any other result changes nothing.
        /// </summary>
        public void SetResult(StreamerActionResult result)
        {
            if (result == StreamerActionResult.Success)
            {
                SuccessImage.SetActive(true);
            }
            else if (result == StreamerActionResult.Failure)
            {
                FailureImage.SetActive(true);
            }
        }
    }
}
