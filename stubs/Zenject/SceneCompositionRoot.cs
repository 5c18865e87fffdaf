// Stand-in for part of Zenject (its old API): the scene root that installs bindings and injects the scene.
using UnityEngine;

namespace Zenject
{
    /// <summary>
    /// Put it on the scene's root GameObject and call Run() once: it makes a DiContainer (bound
    /// as DiContainer and IInstantiator), runs InstallBindings of every MonoInstaller in its
    /// hierarchy, then injects every MonoBehaviour of its hierarchy (inactive ones too) in
    /// component order.
    /// </summary>
    public class SceneCompositionRoot : MonoBehaviour
    {
        /// <summary>The scene's container; null until Run.</summary>
        public DiContainer Container { get; private set; }

        public void Run()
        {
            var container = new DiContainer();
            Container = container;

            foreach (MonoInstaller installer in GetComponentsInChildren<MonoInstaller>(true))
            {
                if (installer == null) continue;
                installer.m_Container = container;
                installer.InstallBindings();
            }

            foreach (MonoBehaviour behaviour in GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (behaviour != null) container.Inject(behaviour);
            }
        }

        /// <summary>Runs the SceneCompositionRoot of the root (adding one if it has none) and returns it.</summary>
        public static SceneCompositionRoot Run(GameObject root)
        {
            var compositionRoot = root.GetComponent<SceneCompositionRoot>();
            if (compositionRoot == null) compositionRoot = root.AddComponent<SceneCompositionRoot>();
            compositionRoot.Run();
            return compositionRoot;
        }
    }
}
