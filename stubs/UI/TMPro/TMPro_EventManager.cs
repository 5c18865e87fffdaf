// Stand-in for part of TextMeshPro: the global event raised when a text changes.
using System;
using System.Collections.Generic;

namespace TMPro
{
    public static class TMPro_EventManager
    {
        /// <summary>Raised with the text component whenever a TMP_Text's text changes.</summary>
        public static readonly TextChangedEvent TEXT_CHANGED_EVENT = new TextChangedEvent();
    }

    /// <summary>A list of callbacks, each added at most once.</summary>
    public class TextChangedEvent
    {
        private readonly List<Action<UnityEngine.Object>> m_Callbacks = new List<Action<UnityEngine.Object>>();

        public void Add(Action<UnityEngine.Object> callback)
        {
            if (callback != null && !m_Callbacks.Contains(callback))
                m_Callbacks.Add(callback);
        }

        public void Remove(Action<UnityEngine.Object> callback)
        {
            m_Callbacks.Remove(callback);
        }

        internal void Raise(UnityEngine.Object obj)
        {
            // A copy, so a callback may add or remove callbacks.
            foreach (var callback in m_Callbacks.ToArray())
                callback(obj);
        }
    }
}
