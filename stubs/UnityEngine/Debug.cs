// Stand-in for the Unity engine: Debug, writing to the console and keeping every line for tests.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>Every logged line, as written ("[Log] msg", "[Error] msg").</summary>
        public static List<string> messages = new List<string>();

        /// <summary>The host picks the build kind.</summary>
        public static bool isDebugBuild { get; set; }

        public static void Log(object message) { Write("[Log] ", message); }
        public static void LogError(object message) { Write("[Error] ", message); }

        /// <summary>Logged as an error line "Type: message"; the stack trace goes to Console.Error.</summary>
        public static void LogException(Exception exception)
        {
            Write("[Error] ", exception.GetType().Name + ": " + exception.Message);
            Console.Error.WriteLine(exception.ToString());
        }

        static void Write(string prefix, object message)
        {
            string line = prefix + (message is null ? "Null" : message.ToString());
            Console.Out.WriteLine(line);
            messages.Add(line);
        }
    }
}
