using System.Drawing;

namespace CatchTools
{
    /// <summary>
    /// The colour last pasted as text, with its RGB and HEX text, for the colour card.
    /// </summary>
    public static class ColorValue
    {
        public static Color color;
        public static string colorRgb;
        public static string colorHex;
    }
}
