// Stand-in for part of Zenject (its old API): what Bind<T>() returns, saying where a T comes from.
using System;

namespace Zenject
{
    public sealed class BinderGeneric<TContract>
    {
        private readonly DiContainer _container;

        internal BinderGeneric(DiContainer container)
        {
            _container = container;
        }

        /// <summary>Resolving TContract gives this instance.</summary>
        public void ToInstance(TContract instance)
        {
            _container.AddProvider(typeof(TContract), () => instance);
        }

        /// <summary>Resolving TContract resolves TObj and reads the getter from it, at every resolve.</summary>
        public void ToGetter<TObj>(Func<TObj, TContract> getter)
        {
            if (getter == null) throw new ArgumentNullException(nameof(getter));
            _container.AddProvider(typeof(TContract), () =>
            {
                var source = (TObj) _container.Resolve(typeof(TObj));
                try
                {
                    return getter(source);
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException(
                        "Zenject: the getter bound to " + typeof(TContract).FullName + " (reading a " +
                        typeof(TObj).FullName + ") failed: " + e.Message, e);
                }
            });
        }
    }
}
