// Stand-in for Unity's engine (UnityEngine.Debug), used outside Unity so that DebugTools builds,
// runs and is tested there. It holds only the members that DebugTools calls, and writes each log
// to the console as Unity's severity word, a colon, a space and the message.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Stand-in for Unity's console logger.
    /// </summary>
    public static class Debug
    {
        #region Public Properties
        /// <summary>
        /// Gets or sets whether this is a debug build.
        ///     Default is true, as in Unity's editor and development builds; set it to false to act
        ///     as a release build.
        /// </summary>
        public static bool isDebugBuild { get; set; } = true;
        #endregion

        #region Public Functions
        /// <summary>
        /// Writes a plain log line.
        /// </summary>
        public static void Log(object message)
        {
            Console.WriteLine("Log: " + message);
        }

        /// <summary>
        /// Writes a warning line.
        /// </summary>
        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        /// <summary>
        /// Writes an error line.
        /// </summary>
        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
        #endregion
    }
}
