// Stand-in for part of the Unity engine: UnityEngine.Events, the listener lists behind onClick and onValueChanged.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> m_Listeners = new List<Delegate>();

        public void RemoveAllListeners()
        {
            m_Listeners.Clear();
        }

        internal void AddDelegate(Delegate listener)
        {
            if (listener != null)
                m_Listeners.Add(listener);
        }

        internal void RemoveDelegate(Delegate listener)
        {
            int index = m_Listeners.IndexOf(listener);
            if (index >= 0)
                m_Listeners.RemoveAt(index);
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => AddDelegate(call);

        public void RemoveListener(UnityAction call) => RemoveDelegate(call);

        /// <summary>Calls the listeners in the order added (those present when Invoke began).</summary>
        public void Invoke()
        {
            // Only listeners added in code are called; Unity's UnityEvent also calls persistent
            // listeners set in the Inspector, which this stub does not hold.
            foreach (var listener in m_Listeners.ToArray())
                ((UnityAction) listener)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => AddDelegate(call);

        public void RemoveListener(UnityAction<T0> call) => RemoveDelegate(call);

        public void Invoke(T0 arg0)
        {
            foreach (var listener in m_Listeners.ToArray())
                ((UnityAction<T0>) listener)(arg0);
        }
    }
}
