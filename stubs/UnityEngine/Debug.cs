// Stand-in for UnityEngine.Debug: the log prints to standard output, one line a message.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Warnings and errors differ only by a prefix; all three go to standard output.
    /// </summary>
    public static class Debug
    {
        private static void Write(string prefix, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(prefix + text.Replace("\r\n", "\n").Replace("\n", " | "));
        }

        public static void Log(object message)
        {
            Write("", message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Write("", string.Format(format, args));
        }

        public static void LogWarning(object message)
        {
            Write("Warning: ", message);
        }

        public static void LogError(object message)
        {
            Write("Error: ", message);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            Write("Error: ", string.Format(format, args));
        }
    }
}
