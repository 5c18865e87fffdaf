// Stand-in for part of the Unity engine: the player loop, run one frame at a time by the program or a test.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Runs frames in place of the engine: Start (once) and Update on every active, enabled
    /// MonoBehaviour, then coroutines, LateUpdate and end-of-frame coroutines. Keeps the
    /// registry of live GameObjects in creation order.
    /// </summary>
    public static class EngineLoop
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();

        /// <summary>Set by Application.Quit().</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Marks an object the program makes, such as a blank prefab, as standing for missing scene content.</summary>
        public static void MarkBlank(GameObject gameObject)
        {
            gameObject.m_Blank = true;
        }

        internal static void Register(GameObject gameObject)
        {
            Objects.Add(gameObject);
        }

        /// <summary>
        /// One frame of the given length in seconds: Time.deltaTime = seconds * Time.timeScale.
        /// Objects created during the frame get their Start and Update from the next frame.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.frameCount++;

            Objects.RemoveAll(o => o.m_Destroyed);
            var snapshot = Objects.ToArray();

            foreach (var gameObject in snapshot)
            {
                if (!gameObject.activeInHierarchy)
                    continue;
                foreach (var component in gameObject.m_Components.ToArray())
                {
                    if (component is MonoBehaviour behaviour && !behaviour.m_Started && Runnable(behaviour))
                        behaviour.RunStart();
                }
            }

            Call(snapshot, set => set.Update);
            Coroutines.StepFrame();
            Call(snapshot, set => set.LateUpdate);
            Coroutines.StepEndOfFrame();
        }

        private static bool Runnable(MonoBehaviour behaviour)
        {
            return !behaviour.m_Destroyed && behaviour.m_Enabled && behaviour.m_Awoken && behaviour.m_GameObject.activeInHierarchy;
        }

        private static void Call(GameObject[] snapshot, Func<MessageSet, Func<MonoBehaviour, object>> pick)
        {
            foreach (var gameObject in snapshot)
            {
                if (!gameObject.activeInHierarchy)
                    continue;
                foreach (var component in gameObject.m_Components.ToArray())
                {
                    if (!(component is MonoBehaviour behaviour) || !behaviour.m_Started || !Runnable(behaviour))
                        continue;
                    var messages = behaviour.Messages;
                    messages.Call(pick(messages), behaviour);
                }
            }
        }

        /// <summary>
        /// Destroys every live object and clears the engine's static state: time, quit flag,
        /// coroutines, screen, cursor, mouse, quality settings, assertions and the PlayerPrefs cache
        /// (read again from disk on next use).
        /// </summary>
        public static void Reset()
        {
            foreach (var gameObject in Objects.ToArray())
            {
                if (!gameObject.m_Destroyed && gameObject.transform.parent == null)
                    Object.Destroy(gameObject);
            }
            Objects.Clear();
            Coroutines.Clear();

            Time.ResetState();
            QuitRequested = false;
            Screen.ResetState();
            Cursor.visible = true;
            Input.mousePosition = Vector3.zero;
            Input.LeftButtonHeld = false;
            QualitySettings.vSyncCount = 1;
            Assertions.Assert.raiseExceptions = true;
            Camera.ResetState();
            PlayerPrefs.ResetState();
        }
    }
}
