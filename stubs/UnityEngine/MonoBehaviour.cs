// Stand-in for part of the Unity engine: MonoBehaviour, whose message methods (Awake, Start, Update, ...) are found by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of scripts. Awake and OnEnable run when added to (or activated with) an active
    /// object, Start before the first Update, OnDisable and OnDestroy when deactivated or
    /// destroyed. Message methods may be private, protected or public, and virtual.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Started;
        internal bool m_EnableNotified;

        internal MessageSet Messages
        {
            get { return MessageSet.For(GetType()); }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
                throw new ArgumentNullException(nameof(routine));
            if (m_Destroyed || m_GameObject == null || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return Coroutines.Start(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Coroutines.Stop(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.m_Owner == this)
                Coroutines.Stop(routine);
        }

        public void StopAllCoroutines()
        {
            Coroutines.StopAll(this);
        }

        #region Message dispatch

        internal void AwakeAndEnable()
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                Messages.Call(Messages.Awake, this);
            }
            if (m_Enabled && !m_EnableNotified && !m_Destroyed && m_GameObject.activeInHierarchy)
            {
                m_EnableNotified = true;
                Messages.Call(Messages.OnEnable, this);
            }
        }

        internal void OnDeactivated()
        {
            Coroutines.StopAll(this);
            if (m_EnableNotified)
            {
                m_EnableNotified = false;
                Messages.Call(Messages.OnDisable, this);
            }
        }

        internal void OnDestroyed()
        {
            Coroutines.StopAll(this);
            if (m_EnableNotified)
            {
                m_EnableNotified = false;
                Messages.Call(Messages.OnDisable, this);
            }
            if (m_Awoken)
                Messages.Call(Messages.OnDestroy, this);
        }

        internal override void OnEnabledChanged()
        {
            if (m_Destroyed || m_GameObject == null || !m_Awoken || !m_GameObject.activeInHierarchy)
                return;
            if (m_Enabled && !m_EnableNotified)
            {
                m_EnableNotified = true;
                Messages.Call(Messages.OnEnable, this);
            }
            else if (!m_Enabled && m_EnableNotified)
            {
                m_EnableNotified = false;
                Messages.Call(Messages.OnDisable, this);
            }
        }

        internal override void DestroyComponent()
        {
            if (m_Destroyed)
                return;
            OnDestroyed();
            base.DestroyComponent();
        }

        internal void RunStart()
        {
            m_Started = true;
            var start = Messages.Start;
            if (start == null)
                return;
            object result;
            try
            {
                result = start(this);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return;
            }
            if (result is IEnumerator routine && !m_Destroyed && m_GameObject.activeInHierarchy)
                StartCoroutine(routine);
        }

        #endregion
    }

    /// <summary>The message methods a MonoBehaviour type declares, looked up once per type.</summary>
    internal sealed class MessageSet
    {
        private static readonly Dictionary<Type, MessageSet> Cache = new Dictionary<Type, MessageSet>();

        public Func<MonoBehaviour, object> Awake;
        public Func<MonoBehaviour, object> Start;
        public Func<MonoBehaviour, object> Update;
        public Func<MonoBehaviour, object> LateUpdate;
        public Func<MonoBehaviour, object> OnEnable;
        public Func<MonoBehaviour, object> OnDisable;
        public Func<MonoBehaviour, object> OnDestroy;

        public static MessageSet For(Type type)
        {
            lock (Cache)
            {
                if (!Cache.TryGetValue(type, out var set))
                {
                    // Only these seven messages are cached; Unity also sends messages such as
                    // FixedUpdate, OnValidate and OnApplicationQuit that have no entry here.
                    set = new MessageSet
                    {
                        Awake = Find(type, "Awake"),
                        Start = Find(type, "Start"),
                        Update = Find(type, "Update"),
                        LateUpdate = Find(type, "LateUpdate"),
                        OnEnable = Find(type, "OnEnable"),
                        OnDisable = Find(type, "OnDisable"),
                        OnDestroy = Find(type, "OnDestroy"),
                    };
                    Cache[type] = set;
                }
                return set;
            }
        }

        /// <summary>Calls a message, logging (not throwing) an exception it raises.</summary>
        public void Call(Func<MonoBehaviour, object> message, MonoBehaviour target)
        {
            if (message == null)
                return;
            try
            {
                message(target);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        /// <summary>The most derived parameterless instance method of that name below MonoBehaviour.</summary>
        internal static Func<MonoBehaviour, object> Find(Type type, string name)
        {
            const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var method = t.GetMethod(name, flags, null, Type.EmptyTypes, null);
                if (method == null || method.IsGenericMethodDefinition)
                    continue;
                var parameter = Expression.Parameter(typeof(MonoBehaviour), "target");
                Expression call = Expression.Call(Expression.Convert(parameter, method.DeclaringType), method);
                if (method.ReturnType == typeof(void))
                    call = Expression.Block(call, Expression.Constant(null, typeof(object)));
                else if (method.ReturnType.IsValueType)
                    call = Expression.Convert(call, typeof(object));
                else if (method.ReturnType != typeof(object))
                    call = Expression.Convert(call, typeof(object));
                return Expression.Lambda<Func<MonoBehaviour, object>>(call, parameter).Compile();
            }
            return null;
        }
    }
}
