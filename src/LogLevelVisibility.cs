namespace DebugTools
{
    /// <summary>
    /// Whether or not to show the debug level of the message.
    /// </summary>
    public enum LogLevelVisibility
    {
        /// <summary>
        /// Show the debug level fully as a word.
        /// </summary>
        Full,
        /// <summary>
        /// Show the debug level as a single letter.
        /// </summary>
        Condensed,
        /// <summary>
        /// Hide the debug level.
        /// </summary>
        Disabled,
    }
}
