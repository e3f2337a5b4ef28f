using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Color = System.Drawing.Color;
using MediaColor = System.Windows.Media.Color;
using PixelFormat = System.Drawing.Imaging.PixelFormat;

namespace CatchTools
{
    /// <summary>
    /// Files and frames of the GIF recorder.
    /// </summary>
    public static class ImageMethods
    {
        /// <summary>
        /// Creates the folder when it does not exist.
        /// </summary>
        public static void folderisExist(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// Deletes the files in the folder. A folder that was never made (no recording yet) is
        /// left alone.
        /// </summary>
        public static void Empty(string path)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(path))
            {
                DeleteFile(file);
            }
        }

        public static void DeleteFile(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Loads a copy of the image, so the file is not kept locked.
        /// </summary>
        public static Bitmap GetBitmap(string path)
        {
            using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(path)))
            using (Image image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// The image as a writable 32-bit BGRA WPF bitmap, loaded at once so the file is not kept
        /// locked.
        /// </summary>
        public static BitmapSource SourceFrom(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                BitmapFrame frame = BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                return new WriteableBitmap(new FormatConvertedBitmap(frame, PixelFormats.Bgra32, null, 0));
            }
        }

        public static MediaColor ToMediaColorFrom(Color color)
        {
            return MediaColor.FromArgb(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// Frame differencing for the GIF: list holds the previous and the current frame. Pixels
        /// of the current frame that equal the previous frame become the transparent key colour,
        /// the frame is cut to the box of the changed pixels, written to its Path, and Rect gives
        /// where that box sits. Both frames are read from PathBak, the untouched copies.
        /// </summary>
        public static void PaintTransparentAndCut(List<FrameInfo> list, MediaColor transparent)
        {
            FrameInfo current = list[list.Count - 1];
            using (Bitmap previous = GetBitmap(list[0].PathBak))
            using (Bitmap frame = GetBitmap(current.PathBak))
            {
                Rectangle changed = PaintTransparent(previous, frame, Color.FromArgb(transparent.A, transparent.R, transparent.G, transparent.B));
                using (Bitmap cut = frame.Clone(changed, PixelFormat.Format32bppArgb))
                {
                    cut.SafeSave(current.Path, ImageFormat.Png);
                }
                current.Rect = new System.Windows.Int32Rect(changed.X, changed.Y, changed.Width, changed.Height);
            }
        }

        /// <summary>
        /// Paints the pixels of frame that equal previous with key and returns the box of the
        /// others. A changed pixel that happens to equal key is nudged by one step of green, so it
        /// stays visible. An unchanged frame gives one transparent pixel at (0, 0), which keeps
        /// its delay in the GIF; frames of different sizes are kept whole.
        /// </summary>
        internal static Rectangle PaintTransparent(Bitmap previous, Bitmap frame, Color key)
        {
            if (previous.Size != frame.Size)
            {
                return new Rectangle(Point.Empty, frame.Size);
            }
            ColorBgra keyColor = new ColorBgra(key.B, key.G, key.R, 255);
            int left = frame.Width, top = frame.Height, right = -1, bottom = -1;
            using (UnsafeBitmap before = new UnsafeBitmap(previous, true, ImageLockMode.ReadOnly))
            using (UnsafeBitmap after = new UnsafeBitmap(frame, true, ImageLockMode.ReadWrite))
            {
                for (int y = 0; y < after.Height; y++)
                {
                    for (int x = 0; x < after.Width; x++)
                    {
                        ColorBgra color = after.GetPixel(x, y);
                        if (color.Bgra == before.GetPixel(x, y).Bgra)
                        {
                            after.SetPixel(x, y, keyColor);
                            continue;
                        }
                        if (color.Bgra == keyColor.Bgra)
                        {
                            color.Green ^= 1;
                            after.SetPixel(x, y, color);
                        }
                        left = Math.Min(left, x);
                        top = Math.Min(top, y);
                        right = Math.Max(right, x);
                        bottom = Math.Max(bottom, y);
                    }
                }
            }
            return right < 0 ? new Rectangle(0, 0, 1, 1) : Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }
    }

    /// <summary>
    /// The pixel bytes of a WPF bitmap.
    /// </summary>
    public class PixelUtil
    {
        private readonly BitmapSource source;

        public PixelUtil(BitmapSource source)
        {
            this.source = source;
        }

        /// <summary>
        /// Bits per pixel.
        /// </summary>
        public int Depth
        {
            get { return source.Format.BitsPerPixel; }
        }

        public byte[] Pixels { get; private set; }

        /// <summary>
        /// Copies the pixels into Pixels, rows top to bottom.
        /// </summary>
        public void LockBits()
        {
            int stride = (source.PixelWidth * Depth + 7) / 8;
            Pixels = new byte[stride * source.PixelHeight];
            source.CopyPixels(Pixels, stride, 0);
        }
    }
}
