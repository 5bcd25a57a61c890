/*
 * Named colors for log text; lowercased member names become Unity rich-text color values, and None
 * may be replaced by the level's color.
 */
namespace DebugTools
{
    /// <summary>
    /// The color of the message logged.
    /// </summary>
    public enum LogColor
    {
        None,
        Black,
        Blue,
        Brown,
        Cyan,
        Darkblue,
        Green,
        Grey,
        Lightblue,
        Lime,
        Magenta,
        Maroon,
        Navy,
        Olive,
        Orange,
        Purple,
        Red,
        Silver,
        Teal,
        White,
        Yellow,
    }
}
