/*
 * Moves a bus along a fixed path on the parents-offline panel beside the offline day count: the
 * static constructor builds x and y curves from seven points run forward then back, and Update
 * evaluates both at one minus the offline duration ratio.
 */
using StreamGame.Localization;
using System.Linq;
using UnityEngine;
using Zenject;

namespace StreamGame.Gui.StreamOffline
{
    public class StreamOfflineParents : MonoBehaviour, IStreamOffline
    {
        private static readonly AnimationCurve XCurve;
        private static readonly AnimationCurve YCurve;

        static StreamOfflineParents()
        {
            XCurve = new AnimationCurve();
            YCurve = new AnimationCurve();
            var points = new[] 
            {
                new Vector2(-253.2f, 74.4f),
                new Vector2(-130.9f, 7.6f),
                new Vector2(-29.6f, 22.2f),
                new Vector2(55.5f, -25.6f),
                new Vector2(89.2f, 37.1f),
                new Vector2(138.6f, 100.2f),
                new Vector2(254.5f, 129.4f),
            };
            // Appending the reversed list gives 14 keys, with the last point repeated in the
            // middle and the first at both ends, so the bus goes out and returns.
            points = points.Concat(points.Reverse()).ToArray();
            for (int i = 0; i < points.Length; i++)
            {
                // Key i sits at i / 13, spreading the 14 keys evenly over 0..1.
                float time = i / ((float)points.Length - 1);
                XCurve.AddKey(time, points[i].x);
                YCurve.AddKey(time, points[i].y);
            }
        }

        [PostInject]
        private void OnCreate(Base.Channel channel)
        {
            _channel = channel;
            // Update runs here so the bus is placed before the first frame.
            Update();
            OnNextDay();
        }

        public Base.StreamOfflineType Type { get { return Base.StreamOfflineType.Parents; } }

        public void OnNextDay()
        {
            StreamOfflineDayText.SetTextId("gui_stream_offline_parents", _channel.StreamOfflineDays);
        }

        private void Update()
        {
            float complete = 1f - (_channel.StreamOfflineDuration / _channel.StreamOfflineTotalDuration);
            // Bus must be a UI object, since the cast to RectTransform throws for a plain
            // Transform.
            var rt = (RectTransform)Bus.transform;
            rt.anchoredPosition = new Vector2(XCurve.Evaluate(complete), YCurve.Evaluate(complete));
        }

        private Base.Channel _channel;

        public LocalizedText StreamOfflineDayText;
        public GameObject Bus;
    }
}
