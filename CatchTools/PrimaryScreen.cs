using System;
using System.Drawing;

namespace CatchTools
{
    /// <summary>
    /// DPI scaling of the primary screen. Sizes in the code are written for 96 DPI.
    /// </summary>
    public static class PrimaryScreen
    {
        private static float dpi;

        private static float Dpi
        {
            get
            {
                if (dpi == 0)
                {
                    using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                    {
                        dpi = g.DpiX;
                    }
                }
                return dpi;
            }
        }

        /// <summary>
        /// value × dpi / 96, rounded: 8 stays 8 at 96 DPI and becomes 12 at 144 DPI.
        /// Called as PrimaryScreen.DPIValue(8) or 8.DPIValue().
        /// </summary>
        public static int DPIValue(this int value)
        {
            return (int)Math.Round(value * Dpi / 96f);
        }
    }
}
