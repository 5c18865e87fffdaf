/*
 * Counts a Text or TMP_Text number towards a new value in fixed ticks. The first SetValue shows
 * the value at once. Later calls split the distance into AnimationDurationInTicks equal steps that
 * Update applies every TickDuration seconds, with the last step landing exactly on the target.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace StreamGame.Gui.Util
{
    public class AnimatedNumberText : MonoBehaviour
    {
        [Range(1, 100)]
        public int AnimationDurationInTicks = 1;
        public float TickDuration;
        public string Format;
        public bool Truncate;

        private float _currentValue;
        private float _targetValue;
        private float _secondsTillNextTick;
        private int _ticksRemaining;
        private float _valueDelta;
        private bool _valueSet;
        private Action<string> _setText;

        private void Awake()
        {
            // A legacy Text is preferred if both components exist; with neither, SetValue returns
            // without doing anything.
            var unityText = GetComponent<Text>();
            var tmpText = GetComponent<TMP_Text>();
            if (unityText != null)
            {
                _setText = text => unityText.text = text;
            }
            else if (tmpText != null)
            {
                _setText = text => tmpText.text = text;
            }
        }

        public void SetValue(float value)
        {
            if (_setText == null)
            {
                return;
            }
            if (!_valueSet)
            {
                _valueSet = true;
                _currentValue = _targetValue = value;
                // Truncate casts to int, dropping the fraction toward zero, so 12.7 shows as 12
                // and -12.7 as -12; otherwise Format is used.
                _setText(Truncate ? ((int) _currentValue).ToString() : _currentValue.ToString(Format));
            }
            else
            {
                _targetValue = value;
                _ticksRemaining = AnimationDurationInTicks;
                // Example: going from 10 to 20 over 4 ticks gives a delta of 2.5 and shows 12.5,
                // 15 and 17.5, then the final tick sets exactly 20. A call made mid-animation
                // restarts from the value currently shown.
                _valueDelta = (_targetValue - _currentValue) / AnimationDurationInTicks;
            }
        }

        private void Update()
        {
            if (_ticksRemaining <= 0)
            {
                return;
            }

            _secondsTillNextTick -= Time.deltaTime;
            if (_secondsTillNextTick > 0)
            {
                return;
            }

            // Adding instead of resetting keeps leftover time, so ticks stay in step with
            // TickDuration when frame times vary.
            _secondsTillNextTick += TickDuration;

            if (_ticksRemaining == 1)
            {
                // The last tick copies the target instead of adding the delta, so float rounding
                // never leaves the display off the target.
                _currentValue = _targetValue;
            }
            else
            {
                _currentValue += _valueDelta;
            }

            if (_setText == null)
            {
                return;
            }
            _setText(Truncate ? ((int) _currentValue).ToString() : _currentValue.ToString(Format));
            --_ticksRemaining;
        }
    }
}
