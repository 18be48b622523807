// Stand-in for UnityEngine.Debug and UnityEngine.Assertions.Assert: log lines go to the console and to StandIn.LogRecorder.
using System;
using System.Collections.Generic;

namespace StandIn
{
    public static class LogRecorder
    {
        public static readonly List<string> Lines = new List<string>();
        public static bool Echo = true;
        internal static void Write(string kind, object message)
        {
            var line = kind + ": " + (message ?? "Null");
            lock (Lines) Lines.Add(line);
            if (Echo) Console.WriteLine(line);
        }
    }
}

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => StandIn.LogRecorder.Write("Log", message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogWarning(object message) => StandIn.LogRecorder.Write("Warning", message);
        public static void LogWarningFormat(string format, params object[] args) => LogWarning(string.Format(format, args));
        public static void LogError(object message) => StandIn.LogRecorder.Write("Error", message);
        /// <summary>
        /// The context argument is ignored in this stub, while Unity uses it to link the console
        /// entry to that object.
        /// </summary>
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
        public static void LogException(Exception exception) => StandIn.LogRecorder.Write("Exception", exception);
    }
}

namespace UnityEngine.Assertions
{
    // Only the namespace is used (by using directives).
    public static class Assert { }
}
