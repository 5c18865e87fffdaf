// Stand-in for part of Zenject (its old API): the container of bindings that fills [PostInject] methods.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

namespace Zenject
{
    /// <summary>
    /// Holds bindings (one per contract type; a later Bind replaces an earlier one) and injects
    /// objects. It is bound to itself as DiContainer and as IInstantiator.
    /// </summary>
    public class DiContainer : IInstantiator
    {
        private const BindingFlags MethodFlags =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private readonly Dictionary<Type, Func<object>> _providers = new Dictionary<Type, Func<object>>();

        public DiContainer()
        {
            Bind<DiContainer>().ToInstance(this);
            Bind<IInstantiator>().ToInstance(this);
        }

        /// <summary>Starts a binding of TContract; say where it comes from with ToInstance or ToGetter.</summary>
        public BinderGeneric<TContract> Bind<TContract>()
        {
            return new BinderGeneric<TContract>(this);
        }

        internal void AddProvider(Type contract, Func<object> provider)
        {
            _providers[contract] = provider;
        }

        /// <summary>The value bound to exactly this type; throws if nothing is bound to it.</summary>
        public object Resolve(Type type)
        {
            if (type == null) throw new ArgumentNullException(nameof(type));
            if (!_providers.TryGetValue(type, out var provider))
                throw new InvalidOperationException("Zenject: nothing is bound to " + type.FullName + ".");
            return provider();
        }

        public T Resolve<T>()
        {
            return (T) Resolve(typeof(T));
        }

        /// <summary>
        /// Calls every [PostInject] method of the object (public or not), base classes first, each
        /// once. A parameter takes the first unused extra argument of a fitting type (each argument
        /// is used at most once, in order), else the container's binding, else an unused null
        /// argument; an [InjectOptional] parameter may stay default; otherwise this throws.
        /// </summary>
        public void Inject(object injectable, params object[] extraArgs)
        {
            if (injectable == null) throw new ArgumentNullException(nameof(injectable));
            object[] args = extraArgs ?? Array.Empty<object>();
            var used = new bool[args.Length];

            var chain = new List<Type>();
            for (Type t = injectable.GetType(); t != null; t = t.BaseType) chain.Add(t);
            chain.Reverse();

            var called = new HashSet<MethodInfo>();
            foreach (Type type in chain)
            {
                IEnumerable<MethodInfo> methods = type.GetMethods(MethodFlags)
                    .Where(m => m.IsDefined(typeof(PostInjectAttribute), false))
                    .OrderBy(m => m.MetadataToken);
                foreach (MethodInfo method in methods)
                {
                    // An override of a [PostInject] method already called is not called again.
                    if (!called.Add(method.GetBaseDefinition())) continue;
                    ParameterInfo[] parameters = method.GetParameters();
                    var values = new object[parameters.Length];
                    for (int i = 0; i < parameters.Length; i++)
                        values[i] = FillParameter(parameters[i], method, args, used);
                    try
                    {
                        method.Invoke(injectable, values);
                    }
                    catch (TargetInvocationException e) when (e.InnerException != null)
                    {
                        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                }
            }
        }

        private object FillParameter(ParameterInfo parameter, MethodInfo method, object[] args, bool[] used)
        {
            Type type = parameter.ParameterType;
            for (int j = 0; j < args.Length; j++)
            {
                if (used[j] || args[j] == null || !type.IsInstanceOfType(args[j])) continue;
                used[j] = true;
                return args[j];
            }

            if (_providers.TryGetValue(type, out var provider)) return provider();

            if (!type.IsValueType || Nullable.GetUnderlyingType(type) != null)
            {
                for (int j = 0; j < args.Length; j++)
                {
                    if (used[j] || args[j] != null) continue;
                    used[j] = true;
                    return null;
                }
            }

            if (parameter.IsDefined(typeof(InjectOptionalAttribute), false))
                return type.IsValueType ? Activator.CreateInstance(type) : null;

            throw new InvalidOperationException(
                "Zenject: cannot fill parameter '" + parameter.Name + "' (" + type.FullName + ") of " +
                method.DeclaringType.FullName + "." + method.Name + ": no extra argument fits it and nothing is bound to " +
                type.FullName + ".");
        }

        public GameObject InstantiatePrefab(bool includeInactive, GameObject prefab, params object[] args)
        {
            if (prefab == null) throw new ArgumentNullException(nameof(prefab), "Zenject: InstantiatePrefab was given no prefab.");
            GameObject copy = UnityEngine.Object.Instantiate(prefab);
            copy.m_Injector = behaviour => Inject(behaviour, args);
            // Deepest first, as Zenject does, so a parent's [PostInject] finds its children injected.
            foreach (MonoBehaviour behaviour in copy.GetComponentsInChildren<MonoBehaviour>(includeInactive).OrderByDescending(b => Depth(b.transform)))
            {
                if (behaviour != null) Inject(behaviour, args);
            }
            return copy;
        }

        private static int Depth(Transform transform)
        {
            return transform.parent == null ? 0 : 1 + Depth(transform.parent);
        }

        public T InstantiateComponent<T>(GameObject gameObject, params object[] args) where T : Component
        {
            if (gameObject == null) throw new ArgumentNullException(nameof(gameObject));
            T component = gameObject.AddComponent<T>();
            if (component != null) Inject(component, args);
            return component;
        }
    }
}
