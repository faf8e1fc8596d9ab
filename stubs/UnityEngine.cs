// Stand-in for the Unity engine, which is not rebuilt here: only the member this project calls.
using System;

namespace UnityEngine
{
    /// <summary>
    /// The engine's log; an error goes to standard error.
    /// </summary>
    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
