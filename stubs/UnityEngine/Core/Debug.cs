// Stand-in for the Unity engine's Debug, written for this project's build (not the maker's code).
// Messages are kept in Debug.messages; Host.EchoLog prints them as they come.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        internal static readonly List<string> messages = new List<string>();

        static void Write(string level, object message)
        {
            string line = level + ": " + message;
            messages.Add(line);
            if (Host.EchoLog) Console.WriteLine(line);
        }

        public static void Log(object message) { Write("Log", message); }
        public static void Log(object message, Object context) { Write("Log", message); }
        public static void LogWarning(object message) { Write("Warning", message); }
        public static void LogError(object message) { Write("Error", message); }
        public static void LogException(Exception exception) { Write("Exception", exception); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
