/*
 * Draws a pie chart of follower shares per psychotype as a custom UI mesh and places a psychotype
 * image inside each slice. SetValues turns the values into whole one-degree segments out of 360,
 * gives each slice a minimum, corrects the total back to 360 and repositions the images.
 * OnPopulateMesh then builds a fan of triangles for each slice. Slices are kept in enum order, so
 * values, slices and Colors are matched by index.
 */
using System;
using System.Linq;
using StreamGame.Base;
using StreamGame.Util;
using UnityEngine;
using UnityEngine.UI;
using Color = UnityEngine.Color;
using Image = UnityEngine.UI.Image;
using Random = UnityEngine.Random;

namespace StreamGame.Gui.Followers
{
    public class FollowersChart : UnityEngine.UI.Graphic
    {
        /// <summary>
        /// The circle is 360 one-degree segments; RPS turns a segment index into radians.
        /// </summary>
        private const int SEGMENTS = 360;
        private const float RPS = Mathf.PI / 180;
        /// <summary>
        /// When the values are not all zero, each slice gets at least this many segments before the
        /// total is corrected, even for a zero value.
        /// </summary>
        private const int MIN_SEGMENTS_PER_SLICE = 40;
        /// <summary>
        /// Gap between an image and the rim, as a fraction of the radius.
        /// </summary>
        private const float IMG_RADIAL_OFFSET = 0.05f;

        private PieSlice[] _slices;

        /// <summary>
        /// Indexed by psychotype enum value in OnPopulateMesh, so it needs an entry for each
        /// psychotype.
        /// </summary>
        public Color[] Colors;
        public float SizeMultiplier;
        public float SizeMin;

        /// <summary>
        /// Each slice creates its own child Image, with a sprite loaded from Resources by
        /// psychotype name; SetValues fills Segments.
        /// </summary>
        private class PieSlice
        {
            public PieSlice(Psychotype psychotype, Transform t)
            {
                Psychotype = psychotype;
                var obj = new GameObject("Image");
                var rTr = obj.AddComponent<RectTransform>();
                rTr.SetParent(t, false);
                rTr.sizeDelta = Vector2.one;
                Image = obj.AddComponent<UnityEngine.UI.Image>();
                Image.sprite = Resources.Load<Sprite>("Pekatypes/" + Psychotype + "Large");
            }

            public Psychotype Psychotype { get; private set; }
            public int Segments { get; set; }
            public UnityEngine.UI.Image Image { get; private set; }
        };

        protected override void Awake()
        {
            // In the editor outside play mode no slices are created, and OnPopulateMesh then draws
            // nothing.
            if(Application.isEditor && !Application.isPlaying)
                return;

            _slices = EnumHelper<Psychotype>.All.Select(psychotype => new PieSlice(psychotype, transform))
                    .OrderBy(slice => (int)slice.Psychotype).ToArray();
        }

