// Stand-in for part of Zenject (its old API): the attributes the project marks injection with.
using System;

namespace Zenject
{
    /// <summary>Marks a method (public or not) that DiContainer.Inject calls, filling its parameters.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class PostInjectAttribute : Attribute
    {
    }

    /// <summary>Marks a [PostInject] parameter that may stay default when nothing fits it.</summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class InjectOptionalAttribute : Attribute
    {
    }
}
