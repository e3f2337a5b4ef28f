/*
 * Gives pointer access to a bitmap's pixels as ColorBgra values. The constructor records the size
 * and, when asked, locks the whole bitmap as 32bpp ARGB. GetPixel and SetPixel then index the
 * locked memory until Dispose calls UnlockBits.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace CatchTools
{
    /// <summary>
    /// One 32-bit pixel in memory order: blue, green, red, alpha. Bgra reads the four bytes as one
    /// value, so an all-zero pixel has Bgra 0.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct ColorBgra
    {
        [FieldOffset(0)] public uint Bgra;
        [FieldOffset(0)] public byte Blue;
        [FieldOffset(1)] public byte Green;
        [FieldOffset(2)] public byte Red;
        [FieldOffset(3)] public byte Alpha;

        public ColorBgra(byte b, byte g, byte r, byte a)
        {
            // Every field must be assigned before the bytes are written. Bgra shares their memory,
            // so this zero is overwritten by the four bytes.
            Bgra = 0;
            Blue = b;
            Green = g;
            Red = r;
            Alpha = a;
        }
    }

    /// <summary>
    /// Locks a bitmap as 32bpp ARGB for direct pixel access. Dispose writes the pixels back.
    /// </summary>
    public unsafe class UnsafeBitmap : IDisposable
    {
        private readonly Bitmap bitmap;
        private BitmapData bitmapData;
        private ColorBgra* pointer;

        public int Width { get; private set; }
        public int Height { get; private set; }
        private bool IsLocked;

        public UnsafeBitmap(Bitmap bitmap, bool lockBitmap = false, ImageLockMode imageLockMode = ImageLockMode.ReadWrite)
        {
            this.bitmap = bitmap;
            Width = bitmap.Width;
            Height = bitmap.Height;
            if (lockBitmap)
            {
                Lock(imageLockMode);
            }
        }

        private void Lock(ImageLockMode imageLockMode)
        {
            // IsLocked lets Lock and Unlock each take effect once, so a second Dispose does
            // nothing.
            if (!IsLocked)
            {
                IsLocked = true;
                bitmapData = bitmap.LockBits(new Rectangle(0, 0, Width, Height), imageLockMode, PixelFormat.Format32bppArgb);
                pointer = (ColorBgra*)bitmapData.Scan0.ToPointer();
            }
        }

        private void Unlock()
        {
            if (IsLocked)
            {
                bitmap.UnlockBits(bitmapData);
                bitmapData = null;
                pointer = null;
                IsLocked = false;
            }
        }

        public ColorBgra GetPixel(int x, int y)
        {
            // Rows are read back to back, Width pixels apart, since a 32bpp row is already a
            // multiple of four bytes: in a 10-pixel-wide bitmap, (3, 2) is pixel 23. This holds
            // only while locked, with x below Width and y below Height.
            return pointer[y * Width + x];
        }

        public void SetPixel(int x, int y, ColorBgra color)
        {
            pointer[y * Width + x] = color;
        }

        public void Dispose()
        {
            Unlock();
        }
    }
}
