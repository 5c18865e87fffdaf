// Stand-in for part of the Unity engine: Mathf, Random and AnimationCurve.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = 3.14159274f;
        public static readonly float Epsilon = float.Epsilon;

        public static float Sqrt(float f) => (float) Math.Sqrt(f);
        public static float Sin(float f) => (float) Math.Sin(f);
        public static float Cos(float f) => (float) Math.Cos(f);
        public static float Abs(float f) => Math.Abs(f);
        public static int Abs(int value) => Math.Abs(value);
        public static float Min(float a, float b) => a < b ? a : b;
        public static int Min(int a, int b) => a < b ? a : b;
        public static float Max(float a, float b) => a > b ? a : b;
        public static int Max(int a, int b) => a > b ? a : b;

        public static float Clamp(float value, float min, float max)
        {
            if (value < min)
                return min;
            return value > max ? max : value;
        }

        public static int Clamp(int value, int min, int max)
        {
            if (value < min)
                return min;
            return value > max ? max : value;
        }

        public static float Clamp01(float value) => Clamp(value, 0f, 1f);

        /// <summary>Rounds to the nearest integer, halves to even (as Unity).</summary>
        public static float Round(float f) => (float) Math.Round(f);
        public static int RoundToInt(float f) => (int) Math.Round(f);
        public static float Floor(float f) => (float) Math.Floor(f);
        public static int FloorToInt(float f) => (int) Math.Floor(f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
    }

    public static class Random
    {
        private static System.Random s_Random = new System.Random();

        /// <summary>Seeds the generator, for reproducible runs.</summary>
        public static void InitState(int seed)
        {
            // Seeds System.Random, so a given seed yields a different sequence than Unity's own
            // generator does with the same seed.
            s_Random = new System.Random(seed);
        }

        /// <summary>An int from min (inclusive) to max (exclusive); min when max &lt;= min.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : s_Random.Next(min, max);
        }

        /// <summary>A float from min to max, both inclusive.</summary>
        public static float Range(float min, float max)
        {
            const int steps = 1 << 24;
            float t = s_Random.Next(0, steps + 1) / (float) steps;
            return min + (max - min) * t;
        }
    }

    /// <summary>A curve through keys, evaluated by straight lines between them (flat outside).</summary>
    public class AnimationCurve
    {
        private readonly List<KeyValuePair<float, float>> m_Keys = new List<KeyValuePair<float, float>>();

        public int AddKey(float time, float value)
        {
            int index = 0;
            while (index < m_Keys.Count && m_Keys[index].Key < time)
                index++;
            if (index < m_Keys.Count && m_Keys[index].Key == time)
                return -1;
            m_Keys.Insert(index, new KeyValuePair<float, float>(time, value));
            return index;
        }

        public float Evaluate(float time)
        {
            if (m_Keys.Count == 0)
                return 0f;
            if (time <= m_Keys[0].Key)
                return m_Keys[0].Value;
            for (int i = 1; i < m_Keys.Count; i++)
            {
                var next = m_Keys[i];
                if (time <= next.Key)
                {
                    var previous = m_Keys[i - 1];
                    float t = (time - previous.Key) / (next.Key - previous.Key);
                    // Unity interpolates between keys with the keys' tangents (cubic Hermite), so
                    // its values between keys generally differ from this straight line.
                    return previous.Value + (next.Value - previous.Value) * t;
                }
            }
            return m_Keys[m_Keys.Count - 1].Value;
        }
    }
}
