// Stand-in for part of the Unity engine: UnityEngine.Assertions.
using System;

namespace UnityEngine.Assertions
{
    public class AssertionException : Exception
    {
        public AssertionException(string message)
            : base(message)
        {
        }
    }

    public static class Assert
    {
        /// <summary>When true a failed assertion throws AssertionException, else it logs an error.</summary>
        public static bool raiseExceptions = true;

        public static void Fail(string message)
        {
            if (raiseExceptions)
                throw new AssertionException(message);
            Debug.LogError("Assertion failed: " + message);
        }
    }
}
