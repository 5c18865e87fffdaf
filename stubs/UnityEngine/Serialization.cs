// Stand-in for part of the Unity engine: what its serializer would do, copying objects (Instantiate) and filling missing scene content with blanks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class SerializedFields
    {
        private const BindingFlags DeclaredInstance = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>Instance fields declared from the type up to (not including) the stop type.</summary>
        public static IEnumerable<FieldInfo> Fields(Type type, Type stop)
        {
            for (var t = type; t != null && t != stop && t != typeof(object); t = t.BaseType)
            {
                foreach (var field in t.GetFields(DeclaredInstance))
                    yield return field;
            }
        }

        /// <summary>A public field, or a [SerializeField] one, that is neither static, readonly nor [NonSerialized].</summary>
        public static bool IsSerialized(FieldInfo field)
        {
            if (field.IsStatic || field.IsInitOnly || field.IsLiteral || field.IsDefined(typeof(NonSerializedAttribute), false))
                return false;
            return field.IsPublic || field.IsDefined(typeof(SerializeField), false);
        }

        /// <summary>A plain [Serializable] class of the program's own (not a framework type), creatable without arguments.</summary>
        public static bool IsSerializableClass(Type type)
        {
            return type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters
                && !typeof(Object).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type)
                && type.IsDefined(typeof(SerializableAttribute), false)
                && type.Assembly != typeof(object).Assembly
                && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }

        public static bool IsList(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
        }
    }

    /// <summary>
    /// Gives a component just added the blank objects a scene or prefab would have supplied:
    /// each unset serialized reference to an engine object gets one (a child object with the
    /// component, an empty child object, or a blank asset), arrays and lists get empty ones,
    /// and [Serializable] class fields get an instance.
    /// </summary>
    internal static class BlankFiller
    {
        /// <summary>Component types being filled; a field of one of these types stays null.</summary>
        private static readonly List<Type> Filling = new List<Type>();

        public static void Fill(MonoBehaviour behaviour)
        {
            var type = behaviour.GetType();
            Filling.Add(type);
            try
            {
                foreach (var field in SerializedFields.Fields(type, typeof(MonoBehaviour)))
                {
                    if (!SerializedFields.IsSerialized(field) || field.FieldType.IsValueType)
                        continue;
                    if (field.GetValue(behaviour) != null)
                        continue;
                    // Unity leaves an unset reference to an engine object null after AddComponent
                    // and never creates objects for it; this stub instead gives each such field a
                    // blank child object, component or asset.
                    object blank = MakeBlank(field.FieldType, field.Name, behaviour.gameObject, 0);
                    if (blank != null)
                        field.SetValue(behaviour, blank);
                }
            }
            finally
            {
                Filling.RemoveAt(Filling.Count - 1);
            }
        }

        /// <summary>owner is null inside a [Serializable] class: engine references there stay null.</summary>
        private static object MakeBlank(Type type, string name, GameObject owner, int depth)
        {
            if (typeof(Object).IsAssignableFrom(type))
                return owner == null ? null : MakeBlankObject(type, name, owner);
            if (type.IsArray)
                return type.GetArrayRank() == 1 ? Array.CreateInstance(type.GetElementType(), 0) : null;
            if (SerializedFields.IsList(type))
                return Activator.CreateInstance(type);
            if (depth < 8 && SerializedFields.IsSerializableClass(type) && !Filling.Contains(type))
            {
                var instance = Activator.CreateInstance(type, true);
                Filling.Add(type);
                try
                {
                    foreach (var field in SerializedFields.Fields(type, null))
                    {
                        if (!SerializedFields.IsSerialized(field) || field.FieldType.IsValueType || field.GetValue(instance) != null)
                            continue;
                        object blank = MakeBlank(field.FieldType, field.Name, null, depth + 1);
                        if (blank != null)
                            field.SetValue(instance, blank);
                    }
                }
                finally
                {
                    Filling.RemoveAt(Filling.Count - 1);
                }
                return instance;
            }
            return null;
        }

        /// <summary>
        /// A blank child object of the owner. It is a UI object (with a RectTransform) when the
        /// owner is one and draws no sprite.
        /// </summary>
        internal static GameObject BlankChild(string name, GameObject owner)
        {
            var child = new GameObject(name) { m_Blank = true };
            if (owner.transform is RectTransform && owner.FindComponent<Renderer>() == null)
                child.MakeRectTransform();
            child.transform.SetParent(owner.transform, false);
            return child;
        }

        /// <summary>The type itself, or for an abstract one the first concrete subclass (by name) in its assembly.</summary>
        internal static Type Concrete(Type type)
        {
            if (type.IsInterface || type.ContainsGenericParameters || !typeof(Component).IsAssignableFrom(type))
                return null;
            if (!type.IsAbstract)
                return type;
            return type.Assembly.GetTypes()
                .Where(t => type.IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters)
                .OrderBy(t => t.FullName, StringComparer.Ordinal)
                .FirstOrDefault();
        }

        private static Object MakeBlankObject(Type type, string name, GameObject owner)
        {
            if (type == typeof(GameObject))
                return BlankChild(name, owner);

            if (typeof(Component).IsAssignableFrom(type))
            {
                type = Concrete(type);
                if (type == null || Filling.Contains(type))
                    return null;
                var child = BlankChild(name, owner);
                if (typeof(Transform).IsAssignableFrom(type))
                {
                    if (type == typeof(RectTransform))
                        child.MakeRectTransform();
                    return child.transform;
                }
                Component component = null;
                try
                {
                    component = child.AddComponent(type);
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                }
                return component ? component : null;
            }

            if (type.IsAbstract || type.ContainsGenericParameters)
                return null;
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
                return null;
            var asset = (Object) Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }
    }

    /// <summary>
    /// Object.Instantiate: copies a hierarchy with its components. Every instance field is
    /// copied (shallow); references to objects of the copied hierarchy point at the copies.
    /// Arrays and lists are copied with their elements mapped the same way, UnityEvents start
    /// empty, and a private field the constructor already set to a fresh object keeps it.
    /// </summary>
    internal static class Cloner
    {
        public static Object Instantiate(Object original, Transform parent)
        {
            if (Object.IsDead(original))
                throw new ArgumentException("The Object you want to instantiate is null.");

            if (original is GameObject go)
                return CloneHierarchy(go, parent, out _);

            if (original is Component component)
            {
                CloneHierarchy(component.gameObject, parent, out var map);
                return (Object) map[component];
            }

            var copy = (Object) Activator.CreateInstance(original.GetType(), true);
            var assetMap = new Dictionary<object, object>(ReferenceEqualityComparer.Instance) { { original, copy } };
            CopyFields(original, copy, typeof(Object), assetMap);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        private static GameObject CloneHierarchy(GameObject original, Transform parent, out Dictionary<object, object> map)
        {
            map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            var root = CloneStructure(original, null, map, pairs);
            root.name = original.name + "(Clone)";

            foreach (var pair in pairs)
            {
                if (pair.Key is Behaviour sourceBehaviour)
                    ((Behaviour) pair.Value).m_Enabled = sourceBehaviour.m_Enabled;
                CopyFields(pair.Key, pair.Value, StopType(pair.Key), map);
            }

            // Parenting an inactive root first keeps Awake from running before the parent is set.
            bool activeSelf = root.activeSelf;
            root.SetActiveSelfSilently(false);
            if (parent != null)
                root.transform.SetParent(parent, false);
            root.SetActive(activeSelf);
            return root;
        }

        private static GameObject CloneStructure(GameObject original, Transform copyParent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var copy = new GameObject(original.name) { m_Blank = original.m_Blank };
            if (original.transform is RectTransform)
                copy.MakeRectTransform();
            copy.SetActiveSelfSilently(original.activeSelf);
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.CopyLocalValuesFrom(original.transform);
            if (copyParent != null)
            {
                copy.transform.m_Parent = copyParent;
                copyParent.m_Children.Add(copy.transform);
            }

            foreach (var component in original.m_Components)
            {
                if (component is Transform || component.m_Destroyed)
                    continue;
                var componentCopy = (Component) Activator.CreateInstance(component.GetType(), true);
                copy.Attach(componentCopy);
                map[component] = componentCopy;
                pairs.Add(new KeyValuePair<Component, Component>(component, componentCopy));
            }

            foreach (var child in original.transform.m_Children)
            {
                if (!child.m_GameObject.m_Destroyed)
                    CloneStructure(child.m_GameObject, copy.transform, map, pairs);
            }
            return copy;
        }

        private static Type StopType(Component component)
        {
            if (component is MonoBehaviour)
                return typeof(MonoBehaviour);
            if (component is Behaviour)
                return typeof(Behaviour);
            return typeof(Component);
        }

        private static void CopyFields(object source, object target, Type stop, Dictionary<object, object> map)
        {
            foreach (var field in SerializedFields.Fields(source.GetType(), stop))
            {
                if (field.IsStatic || field.IsLiteral)
                    continue;
                object value = field.GetValue(source);
                var fieldType = field.FieldType;
                // Unlike Unity, whose Instantiate copies only serialized fields, this stub also
                // copies private non-serialized fields. The one exception is a non-serialized
                // reference field that is not a string or engine object and that the constructor
                // already set; it keeps its fresh value.
                if (!fieldType.IsValueType && fieldType != typeof(string) && !(value is Object)
                    && !SerializedFields.IsSerialized(field) && field.GetValue(target) != null)
                    continue; // keeps the fresh object the constructor made
                field.SetValue(target, MapValue(value, map));
            }
        }

        private static object MapValue(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object engineObject:
                    return map.TryGetValue(engineObject, out var mapped) ? mapped : engineObject;
                case string _:
                    return value;
                case Events.UnityEventBase unityEvent:
                    // Unity's Instantiate keeps a UnityEvent's persistent listeners in the copy;
                    // this stub gives the copy a new, empty event of the same type.
                    return Activator.CreateInstance(unityEvent.GetType(), true);
                case Array array when array.Rank == 1:
                {
                    // Array elements are mapped only when they are engine objects of the copied
                    // hierarchy. An element that is a [Serializable] class instance is shared with
                    // the original here, whereas Unity gives the copy its own instance.
                    var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++)
                        copy.SetValue(MapElement(array.GetValue(i), map), i);
                    return copy;
                }
            }

            var type = value.GetType();
            if (SerializedFields.IsList(type))
            {
                var source = (IList) value;
                // As with arrays, an element of the list that is a [Serializable] class instance
                // is shared between original and copy in this stub, unlike Unity, which copies it
                // by value.
                var copy = (IList) Activator.CreateInstance(type);
                foreach (var item in source)
                    copy.Add(MapElement(item, map));
                return copy;
            }

            if (!type.IsValueType && SerializedFields.IsSerializableClass(type))
            {
                var copy = Activator.CreateInstance(type, true);
                foreach (var field in SerializedFields.Fields(type, null))
                {
                    // Only one level is copied: a nested [Serializable] object, list or array
                    // inside this instance keeps the original's reference. In Unity the copy would
                    // get its own instances at every level. Non-serialized fields are copied here
                    // too.
                    if (!field.IsStatic && !field.IsLiteral)
                        field.SetValue(copy, MapElement(field.GetValue(value), map));
                }
                return copy;
            }

            return value;
        }

        private static object MapElement(object value, Dictionary<object, object> map)
        {
            return value is Object engineObject && map.TryGetValue(engineObject, out var mapped) ? mapped : value;
        }
    }
}
