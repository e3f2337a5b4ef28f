/*
 * Copies a screen rectangle into a new Bitmap that the caller owns and must dispose. On Windows it
 * copies pixels from the desktop window's device context with BitBlt through a memory DC;
 * elsewhere it uses Graphics.CopyFromScreen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using static VelnoVel.ProcessScreen;

namespace VelnoVel
{
    public static class ScreenCapture
    {
        /// <summary>
        /// 矩形截图。
        /// </summary>
        /// <param name="windowRect">截图范围。</param>
        /// <returns>矩形图片。</returns>
        public static Bitmap CaptureRectangle(Rectangle windowRect)
        {
            // An empty or inverted rectangle returns null, so callers must check the result.
            if (windowRect.Height <= 0 || windowRect.Width <= 0)
            {
                return null;
            }
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                // gdi32 BitBlt crashes Mono: grab through GDI+ instead.
                Bitmap grab = new Bitmap(windowRect.Width, windowRect.Height);
                using (Graphics g = Graphics.FromImage(grab))
                {
                    g.CopyFromScreen(windowRect.Location, Point.Empty, windowRect.Size);
                }
                return grab;
            }

            IntPtr winHwnd = User32.GetDesktopWindow();
            IntPtr winDC = User32.GetWindowDC(winHwnd);
            IntPtr memDC = Gdi32.CreateCompatibleDC(winDC);
            IntPtr hBitmap = Gdi32.CreateCompatibleBitmap(winDC, windowRect.Width, windowRect.Height);

            // SelectObject makes BitBlt draw into hBitmap; the previous object is put back before
            // DeleteDC.
            IntPtr oldBitmap = Gdi32.SelectObject(memDC, hBitmap);
            Gdi32.BitBlt(memDC, 0, 0, windowRect.Width, windowRect.Height, winDC, windowRect.Left, windowRect.Top,
           Gdi32.CopyPixelOperation.SourceCopy);

            Gdi32.SelectObject(memDC, oldBitmap);

            Gdi32.DeleteDC(memDC);
            User32.ReleaseDC(winHwnd, winDC);
            // FromHbitmap copies the pixels, so the GDI handle can be deleted right after.
            Bitmap bmp = Image.FromHbitmap(hBitmap);
            Gdi32.DeleteObject(hBitmap);
            return bmp;
        }
    }
}
