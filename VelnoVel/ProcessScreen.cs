/*
 * Declarations of the user32 and gdi32 functions for copying screen pixels: get the desktop
 * window's device context, create a compatible memory context and bitmap, select the bitmap, and
 * BitBlt from the screen into it. By Win32 rules, a DC from GetWindowDC is returned with
 * ReleaseDC, a compatible DC is freed with DeleteDC, and a bitmap with DeleteObject once it is no
 * longer selected.
 */
using System;
using System.Runtime.InteropServices;

namespace VelnoVel
{
    /// <summary>
    /// Win32 calls of ScreenCapture.CaptureRectangle (Windows only; off Windows it grabs through
    /// GDI+, since gdi32 BitBlt crashes Mono).
    /// </summary>
    public static class ProcessScreen
    {
        public static class User32
        {
            [DllImport("user32.dll")]
            public static extern IntPtr GetDesktopWindow();
            [DllImport("user32.dll")]
            public static extern IntPtr GetWindowDC(IntPtr hWnd);
            [DllImport("user32.dll")]
            public static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDC);
        }

        public static class Gdi32
        {
            public enum CopyPixelOperation
            {
                /// <summary>
                /// The raster operation passed to BitBlt to copy source pixels as they are.
                /// </summary>
                SourceCopy = 0x00CC0020
            }

            [DllImport("gdi32.dll")]
            public static extern IntPtr CreateCompatibleDC(IntPtr hDC);
            [DllImport("gdi32.dll")]
            public static extern IntPtr CreateCompatibleBitmap(IntPtr hDC, int nWidth, int nHeight);
            /// <summary>
            /// Returns the object previously selected into the DC, which is normally selected back
            /// before the DC is deleted.
            /// </summary>
            [DllImport("gdi32.dll")]
            public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);
            [DllImport("gdi32.dll")]
            public static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, CopyPixelOperation dwRop);
            [DllImport("gdi32.dll")]
            public static extern bool DeleteDC(IntPtr hDC);
            [DllImport("gdi32.dll")]
            public static extern bool DeleteObject(IntPtr hObject);
        }
    }
}
