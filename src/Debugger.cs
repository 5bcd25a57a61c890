/*
 * Filters log requests and forwards the ones that pass to Unity's console. Each public LogX method
 * passes its level to Log. Log checks the enabled switch and build type, drops levels below the
 * minimum, finds the calling type from the stack and tests it against the allow and exclude lists.
 * Only then does it build a LogMessage, which UnityLog sends by severity. All settings are static
 * and shared, and LogMessage reads the visibility and color settings while it is built.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace DebugTools
{
    /// <summary>
    /// Order matters: Log compares levels by value, so Verbose is lowest and Error highest.
    /// </summary>
    public enum LogLevel
    {
        Verbose,
        Debug,
        Info,
        Warning,
        Error
    }

    public static class Debugger
    {
        #region Public Properties
        /// <summary>
        /// Gets or sets whether the debugger will Log.
        ///     Default is true.
        /// </summary>
        public static bool Enabled { get; set; } = true;
        /// <summary>
        /// Gets or sets whether to Log if the Unity build is not Debug.
        ///     Default is false.
        /// </summary>
        public static bool LogInMasterBuild { get; set; } = false;
        /// <summary>
        /// Gets or sets the minimum log level to Log.
        ///     Default is LogLevel.Verbose.
        /// </summary>
        public static LogLevel LogLevel { get; set; } = LogLevel.Verbose;
        public static LogLevelVisibility LevelVisibility { get; set; } = LogLevelVisibility.Full;
        private static List<Type> _typesAllowed;
        public static List<Type> TypesAllowed { get { return _typesAllowed; }
            set
            {
                _typesAllowed = value;
                // Assigning an allow list empties the current exclude list in place, so the new
                // list is the only one in force; the null check covers the first assignment in the
                // static constructor.
                TypesExcluded?.Clear();
            }
        }
        private static List<Type> _typesExcluded;
        public static List<Type> TypesExcluded { get { return _typesExcluded; }
            set
            {
                _typesExcluded = value;
                TypesAllowed?.Clear();
            }
        }
        public static bool OverrideNonColorizedLogWithLevelColor { get; set; } = true;
        #endregion

        #region Constructors
        static Debugger()
        {
            // The first assignment finds TypesExcluded null and skips the clear, the second clears
            // the new empty allow list, leaving two empty lists.
            TypesAllowed = new List<Type>();
            TypesExcluded = new List<Type>();
        }
        #endregion

        #region Public Functions
        public static void LogVerbose(string message, LogColor color = LogColor.None,
                                      LogStyle style = LogStyle.Normal)
        {
            Log(LogLevel.Verbose, message, color, style);
        }
        public static void LogDebug(string message, LogColor color = LogColor.None,
                                      LogStyle style = LogStyle.Normal)
        {
            Log(LogLevel.Debug, message, color, style);
        }
        public static void LogInfo(string message, LogColor color = LogColor.None,
                                      LogStyle style = LogStyle.Normal)
        {
            Log(LogLevel.Info, message, color, style);
        }
        public static void LogWarning(string message, LogColor color = LogColor.None,
                                      LogStyle style = LogStyle.Normal)
        {
            Log(LogLevel.Warning, message, color, style);
        }
        public static void LogError(string message, LogColor color = LogColor.None,
                                      LogStyle style = LogStyle.Normal)
        {
            Log(LogLevel.Error, message, color, style);
        }
        #endregion

        #region Private Functions
        private static void Log(LogLevel level, string message, LogColor color, LogStyle style)
        {
            // For example, with LogLevel set to Warning, LogInfo passes Info, which is below
            // Warning, and returns here.
            if (!MustLog() || level < LogLevel)
            {
                return;
            }

            StackTrace stackTrace = new StackTrace();
            // Frame 0 is Log and frame 1 the public LogX wrapper, so frame 2 is the code that
            // asked to log; reaching Log at any other stack depth would pick the wrong type.
            Type callerType = stackTrace.GetFrame(2).GetMethod().DeclaringType;

            if (!TypeMustBeLogged(callerType))
            {
                return;
            }

            LogMessage msg = new LogMessage(level, callerType, message, color, style);
            UnityLog(msg);
        }

        /// <summary>
        /// Enabled set to false wins; otherwise debug builds log, and other builds log only when
        /// LogInMasterBuild is set.
        /// </summary>
        private static bool MustLog()
        {
            if (!Enabled)
            {
                return false;
            }
            else if (Debug.isDebugBuild)
            {
                return true;
            }
            else if (LogInMasterBuild)
            {
                return true;
            }
            return false;
        }

        private static bool TypeMustBeLogged(Type type)
        {
            // A non-empty allow list takes precedence and logs only listed types; the exclude list
            // is checked only when the allow list is empty. Matching uses exact Type equality.
            if (TypesAllowed.Count > 0)
                return TypesAllowed.Contains(type);
            if (TypesExcluded.Count > 0)
                return !TypesExcluded.Contains(type);
            return true;
        }

        private static void UnityLog(LogMessage logMessage)
        {
            // Verbose, Debug and Info all go through Debug.Log; only Warning and Error use Unity's
            // matching severity.
            switch (logMessage.Level)
            {
                case LogLevel.Warning:
                    Debug.LogWarning(logMessage.ToString());
                    break;
                case LogLevel.Error:
                    Debug.LogError(logMessage.ToString());
                    break;
                default:
                    Debug.Log(logMessage.ToString());
                    break;
            }
        }

        /// <summary>
        /// Gives each level a fixed color, used for the level prefix and, when the override is on,
        /// for messages given LogColor.None; any other value throws.
        /// </summary>
        internal static LogColor GetLoggerColor(LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Verbose:
                    return LogColor.White;

                case LogLevel.Debug:
                    return LogColor.Cyan;

                case LogLevel.Info:
                    return LogColor.Lime;

                case LogLevel.Warning:
                    return LogColor.Yellow;

                case LogLevel.Error:
                    return LogColor.Red;

                default:
                    throw new ArgumentOutOfRangeException(nameof(level), level, null);
            }
        }

        internal static string SetStringColor(string message, LogColor color)
        {
            // Builds a Unity rich-text tag from the lowercased enum name, so Lightblue and hi give
            // <color=lightblue>hi</color>.
            return "<color=" + color.ToString().ToLower() + ">" + message + "</color>";
        }
        #endregion
    }
}
