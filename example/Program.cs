using DebugTools;

namespace Example
{
    /// <summary>
    /// Calls DebugTools as a Unity script would; the UnityEngine stand-in prints each line.
    /// </summary>
    internal class Program
    {
        #region Entry Point
        private static void Main()
        {
            Debugger.LogVerbose("Verbose message");
            Debugger.LogDebug("Debug message");
            Debugger.LogInfo("Info message");
            Debugger.LogWarning("Warning message");
            Debugger.LogError("Error message");
            Debugger.LogInfo("Orange bold message", LogColor.Orange, LogStyle.Bold);

            Debugger.LevelVisibility = LogLevelVisibility.Condensed;
            Debugger.LogInfo("Condensed level prefix");

            // Info is under the Warning minimum, so this line is dropped.
            Debugger.LogLevel = LogLevel.Warning;
            Debugger.LogInfo("Dropped message");
        }
        #endregion
    }
}
