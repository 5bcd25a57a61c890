namespace DebugTools
{
    /// <summary>
    /// A piece of text with a color and a style, written out as Unity rich text.
    /// </summary>
    internal class TextRich
    {
        #region Private Variables
        private string _text;
        private LogColor _color;
        private LogStyle _style;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the rich text of the given text, color and style.
        /// </summary>
        /// <param name="text">The plain text.</param>
        /// <param name="color">The color; LogColor.None adds no color tag.</param>
        /// <param name="style">The style; LogStyle.Normal adds no style tag.</param>
        public TextRich(string text, LogColor color, LogStyle style = LogStyle.Normal)
        {
            _text = text;
            _color = color;
            _style = style;
        }
        #endregion

        #region Public Overrides
        /// <summary>
        /// Gets the text as Unity rich text, the style tags inside the color tag.
        /// </summary>
        /// <returns>Returns the text formatted as rich text.</returns>
        public override string ToString()
        {
            string text = _text;
            switch (_style)
            {
                case LogStyle.Bold:
                    text = "<b>" + text + "</b>";
                    break;

                case LogStyle.Italics:
                    text = "<i>" + text + "</i>";
                    break;

                case LogStyle.BoldAndItalics:
                    text = "<b><i>" + text + "</i></b>";
                    break;
            }

            if (_color != LogColor.None)
            {
                text = Debugger.SetStringColor(text, _color);
            }

            return text;
        }
        #endregion
    }
}
