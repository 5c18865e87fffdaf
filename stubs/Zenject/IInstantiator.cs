// Stand-in for part of Zenject (its old API): making objects whose [PostInject] methods get filled.
using UnityEngine;

namespace Zenject
{
    public interface IInstantiator
    {
        /// <summary>
        /// Copies the prefab, then injects every MonoBehaviour of the copy (its children's too;
        /// inactive ones only if includeInactive) with the extra arguments.
        /// </summary>
        GameObject InstantiatePrefab(bool includeInactive, GameObject prefab, params object[] args);

        /// <summary>Adds a T to the GameObject and injects it with the extra arguments.</summary>
        T InstantiateComponent<T>(GameObject gameObject, params object[] args) where T : Component;
    }
}
