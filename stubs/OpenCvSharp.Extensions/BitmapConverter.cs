// Stand-in for OpenCvSharp.Extensions.BitmapConverter (package OpenCvSharp4.Extensions, not served
// on NuGet): ToMat(Bitmap) and ToBitmap(Mat), copying the pixels row by row.
// 8bpp indexed <-> CV_8UC1 (grey palette), 24bpp <-> CV_8UC3 (BGR), 32bpp <-> CV_8UC4 (BGRA).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using OpenCvSharp;

namespace OpenCvSharp.Extensions
{
    public static class BitmapConverter
    {
        public static Mat ToMat(Bitmap src)
        {
            MatType type;
            switch (src.PixelFormat)
            {
                case PixelFormat.Format8bppIndexed:
                    type = MatType.CV_8UC1;
                    break;
                case PixelFormat.Format24bppRgb:
                    type = MatType.CV_8UC3;
                    break;
                case PixelFormat.Format32bppArgb:
                case PixelFormat.Format32bppPArgb:
                case PixelFormat.Format32bppRgb:
                    type = MatType.CV_8UC4;
                    break;
                // Unlike OpenCvSharp, which gives a one-channel Mat for a 1 bpp bitmap and throws
                // for layouts it does not support, this stub turns every other layout, 1 bpp
                // included, into 32bpp ARGB and returns a four-channel Mat.
                default:
                    // Other layouts (1/4 bpp, 16 bpp, 48/64 bpp) are read as 32bpp ARGB.
                    using (Bitmap argb = src.Clone(new Rectangle(0, 0, src.Width, src.Height), PixelFormat.Format32bppArgb))
                    {
                        return ToMat(argb);
                    }
            }
            Mat mat = new Mat(src.Height, src.Width, type);
            // 32bpp RGB and premultiplied ARGB are read as plain ARGB (GDI+ converts while locking).
            Copy(src, mat, type == MatType.CV_8UC4 ? PixelFormat.Format32bppArgb : src.PixelFormat, toMat: true);
            return mat;
        }

        public static Bitmap ToBitmap(Mat src)
        {
            PixelFormat format;
            if (src.Type() == MatType.CV_8UC1)
            {
                format = PixelFormat.Format8bppIndexed;
            }
            else if (src.Type() == MatType.CV_8UC3)
            {
                format = PixelFormat.Format24bppRgb;
            }
            else if (src.Type() == MatType.CV_8UC4)
            {
                format = PixelFormat.Format32bppArgb;
            }
            else
            {
                throw new ArgumentException("Mat type " + src.Type() + " is not supported (8-bit, 1/3/4 channels only)");
            }
            Bitmap bitmap = new Bitmap(src.Width, src.Height, format);
            if (format == PixelFormat.Format8bppIndexed)
            {
                ColorPalette palette = bitmap.Palette;
                for (int i = 0; i < 256; i++)
                {
                    palette.Entries[i] = Color.FromArgb(i, i, i);
                }
                bitmap.Palette = palette;
            }
            Copy(bitmap, src, format, toMat: false);
            return bitmap;
        }

        private static unsafe void Copy(Bitmap bitmap, Mat mat, PixelFormat format, bool toMat)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                toMat ? ImageLockMode.ReadOnly : ImageLockMode.WriteOnly, format);
            try
            {
                long rowBytes = (long)bitmap.Width * mat.ElemSize();
                long matStep = mat.Step();
                byte* bmp = (byte*)data.Scan0;
                byte* m = (byte*)mat.Data;
                for (int y = 0; y < bitmap.Height; y++)
                {
                    byte* bmpRow = bmp + (long)y * data.Stride;
                    byte* matRow = m + y * matStep;
                    if (toMat)
                    {
                        Buffer.MemoryCopy(bmpRow, matRow, rowBytes, rowBytes);
                    }
                    else
                    {
                        Buffer.MemoryCopy(matRow, bmpRow, rowBytes, rowBytes);
                    }
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }
    }
}
