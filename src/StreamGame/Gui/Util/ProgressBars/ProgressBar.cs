/*
 * Base for bars that map a value in a min to max range onto a 0 to 1 fraction. Each of the three
 * setters recomputes the fraction and passes it to the subclass's OnProgressChanged, which does
 * the drawing.
 */
using UnityEngine;

namespace StreamGame.Gui.Util.ProgressBars
{
    public abstract class ProgressBar : MonoBehaviour
    {
        private float _value;
        private float _valueMax;
        private float _valueMin;

        public float Value
        {
            get => _value;
            set
            {
                _value = value;
                UpdateProgress();
            }
        }

        public float ValueMax
        {
            get => _valueMax;
            set
            {
                _valueMax = value;
                UpdateProgress();
            }
        }

        public float ValueMin
        {
            get => _valueMin;
            set
            {
                _valueMin = value;
                UpdateProgress();
            }
        }

        /// <summary>
        /// Fields are set directly rather than through the setters, so the defaults of 0 to 100 are
        /// drawn once.
        /// </summary>
        private void Awake()
        {
            _value = 0.0f;
            _valueMin = 0.0f;
            _valueMax = 100.0f;
            UpdateProgress();
        }

        protected void UpdateProgress()
        {
            // Value is offset by ValueMin, so the fraction is measured from the start of the range.
            // With min 0, max 100 and value 25 the result is 0.25.
            var progress = (Value - ValueMin) / (ValueMax - ValueMin);
            // Out-of-range values are clamped, so value 150 with range 0 to 100 gives 1.5, then 1.
            progress = Mathf.Clamp(progress, 0.0f, 1.0f);
            OnProgressChanged(progress);
        }

        protected abstract void OnProgressChanged(float progress);
    }
}
