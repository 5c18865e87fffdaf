// Stand-in for part of the Unity engine: GameObject, a named node holding components and children.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A scene object. Its transform is a Transform until a RectTransform is added or required.
    /// New objects are active and are registered with the EngineLoop. A blank object stands for
    /// missing scene content: a single component lookup that finds nothing adds a blank one.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        private Transform m_Transform;
        private bool m_ActiveSelf = true;

        /// <summary>Stands for missing scene content.</summary>
        internal bool m_Blank;

        /// <summary>Set on a copy made by a container: injects the blank behaviours added under it.</summary>
        internal Action<MonoBehaviour> m_Injector;

        public GameObject(string name)
        {
            this.name = name;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            EngineLoop.Register(this);
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        /// <summary>Active itself and every parent active.</summary>
        internal bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed)
                    return false;
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                {
                    if (!t.m_GameObject.m_ActiveSelf)
                        return false;
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_Destroyed || m_ActiveSelf == value)
                return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            bool now = activeInHierarchy;
            if (was && !now)
                DeactivateTree();
            else if (!was && now)
                ActivateTree();
        }

        internal void SetActiveSelfSilently(bool value)
        {
            m_ActiveSelf = value;
        }

        #region Components

        public T AddComponent<T>() where T : Component
        {
            return (T) AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds a component of the type: required components first, then the component, whose
        /// unset serialized references get blank objects, then Awake and OnEnable if active.
        /// A Transform or RectTransform asked for is the object's own transform.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            if (componentType == null)
                throw new ArgumentNullException(nameof(componentType));
            if (!typeof(Component).IsAssignableFrom(componentType))
                throw new ArgumentException("AddComponent asks for a type that is not a Component: " + componentType);
            if (m_Destroyed)
                throw new InvalidOperationException("AddComponent on a destroyed GameObject");

            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform))
                    MakeRectTransform();
                return m_Transform;
            }

            if (componentType.IsAbstract || componentType.ContainsGenericParameters)
            {
                Debug.LogError("Cannot add component of abstract type " + componentType + " to " + name);
                return null;
            }

            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (var required in require.Types)
                {
                    if (required != null && GetComponent(required) == null && !required.IsAbstract)
                        AddComponent(required);
                }
            }

            var component = (Component) Activator.CreateInstance(componentType, true);
            Attach(component);

            if (component is MonoBehaviour behaviour)
            {
                // Unity leaves unset serialized references null; this stub fills them with blank
                // objects before Awake.
                BlankFiller.Fill(behaviour);
                if (!behaviour.m_Destroyed && activeInHierarchy)
                    behaviour.AwakeAndEnable();
            }

            return component;
        }

        /// <summary>Replaces a plain Transform with a RectTransform in its place in the hierarchy.</summary>
        internal void MakeRectTransform()
        {
            if (m_Transform is RectTransform)
                return;
            var old = m_Transform;
            var rect = new RectTransform { m_GameObject = this, m_Parent = old.m_Parent };
            rect.CopyLocalValuesFrom(old);
            rect.m_Children.AddRange(old.m_Children);
            foreach (var child in rect.m_Children)
                child.m_Parent = rect;
            if (old.m_Parent != null)
                old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rect;
            m_Components[m_Components.IndexOf(old)] = rect;
            m_Transform = rect;
        }

        /// <summary>
        /// A blank component of the type (or of a concrete subclass from its assembly) added to
        /// this object, and injected by the container that made the nearest copy above it.
        /// </summary>
        private Component AddBlank(Type type)
        {
            type = BlankFiller.Concrete(type);
            if (type == null)
                return null;
            var component = AddComponent(type);
            if (!(component is MonoBehaviour behaviour))
                return component;
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                if (t.m_GameObject.m_Injector != null)
                {
                    t.m_GameObject.m_Injector(behaviour);
                    break;
                }
            }
            return component;
        }

        internal void Attach(Component component)
        {
            component.m_GameObject = this;
            m_Components.Add(component);
        }

        internal Component GetComponent(Type type)
        {
            foreach (var component in m_Components)
            {
                if (!component.m_Destroyed && type.IsInstanceOfType(component))
                    return component;
            }
            return null;
        }

        public T GetComponent<T>()
        {
            T found = FindComponent<T>();
            // On a blank object a failed lookup adds and returns a new component; Unity's
            // GetComponent never adds one and returns null.
            return found != null || !m_Blank ? found : (T) (object) AddBlank(typeof(T));
        }

        internal T FindComponent<T>()
        {
            foreach (var component in m_Components)
            {
                if (!component.m_Destroyed && component is T found)
                    return found;
            }
            return default(T);
        }

        internal void CollectComponents<T>(List<T> result)
        {
            foreach (var component in m_Components)
            {
                if (!component.m_Destroyed && component is T found)
                    result.Add(found);
            }
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T found = FindInChildren<T>(includeInactive);
            if (found != null || !m_Blank || m_Destroyed || (!includeInactive && !activeInHierarchy))
                return found;
            // Unlike Unity, which only searches and returns null, a blank object here gets a new
            // child holding a new component of the type.
            var child = BlankFiller.BlankChild(typeof(T).Name, this);
            return (T) (object) child.AddBlank(typeof(T));
        }

        private T FindInChildren<T>(bool includeInactive)
        {
            if (m_Destroyed || (!includeInactive && !activeInHierarchy))
                return default(T);
            T found = FindComponent<T>();
            if (found != null)
                return found;
            foreach (var child in m_Transform.m_Children)
            {
                var go = child.m_GameObject;
                if (!includeInactive && !go.m_ActiveSelf)
                    continue;
                found = go.FindInChildren<T>(includeInactive);
                if (found != null)
                    return found;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var result = new List<T>();
            if (!m_Destroyed && (includeInactive || activeInHierarchy))
                CollectInChildren(result, includeInactive);
            return result.ToArray();
        }

        private void CollectInChildren<T>(List<T> result, bool includeInactive)
        {
            CollectComponents(result);
            foreach (var child in m_Transform.m_Children)
            {
                var go = child.m_GameObject;
                if (includeInactive || go.m_ActiveSelf)
                    go.CollectInChildren(result, includeInactive);
            }
        }

        /// <summary>Calls the parameterless method of that name on each script of the object, as the engine sends OnMouseDown on a click.</summary>
        public void SendMessage(string methodName)
        {
            foreach (var component in m_Components.ToArray())
            {
                if (component is MonoBehaviour behaviour && !behaviour.m_Destroyed)
                    behaviour.Messages.Call(MessageSet.Find(behaviour.GetType(), methodName), behaviour);
            }
        }

        #endregion

        #region Activation and destruction

        /// <summary>Runs Awake (first time) and OnEnable through a subtree that became active.</summary>
        internal void ActivateTree()
        {
            foreach (var component in m_Components.ToArray())
            {
                if (!activeInHierarchy)
                    return;
                if (component is MonoBehaviour behaviour && !behaviour.m_Destroyed)
                    behaviour.AwakeAndEnable();
            }
            foreach (var child in m_Transform.m_Children.ToArray())
            {
                if (!activeInHierarchy)
                    return;
                var go = child.m_GameObject;
                if (!go.m_Destroyed && go.m_ActiveSelf && go.m_Transform.m_Parent == m_Transform)
                    go.ActivateTree();
            }
        }

        /// <summary>Runs OnDisable and stops coroutines through a subtree that became inactive.</summary>
        internal void DeactivateTree()
        {
            foreach (var component in m_Components.ToArray())
            {
                if (component is MonoBehaviour behaviour && !behaviour.m_Destroyed)
                    behaviour.OnDeactivated();
            }
            foreach (var child in m_Transform.m_Children.ToArray())
            {
                var go = child.m_GameObject;
                if (!go.m_Destroyed && go.m_ActiveSelf)
                    go.DeactivateTree();
            }
        }

        /// <summary>
        /// Runs at once; Unity's Object.Destroy postpones the actual destruction until after the
        /// current Update loop, so the object stays usable until then.
        /// </summary>
        internal void DestroyGameObject()
        {
            if (m_Destroyed)
                return;
            if (activeInHierarchy)
                DeactivateTree();
            DestroyTree();
            var parent = m_Transform.m_Parent;
            if (parent != null)
            {
                parent.m_Children.Remove(m_Transform);
                m_Transform.m_Parent = null;
            }
        }

        private void DestroyTree()
        {
            if (m_Destroyed)
                return;
            foreach (var component in m_Components.ToArray())
            {
                if (component is MonoBehaviour behaviour && !behaviour.m_Destroyed)
                    behaviour.OnDestroyed();
                component.m_Destroyed = true;
            }
            m_Destroyed = true;
            foreach (var child in m_Transform.m_Children.ToArray())
                child.m_GameObject.DestroyTree();
        }

        #endregion
    }
}
