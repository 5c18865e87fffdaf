// Stand-in for part of the Unity engine: coroutines and the yield instructions they wait on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    /// <summary>Resumes the coroutine once this much scaled time (summed deltaTime) has passed.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    /// <summary>Resumes the coroutine at the end of the frame, after every Update.</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>Resumes the coroutine once keepWaiting is false (checked each frame).</summary>
    public abstract class CustomYieldInstruction : YieldInstruction, IEnumerator
    {
        public abstract bool keepWaiting { get; }

        object IEnumerator.Current
        {
            get { return null; }
        }

        bool IEnumerator.MoveNext()
        {
            return keepWaiting;
        }

        void IEnumerator.Reset()
        {
        }
    }

    /// <summary>A running routine, as StartCoroutine returns it; yielding it waits for its end.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait
        {
            NextFrame,
            Seconds,
            EndOfFrame,
            Custom,
            Routine,
        }

        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal bool m_Done;
        internal Wait m_Wait;
        internal float m_SecondsLeft;
        internal CustomYieldInstruction m_Custom;
        internal Coroutine m_Child;
        internal readonly List<Coroutine> m_Waiters = new List<Coroutine>();
        internal int m_LastStepFrame = -1;
        internal int m_LastEndOfFrameStep = -1;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
        }
    }

    /// <summary>The scheduler behind StartCoroutine, stepped by EngineLoop.RunFrame.</summary>
    internal static class Coroutines
    {
        private static readonly List<Coroutine> Running = new List<Coroutine>();
        private static bool s_InEndOfFrame;

        public static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            // Unity throws on a null routine, and logs an error and returns null when the owner's
            // object is inactive; this stub returns a Coroutine in both cases. Step marks it done
            // at once for an inactive owner, or logs the null routine's exception and finishes it.
            var coroutine = new Coroutine(owner, routine);
            Running.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        public static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (var coroutine in Running.ToArray())
            {
                if (!coroutine.m_Done && coroutine.m_Owner == owner && ReferenceEquals(coroutine.m_Routine, routine))
                    Stop(coroutine);
            }
        }

        public static void Stop(Coroutine coroutine)
        {
            for (var c = coroutine; c != null && !c.m_Done; c = c.m_Child)
                c.m_Done = true;
        }

        public static void StopAll(MonoBehaviour owner)
        {
            foreach (var coroutine in Running)
            {
                if (ReferenceEquals(coroutine.m_Owner, owner))
                    coroutine.m_Done = true;
            }
        }

        public static void Clear()
        {
            foreach (var coroutine in Running)
                coroutine.m_Done = true;
            Running.Clear();
        }

        private static bool OwnerAlive(Coroutine coroutine)
        {
            var owner = coroutine.m_Owner;
            return !owner.m_Destroyed && owner.m_GameObject != null && owner.m_GameObject.activeInHierarchy;
        }

        /// <summary>Runs the routine to its next yield and records what it waits for.</summary>
        private static void Step(Coroutine coroutine)
        {
            if (coroutine.m_Done)
                return;
            if (!OwnerAlive(coroutine))
            {
                coroutine.m_Done = true;
                return;
            }

            coroutine.m_LastStepFrame = Time.frameCount;
            if (s_InEndOfFrame)
                coroutine.m_LastEndOfFrameStep = Time.frameCount;

            bool moved;
            try
            {
                moved = coroutine.m_Routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                moved = false;
            }

            if (coroutine.m_Done)
                return; // stopped from inside its own step
            if (!moved)
            {
                Finish(coroutine);
                return;
            }

            coroutine.m_Child = null;
            coroutine.m_Custom = null;
            switch (coroutine.m_Routine.Current)
            {
                case WaitForSeconds wait:
                    coroutine.m_Wait = Coroutine.Wait.Seconds;
                    coroutine.m_SecondsLeft = wait.m_Seconds;
                    break;
                case WaitForEndOfFrame _:
                    coroutine.m_Wait = Coroutine.Wait.EndOfFrame;
                    break;
                case CustomYieldInstruction custom:
                    coroutine.m_Wait = Coroutine.Wait.Custom;
                    coroutine.m_Custom = custom;
                    break;
                case Coroutine other:
                    WaitFor(coroutine, other);
                    break;
                case IEnumerator nested:
                {
                    var child = new Coroutine(coroutine.m_Owner, nested);
                    Running.Add(child);
                    coroutine.m_Child = child;
                    Step(child);
                    WaitFor(coroutine, child);
                    break;
                }
                default:
                    coroutine.m_Wait = Coroutine.Wait.NextFrame;
                    break;
            }
        }

        private static void WaitFor(Coroutine coroutine, Coroutine other)
        {
            if (other.m_Done)
            {
                coroutine.m_Wait = Coroutine.Wait.NextFrame;
                return;
            }
            coroutine.m_Wait = Coroutine.Wait.Routine;
            coroutine.m_Child = other;
            other.m_Waiters.Add(coroutine);
        }

        private static void Finish(Coroutine coroutine)
        {
            coroutine.m_Done = true;
            var waiters = coroutine.m_Waiters.ToArray();
            coroutine.m_Waiters.Clear();
            foreach (var waiter in waiters)
            {
                if (!waiter.m_Done && waiter.m_Wait == Coroutine.Wait.Routine && ReferenceEquals(waiter.m_Child, coroutine))
                    Step(waiter);
            }
        }

        /// <summary>After Update: resumes routines waiting a frame, for seconds, or on a custom instruction.</summary>
        public static void StepFrame()
        {
            int frame = Time.frameCount;
            Running.RemoveAll(c => c.m_Done);
            foreach (var coroutine in Running.ToArray())
            {
                if (coroutine.m_Done)
                    continue;
                if (!OwnerAlive(coroutine))
                {
                    coroutine.m_Done = true;
                    continue;
                }
                if (coroutine.m_LastStepFrame == frame)
                    continue;

                switch (coroutine.m_Wait)
                {
                    case Coroutine.Wait.NextFrame:
                        Step(coroutine);
                        break;
                    case Coroutine.Wait.Seconds:
                        coroutine.m_SecondsLeft -= Time.deltaTime;
                        if (coroutine.m_SecondsLeft <= 1e-5f)
                            Step(coroutine);
                        break;
                    case Coroutine.Wait.Custom:
                        bool keepWaiting;
                        try
                        {
                            keepWaiting = coroutine.m_Custom.keepWaiting;
                        }
                        catch (Exception e)
                        {
                            Debug.LogError(e);
                            coroutine.m_Done = true;
                            break;
                        }
                        if (!keepWaiting)
                            Step(coroutine);
                        break;
                }
            }
        }

        /// <summary>At the end of the frame: resumes routines waiting for it.</summary>
        public static void StepEndOfFrame()
        {
            int frame = Time.frameCount;
            s_InEndOfFrame = true;
            try
            {
                foreach (var coroutine in Running.ToArray())
                {
                    if (coroutine.m_Done || coroutine.m_Wait != Coroutine.Wait.EndOfFrame)
                        continue;
                    if (coroutine.m_LastEndOfFrameStep == frame)
                        continue;
                    Step(coroutine);
                }
            }
            finally
            {
                s_InEndOfFrame = false;
            }
            Running.RemoveAll(c => c.m_Done);
        }
    }
}
