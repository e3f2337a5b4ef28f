// Stand-in for VelnoVel.ImageUtil.Gif.LegacyEncoder.AnimatedGifEncoder (not in the repository):
// an animated GIF writer used frame by frame (Start, Set*, AddFrame..., Dispose). The encoding is
// done by SixLabors.ImageSharp through GifStreamWriter.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace VelnoVel.ImageUtil.Gif.LegacyEncoder
{
    public class AnimatedGifEncoder : IDisposable
    {
        private GifStreamWriter writer;
        private Color? transparent;
        private int dispose;
        private int delay;
        private int repeat = -1;

        /// <summary>Pixels of this colour are written as transparent.</summary>
        public void SetTransparent(System.Windows.Media.Color color)
        {
            transparent = Color.FromArgb(color.R, color.G, color.B);
        }

        /// <summary>GIF disposal method of the following frames (0-3; 1 = leave the frame in place).</summary>
        public void SetDispose(int code)
        {
            dispose = code;
        }

        /// <summary>Opens the file; frames go to it as they are added.</summary>
        public void Start(string file)
        {
            writer = new GifStreamWriter(new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.None), true);
            writer.Repeat = repeat;
        }

        /// <summary>Speed/quality trade of a sampling quantiser; ImageSharp's Wu quantiser reads every pixel, so it has no use.</summary>
        public void SetQuality(int quality)
        {
        }

        /// <summary>Number of loops: 0 = for ever, -1 = play once.</summary>
        public void SetRepeat(int count)
        {
            repeat = count;
            if (writer != null)
            {
                writer.Repeat = count;
            }
        }

        /// <summary>Display time of the following frames, in milliseconds.</summary>
        public void SetDelay(int ms)
        {
            delay = ms;
        }

        /// <summary>Adds the image as the next frame, with its top-left corner at (x, y) on the canvas.</summary>
        public void AddFrame(Bitmap image, int x, int y)
        {
            int w = image.Width, h = image.Height;
            byte[] bgra = new byte[w * h * 4];
            BitmapData data = image.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                for (int row = 0; row < h; row++)
                {
                    Marshal.Copy(data.Scan0 + row * data.Stride, bgra, row * w * 4, w * 4);
                }
            }
            finally
            {
                image.UnlockBits(data);
            }
            writer.WriteFrame(bgra, w, h, x, y, delay, dispose, transparent, 256);
        }

        /// <summary>Finishes the file.</summary>
        public void Dispose()
        {
            writer?.Dispose();
            writer = null;
        }
    }
}
