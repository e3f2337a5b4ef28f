/*
 * Holds one captured frame's file paths, display delay and size. Rect spans the full size from the
 * origin, and HasArea reports whether that rectangle has a nonzero width and height.
 */
using System.Drawing;
using System.Windows;

namespace CatchTools
{
    public class FrameInfo
    {
        public FrameInfo(string payPath, string pathBak, int delay, System.Drawing.Size size)
        {
            // A zero delay becomes 10, while negative values pass through unchanged.
            if (delay == 0)
            {
                delay = 10;
            }
            this.Delay = delay;
            this.Rect = new System.Windows.Int32Rect(0, 0, size.Width, size.Height);
            this.Size = new System.Drawing.Size(size.Width, size.Height);
            this.Path = payPath;
            this.PathBak = pathBak;
        }

        public string PathColorBak { get; set; }
        public string PathBak { get; set; }

        public bool IsUsing { get; set; } = true;

        public Int32Rect Rect { get; set; }

        public int Delay { get; set; }

        public bool HasArea { get => Rect.HasArea; }

        public string Path { get; set; }

        public System.Drawing.Size Size { get; set; }
    }
}
