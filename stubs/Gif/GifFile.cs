// Stand-in for VelnoVel.ImageUtil.Gif.Encoder.GifFile (not in the repository): an animated GIF
// writer over a stream, fed with WPF bitmaps. The encoding is done by SixLabors.ImageSharp through
// GifStreamWriter. Each frame gets its own colour table and stays in place (disposal 1).
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace VelnoVel.ImageUtil.Gif.Encoder
{
    public class GifFile : IDisposable
    {
        private readonly GifStreamWriter writer;

        /// <summary>repeat: number of loops, 0 = for ever, -1 = play once.</summary>
        public GifFile(Stream stream, int repeat)
        {
            writer = new GifStreamWriter(stream, false) { Repeat = repeat };
        }

        /// <summary>One colour table for all frames; the caller asks for one per frame, which is what is written.</summary>
        public bool UseGlobalColorTable { get; set; }

        /// <summary>Pixels of this colour are written as transparent.</summary>
        public System.Windows.Media.Color TransparentColor { get; set; }

        public int MaximumNumberColor { get; set; } = 256;

        /// <summary>
        /// Adds a frame shown for delay milliseconds at rect's position. A source larger than rect is
        /// cut to rect; a source of rect's size is the frame itself.
        /// </summary>
        public void WriteFile(BitmapSource source, Int32Rect rect, int delay)
        {
            Int32Rect area = source.PixelWidth == rect.Width && source.PixelHeight == rect.Height
                ? new Int32Rect(0, 0, rect.Width, rect.Height) : rect;
            FormatConvertedBitmap bgra = new FormatConvertedBitmap(source, PixelFormats.Bgra32, null, 0);
            byte[] pixels = new byte[area.Width * area.Height * 4];
            bgra.CopyPixels(area, pixels, area.Width * 4, 0);
            System.Drawing.Color key = System.Drawing.Color.FromArgb(TransparentColor.R, TransparentColor.G, TransparentColor.B);
            writer.WriteFrame(pixels, area.Width, area.Height, rect.X, rect.Y, delay, 1, key, MaximumNumberColor);
        }

        /// <summary>Finishes the GIF; the stream stays open for its owner.</summary>
        public void Dispose()
        {
            writer.Dispose();
        }
    }
}
