using System;

namespace DebugTools
{
    /// <summary>
    /// The format of the message logged.
    /// </summary>
    public enum LogStyle
    {
        /// <summary>
        /// The message is drawn with normal format.
        /// </summary>
        Normal,
        /// <summary>
        /// The message is drawn in bold.
        /// </summary>
        Bold,
        /// <summary>
        /// The message is drawn in italics.
        /// </summary>
        Italics,
        /// <summary>
        /// The message is drawn in bold and italics.
        /// </summary>
        BoldAndItalics
    }

    /// <summary>
    /// Builds the three rich-text pieces once at construction, so later changes to the Debugger
    /// settings do not alter a message already made.
    /// </summary>
    internal class LogMessage
    {
        #region Private Variables
        private TextRich _debugLevelPrefix;
        private TextRich _senderPrefix;
        private TextRich _message;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the log level of this message.
        /// </summary>
        public LogLevel Level { get; private set; }
        /// <summary>
        /// Gets the color of the message and prefix.
        /// </summary>
        public LogColor Color { get; private set; }
        /// <summary>
        /// Gets the type of the sender of the message.
        /// </summary>
        public Type Sender { get; private set; }
        /// <summary>
        /// Gets the style of the message.
        /// </summary>
        public LogStyle Style { get; private set; }
        #endregion

        #region Constructor
        public LogMessage(LogLevel level, Type sender, string message, LogColor color, LogStyle style)
        {
            // Assignments
            Level = level;
            Sender = sender;
            Color = color;
            Style = style;

            // Only an uncolored message takes the level color, and only while the override is on;
            // an explicit color is always kept.
            if (Debugger.OverrideNonColorizedLogWithLevelColor && color == LogColor.None)
            {
                Color = Debugger.GetLoggerColor(Level);
            }

            // The prefix reads Debugger.LevelVisibility at construction time, and the prefix keeps
            // the level color even when the message has its own color.
            _debugLevelPrefix = GenerateDebugLevelPrefix(Debugger.LevelVisibility);
            _message = new TextRich(message, Color, Style);
            // The sender prefix uses the final Color, so it follows the level color whenever the
            // override applied.
            _senderPrefix = new TextRich(GenerateSenderPrefix(), Color);
        }
        #endregion

        #region Private Functions
        private TextRich GenerateDebugLevelPrefix(LogLevelVisibility levelVisibility)
        {
            switch (levelVisibility)
            {
                // Debug level prefix is full length
                case LogLevelVisibility.Full:
                    return new TextRich("[" + Level.ToString().ToUpper() + "]" + " - ", 
                                        Debugger.GetLoggerColor(Level));

                // Debug level prefix is one letter
                case LogLevelVisibility.Condensed:
                    // Takes the first letter of the uppercased level name, for example "[W] - "
                    // for Warning.
                    return new TextRich("[" + Level.ToString().ToUpper()[0] + "]" + " - ",
                                        Debugger.GetLoggerColor(Level));

                // Debug level prefix is hidden
                case LogLevelVisibility.Disabled:
                    // A null prefix means hidden; ToString skips null parts instead of failing on
                    // them.
                    return null;

                default:
                    // Reached only by a value outside the declared enum members, such as a cast
                    // integer.
                    throw new ArgumentOutOfRangeException(nameof(levelVisibility), levelVisibility, null);
            }
        }
        private string GenerateSenderPrefix()
        {
            // Uses the full type name, namespace included, uppercased, for example
            // "[MYGAME.PLAYER] - ".
            return new TextRich("[" + Sender.ToString().ToUpper() + "]" + " - ", Color, Style).ToString();
        }
        #endregion

        #region Public Overrides
        /// <summary>
        /// Gets the log formatted as a string.
        /// </summary>
        /// <returns>Returns the log formatted as a string.</returns>
        public override string ToString()
        {
            // Order is level prefix, then sender, then message; any null part is left out.
            string log = "";
            if (_debugLevelPrefix != null)
            {
                log += _debugLevelPrefix.ToString();
            }

            if (_senderPrefix != null)
            {
                log += _senderPrefix.ToString();
            }

            if (_message != null)
            {
                log += _message.ToString();
            }

            return log;
        }
        #endregion
    }
}