        /// <summary>
        /// values must have an entry for each slice, in psychotype enum order.
        /// </summary>
        public void SetValues(System.Collections.Generic.IList<float> values)
        {
            SetVerticesDirty();
            SetMaterialDirty();

            var allValuesSum = values.Sum();
            var segmentsSum = 0;
            bool isEmpty = Mathf.Abs(allValuesSum) < Mathf.Epsilon;
            for(int i = 0; i < _slices.Length; i++)
            {
                var slice = _slices[i];
                if(isEmpty)
                {
                    // A zero total splits the circle equally by integer division; e.g. 7 slices
                    // get 51 each, 357 in all, and the correction below adds the missing 3.
                    slice.Segments = SEGMENTS / _slices.Length;
                }
                else
                {
                    // Share of the circle, rounded; e.g. 30 of a 120 total gives 90 segments.
                    slice.Segments = Mathf.RoundToInt(values[i] / allValuesSum * SEGMENTS);
                    if(slice.Segments < MIN_SEGMENTS_PER_SLICE)
                        slice.Segments = MIN_SEGMENTS_PER_SLICE;
                }

                segmentsSum += slice.Segments;
            }

            // Rounding and the minimum can leave the total off 360. The difference is spread one
            // segment at a time. An excess is taken from the smallest slices first, and a
            // shortfall is added to the largest first. The pass cycles through the slices when the
            // difference is larger than their count.
            if(segmentsSum != SEGMENTS)
            {
                var segmentsDiff = segmentsSum - SEGMENTS;
                var orderedSlices = segmentsDiff > 0 ? _slices.OrderBy(x => x.Segments) : _slices.OrderByDescending(x => x.Segments);
                var orderedSlicesArray = orderedSlices.ToArray();
                for(int i = 0; i < Mathf.Abs(segmentsDiff); i++)
                {
                    var index = i % _slices.Length;
                    if(segmentsDiff > 0)
                        orderedSlicesArray[index].Segments -= 1;
                    else
                        orderedSlicesArray[index].Segments += 1;
                }
                segmentsSum = _slices.Sum(x => x.Segments);
            }

            UpdateImages();
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            if(_slices == null || _slices.Length == 0)
                return;

            var rTr = (RectTransform)transform;
            // Radius is half the smaller side of the rect; slices follow one another from angle
            // zero, each starting at the previous one's end.
            var r = Mathf.Min(rTr.sizeDelta.x / 2, rTr.sizeDelta.y / 2);
            var offset = 0;
            foreach(var slice in _slices)
            {
                AddPieSlice(offset, slice.Segments, r, vh, Colors[(int)slice.Psychotype]);
                offset += slice.Segments;
            }
        }

        private void UpdateImages()
        {
            var rTr = (RectTransform)transform;
            var r = Mathf.Min(rTr.sizeDelta.x / 2, rTr.sizeDelta.y / 2);
            var offset = 0;
            foreach(var slice in _slices)
            {
                // e.g. r 100, 90 segments and multiplier 1 give 1.9*100*90/360 = 47.5, within the
                // clamp. The image centre then sits at the slice's middle angle, 100 - 23.75 - 5 =
                // 71.25 from the centre.
                var diameter = 1.9f * r * slice.Segments / SEGMENTS * SizeMultiplier;
                diameter = Mathf.Clamp(diameter, SizeMin, 0.9f * r);
                slice.Image.rectTransform.sizeDelta = new Vector2(diameter, diameter);
                var angle = (offset + slice.Segments / 2f) * RPS;
                var len = r - diameter / 2 - IMG_RADIAL_OFFSET * r;
                var x = len * Mathf.Cos(angle);
                var y = len * Mathf.Sin(angle);
                slice.Image.rectTransform.anchoredPosition = new Vector2(x, y);
                offset += slice.Segments;
            }
        }

        /// <summary>
        /// Adds a centre vertex, then len+1 rim vertices, and one triangle per segment. Vertex ids
        /// are offset from the current count, so all slices can share one VertexHelper. A
        /// zero-length slice adds two vertices and no triangle.
        /// </summary>
        private void AddPieSlice(int startSegment, int len, float r, VertexHelper vh, Color c)
        {
            var centerVertexId = vh.currentVertCount;
            vh.AddVert(Vector2.zero, c, Vector2.zero);

            var x = r * Mathf.Cos(startSegment * RPS);
            var y = r * Mathf.Sin(startSegment * RPS);
            vh.AddVert(new Vector2(x, y), c, Vector2.zero);
            for(int j = 0; j < len; j++)
            {
                var i = startSegment + j + 1;
                x = r * Mathf.Cos(i * RPS);
                y = r * Mathf.Sin(i * RPS);
                vh.AddVert(new Vector2(x, y), c, Vector2.zero);
                vh.AddTriangle(centerVertexId, centerVertexId + j + 1, centerVertexId + j + 2);
            }
        }
    }
}
