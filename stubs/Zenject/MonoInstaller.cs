// Stand-in for part of Zenject (its old API): a component that adds bindings to the scene's container.
using UnityEngine;

namespace Zenject
{
    /// <summary>SceneCompositionRoot sets Container and calls InstallBindings before it injects the scene.</summary>
    public class MonoInstaller : MonoBehaviour
    {
        internal DiContainer m_Container;

        protected DiContainer Container
        {
            get { return m_Container; }
        }

        public virtual void InstallBindings()
        {
        }
    }
}
