// Stand-in for part of the Unity engine: Component and Behaviour, the parts attached to a GameObject.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject == null ? null : m_GameObject.transform; }
        }

        internal override string GetNameInternal()
        {
            return m_GameObject == null ? base.GetNameInternal() : m_GameObject.name;
        }

        internal override void SetNameInternal(string value)
        {
            if (m_GameObject == null)
                base.SetNameInternal(value);
            else
                m_GameObject.name = value;
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            var result = new List<T>();
            m_GameObject.CollectComponents(result);
            return result.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return m_GameObject.GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return m_GameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return m_GameObject.GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return m_GameObject.GetComponentsInChildren<T>(includeInactive);
        }

        /// <summary>This object or the nearest active parent holding a T.</summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.m_Parent)
            {
                var go = t.m_GameObject;
                if (!go.activeInHierarchy)
                    continue;
                T found = go.FindComponent<T>();
                if (found != null)
                    return found;
            }
            return default(T);
        }

        /// <summary>Destroys this component alone (a Transform cannot be destroyed).</summary>
        internal virtual void DestroyComponent()
        {
            if (this is Transform)
            {
                Debug.LogError("Cannot destroy a Transform; destroy its GameObject instead.");
                return;
            }
            if (m_GameObject != null)
                m_GameObject.m_Components.Remove(this);
            m_Destroyed = true;
        }
    }

    /// <summary>A component that can be enabled and disabled.</summary>
    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                    return;
                m_Enabled = value;
                OnEnabledChanged();
            }
        }

        internal virtual void OnEnabledChanged()
        {
        }
    }
}
