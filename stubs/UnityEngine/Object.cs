// Stand-in for part of the Unity engine: UnityEngine.Object, the base of every engine object, with Unity's null rules.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of engine objects. A destroyed object compares equal to null and converts to false,
    /// as in Unity.
    /// </summary>
    public class Object
    {
        private string m_Name = string.Empty;

        internal bool m_Destroyed;

        public Object()
        {
        }

        public string name
        {
            get { return GetNameInternal(); }
            set { SetNameInternal(value); }
        }

        internal virtual string GetNameInternal()
        {
            return m_Name;
        }

        internal virtual void SetNameInternal(string value)
        {
            m_Name = value ?? string.Empty;
        }

        /// <summary>True when the reference is null or the object has been destroyed.</summary>
        internal static bool IsDead(Object o)
        {
            return (object) o == null || o.m_Destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return !IsDead(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aDead = IsDead(a);
            bool bDead = IsDead(b);
            if (aDead || bDead)
                return aDead && bDead;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object))
                return false;
            return this == (Object) other;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        /// <summary>
        /// Destroys at once: a GameObject with its children and components (OnDisable and
        /// OnDestroy run), a component alone, or an asset. Afterwards it compares equal to null.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (IsDead(obj))
                return;

            if (obj is GameObject go)
                go.DestroyGameObject();
            else if (obj is Component component)
                component.DestroyComponent();
            else
                obj.m_Destroyed = true;
        }

        /// <summary>
        /// Copies a GameObject hierarchy (or the hierarchy of a component, returning the copy's
        /// matching component, or an asset). References inside the copied hierarchy point at the
        /// copies.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T) Cloner.Instantiate(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T) Cloner.Instantiate(original, parent);
        }

        /// <summary>The first component of the type on an active object, in creation order.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return EngineLoop.Objects.Where(o => o.activeInHierarchy).Select(o => o.FindComponent<T>()).FirstOrDefault(found => found != null);
        }
    }
}
