using System.Drawing;

namespace CatchTools
{
    /// <summary>
    /// Colours of the toolbar icons and of the options bar palette.
    /// </summary>
    public static class CustomColor
    {
        /// <summary>
        /// Selected icon: the theme colour given to RunCatch.
        /// </summary>
        public static Color CheckColor
        {
            get { return StaticValue.ThemeColor; }
        }

        /// <summary>
        /// Icon that is not selected.
        /// </summary>
        public static Color UnCheckColor = Color.FromArgb(120, 120, 120);

        /// <summary>
        /// The user's own colour. Transparent means none was chosen yet.
        /// </summary>
        public static Color Custom = Color.Transparent;

        public static Color red = Color.FromArgb(255, 0, 0);
        public static Color yellow = Color.FromArgb(255, 192, 0);
        public static Color blue = Color.FromArgb(0, 112, 192);
        public static Color Green = Color.FromArgb(0, 176, 80);
        public static Color purple = Color.FromArgb(112, 48, 160);
        public static Color black = Color.FromArgb(0, 0, 0);
        public static Color gray = Color.FromArgb(128, 128, 128);
    }
}
