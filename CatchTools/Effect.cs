/*
 * Applies bitmap effects in place through an UnsafeBitmap lock: a box-blur pair used as a blur, a
 * highlight tint, and block pixelation. GausBlur runs the horizontal and then the vertical
 * moving-average pass twice. Each pass writes one row or column into a scratch array before
 * storing it back, so reads always see the previous pass's pixels.
 */
using System.Windows.Forms;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace CatchTools
{
	public static class Effect
	{
		/// <summary>
		/// It processes horizontal blur of one-pixel width
		/// </summary>
		private static void BoxBlurHorizontal(UnsafeBitmap unsafeBitmap, int range)
		{
			int width = unsafeBitmap.Width;
			int height = unsafeBitmap.Height;
			// The window covers range pixels centred on x, with halfRange on each side, and the
			// loop starts at -halfRange to pre-fill it. With range 5, x=0 averages pixels 0..2
			// (hits 3), x=2 averages 0..4 (hits 5), and x=3 drops pixel 0 and adds pixel 5.
			int halfRange = range / 2;
			ColorBgra[] newColors = new ColorBgra[width];
			for (int y = 0; y < height; y++)
			{
				int hits = 0;
				int r = 0;
				int g = 0;
				int b = 0;
				int a = 0;
				for (int x = -halfRange; x < width; x++)
				{
					int oldPixel = x - halfRange - 1;
					if (oldPixel >= 0)
					{
						ColorBgra color = unsafeBitmap.GetPixel(oldPixel, y);
						if (color.Bgra != 0)
						{
							r -= color.Red;
							g -= color.Green;
							b -= color.Blue;
							a -= color.Alpha;
						}
						// hits counts every pixel in the window, all-zero ones included, so
						// outputs near the edges divide by fewer pixels instead of treating the
						// outside as black.
						hits--;
					}
					//add pixel on the far right to the moving average
					int newPixel = x + halfRange;
					if (newPixel < width)
					{
						ColorBgra color = unsafeBitmap.GetPixel(newPixel, y);
						if (color.Bgra != 0)
						{
							r += color.Red;
							g += color.Green;
							b += color.Blue;
							a += color.Alpha;
						}
						hits++;
					}
					if (x >= 0)
					{
						newColors[x] = new ColorBgra((byte)(b / hits), (byte)(g / hits), (byte)(r / hits), (byte)(a / hits));
					}
				}
				for (int x = 0; x < width; x++)
				{
					unsafeBitmap.SetPixel(x, y, newColors[x]);
				}
			}
		}
		/// <summary>
		/// Same as BoxBlurHorizontal but for vertical dimension.
		/// </summary>
		private static void BoxBlurVertical(UnsafeBitmap unsafeBitmap, int range)
		{
			int width = unsafeBitmap.Width;
			int height = unsafeBitmap.Height;
			int halfRange = range / 2;
			ColorBgra[] newColors = new ColorBgra[height];
			for (int x = 0; x < width; x++)
			{
				int hits = 0;
				int r = 0;
				int g = 0;
				int b = 0;
				int a = 0;
				for (int y = -halfRange; y < height; y++)
				{
					// This is the same sliding sum as the horizontal pass, indexed by row within
					// one column.
					int oldPixel = y - halfRange - 1;
					if (oldPixel >= 0)
					{
						ColorBgra color = unsafeBitmap.GetPixel(x, oldPixel);
						if (color.Bgra != 0)
						{
							r -= color.Red;
							g -= color.Green;
							b -= color.Blue;
							a -= color.Alpha;
						}
						hits--;
					}
					//add pixel at the bottom to the moving average
					int newPixel = y + halfRange;
					if (newPixel < height)
					{
						ColorBgra color = unsafeBitmap.GetPixel(x, newPixel);
						if (color.Bgra != 0)
						{
							r += color.Red;
							g += color.Green;
							b += color.Blue;
							a += color.Alpha;
						}
						hits++;
					}
					if (y >= 0)
					{
						newColors[y] = new ColorBgra((byte)(b / hits), (byte)(g / hits), (byte)(r / hits), (byte)(a / hits));
					}
				}
				for (int y = 0; y < height; y++)
				{
					unsafeBitmap.SetPixel(x, y, newColors[y]);
				}
			}
		}
		/// <summary>
		/// 当前没有实现边缘模糊功能
		/// </summary>
		public static void GausBlur(this Bitmap bmp, int range = 15)
		{
			if (range > 1)
			{
				// An even range is raised by one, so 4 becomes 5, which keeps the window symmetric
				// around each pixel. A range of 1 or less does nothing.
				if (ExtensionMethods.IsEvenNumber(range))
				{
					range++;
				}
				using (var bitmapData = new UnsafeBitmap(bmp, true, ImageLockMode.ReadWrite))
				{
					BoxBlurHorizontal(bitmapData, range);
					BoxBlurVertical(bitmapData, range);
					BoxBlurHorizontal(bitmapData, range);
					BoxBlurVertical(bitmapData, range);
				}
			}
		}

		public static void HighlightImage(this Bitmap bmp, Color highlightColor)
		{
			Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
			using (var bitmapData = new UnsafeBitmap(bmp, true, ImageLockMode.ReadWrite))
			{
				for (int y = rect.Y; y < rect.Height; y++)
				{
					for (int x = rect.X; x < rect.Width; x++)
					{
						ColorBgra color = bitmapData.GetPixel(x, y);
						// Each channel is capped at the highlight colour's channel and alpha is
						// forced to 80. With highlight (255,255,0), a pixel (200,50,30) becomes
						// (200,50,0) at alpha 80.
						color.Red = Math.Min(color.Red, highlightColor.R);
						color.Green = Math.Min(color.Green, highlightColor.G);
						color.Blue = Math.Min(color.Blue, highlightColor.B);
						color.Alpha = 80;
						bitmapData.SetPixel(x, y, color);
					}
				}
			}
		}

		public static void Pixelate(this Bitmap bmp, int pixelSize = 15)
		{
			if (pixelSize > 1)
			{
				using (var bitmapData = new UnsafeBitmap(bmp, true, ImageLockMode.ReadWrite))
				{
					for (int y = 0; y < bitmapData.Height; y += pixelSize)
					{
						for (int x = 0; x < bitmapData.Width; x += pixelSize)
						{
							// Tiles on the right and bottom edges are clipped, so hits is their
							// real pixel count. A 20x20 bitmap with size 15 has tiles of 15x15,
							// 5x15, 15x5 and 5x5, and the last one averages 25 pixels.
							int xEnd = Math.Min(x + pixelSize, bitmapData.Width);
							int yEnd = Math.Min(y + pixelSize, bitmapData.Height);
							int hits = (xEnd - x) * (yEnd - y);
							int r = 0, g = 0, b = 0, a = 0;
							for (int yy = y; yy < yEnd; yy++)
							{
								for (int xx = x; xx < xEnd; xx++)
								{
									ColorBgra color = bitmapData.GetPixel(xx, yy);
									r += color.Red;
									g += color.Green;
									b += color.Blue;
									a += color.Alpha;
								}
							}
							// Every channel, alpha included, becomes the tile's mean, and the
							// whole tile is then filled with that colour.
							ColorBgra newColor = new ColorBgra(
								(byte)(b / hits),
								(byte)(g / hits),
								(byte)(r / hits),
								(byte)(a / hits));
							for (int yy = y; yy < yEnd; yy++)
							{
								for (int xx = x; xx < xEnd; xx++)
								{
									bitmapData.SetPixel(xx, yy, newColor);
								}
							}
						}
					}
				}
			}
		}
	}
}
