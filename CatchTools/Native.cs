using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VelnoVel;

namespace CatchTools
{
    /// <summary>
    /// Screen grab of one GIF frame, with the mouse cursor drawn in.
    /// </summary>
    public static class Native
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct CURSORINFO
        {
            public int cbSize;
            public int flags;
            public IntPtr hCursor;
            public Point ptScreenPos;
        }

        [DllImport("user32.dll")]
        private static extern bool GetCursorInfo(ref CURSORINFO pci);

        private const int CURSOR_SHOWING = 0x00000001;

        /// <summary>
        /// The screen area of the given size at (left, top); null for an empty size.
        /// </summary>
        public static Bitmap CaptureWithCursor(Size size, int left, int top)
        {
            Bitmap bitmap = ScreenCapture.CaptureRectangle(new Rectangle(left, top, size.Width, size.Height));
            if (bitmap == null)
            {
                return null;
            }
            Cursor cursor;
            Point position;
            if (NativeMethod.IsWindows)
            {
                // The cursor of whatever window is under the mouse, not only this program's.
                CURSORINFO info = new CURSORINFO();
                info.cbSize = Marshal.SizeOf(info);
                if (!GetCursorInfo(ref info) || (info.flags & CURSOR_SHOWING) == 0 || info.hCursor == IntPtr.Zero)
                {
                    return bitmap;
                }
                cursor = new Cursor(info.hCursor);
                position = info.ptScreenPos;
            }
            else
            {
                cursor = Cursors.Default;
                position = Cursor.Position;
            }
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                Point hotSpot = cursor.HotSpot;
                cursor.Draw(g, new Rectangle(position.X - left - hotSpot.X, position.Y - top - hotSpot.Y, cursor.Size.Width, cursor.Size.Height));
            }
            return bitmap;
        }
    }
}
