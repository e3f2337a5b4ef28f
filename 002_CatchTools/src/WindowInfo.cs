using System;
using System.Drawing;

namespace CatchTools
{
    /// <summary>
    /// One top-level window listed for the capture overlay's auto-select: its handle, caption and
    /// bounds in overlay coordinates.
    /// </summary>
    public class WindowInfo
    {
        public IntPtr Handle { get; set; }
        public string Title { get; set; }
        public Rectangle Rectangle { get; set; }

        public WindowInfo(IntPtr handle, string title, Rectangle rectangle)
        {
            Handle = handle;
            Title = title;
            Rectangle = rectangle;
        }
    }
}
