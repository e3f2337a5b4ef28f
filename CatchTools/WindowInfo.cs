using System.Drawing;

namespace CatchTools
{
    /// <summary>
    /// One top-level window listed for the capture overlay's auto-select: its bounds in overlay
    /// coordinates.
    /// </summary>
    public class WindowInfo
    {
        public Rectangle Rectangle { get; }

        public WindowInfo(Rectangle rectangle)
        {
            Rectangle = rectangle;
        }
    }
}
