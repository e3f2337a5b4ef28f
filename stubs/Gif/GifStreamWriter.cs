// Part of the stand-in for the GIF encoders VelnoVel.ImageUtil.Gif.LegacyEncoder.AnimatedGifEncoder
// and VelnoVel.ImageUtil.Gif.Encoder.GifFile (not in the repository). Writes an animated GIF frame
// by frame: SixLabors.ImageSharp quantises and LZW-encodes each frame as a one-frame GIF, and its
// image block is copied into the output with this frame's offset, delay, disposal and transparency.
using System;
using System.IO;
using System.Text;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Gif;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing.Processors.Quantization;

namespace VelnoVel.ImageUtil.Gif
{
    internal sealed class GifStreamWriter : IDisposable
    {
        private readonly Stream output;
        private readonly bool ownsStream;
        private bool headerWritten;
        private bool disposed;

        public GifStreamWriter(Stream output, bool ownsStream)
        {
            this.output = output;
            this.ownsStream = ownsStream;
        }

        /// <summary>Loop count written with the first frame: 0 = for ever, -1 = play once (no loop block).</summary>
        public int Repeat { get; set; }

        /// <summary>
        /// Adds one frame. bgra holds width x height pixels (4 bytes each, B G R A). Pixels of the key
        /// colour (RGB, when key is given) and pixels with alpha 0 become transparent. The frame is
        /// placed at (left, top) on the canvas, whose size is taken from the first frame.
        /// </summary>
        public void WriteFrame(byte[] bgra, int width, int height, int left, int top, int delayMs,
            int disposal, System.Drawing.Color? key, int maxColors)
        {
            for (int i = 0; i < bgra.Length; i += 4)
            {
                bool keyed = key.HasValue && bgra[i] == key.Value.B && bgra[i + 1] == key.Value.G && bgra[i + 2] == key.Value.R;
                if (keyed || bgra[i + 3] == 0)
                {
                    bgra[i] = bgra[i + 1] = bgra[i + 2] = bgra[i + 3] = 0;
                }
            }
            byte[] single;
            using (Image<Bgra32> image = SixLabors.ImageSharp.Image.LoadPixelData<Bgra32>(bgra, width, height))
            using (MemoryStream ms = new MemoryStream())
            {
                image.SaveAsGif(ms, new GifEncoder
                {
                    ColorTableMode = GifColorTableMode.Local,
                    Quantizer = new WuQuantizer(new QuantizerOptions { MaxColors = Math.Max(2, Math.Min(256, maxColors)), Dither = null })
                });
                single = ms.ToArray();
            }
            if (!headerWritten)
            {
                WriteHeader(left + width, top + height);
                headerWritten = true;
            }
            CopyImageBlock(single, left, top, delayMs, disposal);
        }

        private void WriteHeader(int width, int height)
        {
            Write(Encoding.ASCII.GetBytes("GIF89a"));
            WriteShort(width);
            WriteShort(height);
            // No global colour table (every frame has its own), 8 bits of colour resolution.
            Write(new byte[] { 0x70, 0, 0 });
            if (Repeat >= 0)
            {
                Write(new byte[] { 0x21, 0xFF, 0x0B });
                Write(Encoding.ASCII.GetBytes("NETSCAPE2.0"));
                Write(new byte[] { 3, 1 });
                WriteShort(Repeat);
                output.WriteByte(0);
            }
        }

        /// <summary>Copies the first image of a one-frame GIF, with our own control block and offset.</summary>
        private void CopyImageBlock(byte[] gif, int left, int top, int delayMs, int disposal)
        {
            int lsdFlags = gif[10];
            int globalTableSize = (lsdFlags & 0x80) != 0 ? 3 << ((lsdFlags & 7) + 1) : 0;
            int globalTable = 13;
            int pos = 13 + globalTableSize;
            int transparentIndex = -1;
            while (pos < gif.Length && gif[pos] == 0x21)
            {
                if (gif[pos + 1] == 0xF9 && (gif[pos + 3] & 1) != 0)
                {
                    transparentIndex = gif[pos + 6];
                }
                pos = SkipSubBlocks(gif, pos + 2);
            }
            if (pos >= gif.Length || gif[pos] != 0x2C)
            {
                throw new InvalidDataException("The frame encoder wrote no image.");
            }
            // Graphic control extension: disposal, transparency, delay in 1/100 s.
            int delay = (delayMs + 5) / 10;
            Write(new byte[]
            {
                0x21, 0xF9, 4,
                (byte)(((disposal & 7) << 2) | (transparentIndex >= 0 ? 1 : 0)),
                (byte)(delay & 0xFF), (byte)(delay >> 8),
                (byte)Math.Max(transparentIndex, 0), 0
            });
            byte[] descriptor = new byte[10];
            Array.Copy(gif, pos, descriptor, 0, 10);
            descriptor[1] = (byte)(left & 0xFF);
            descriptor[2] = (byte)(left >> 8);
            descriptor[3] = (byte)(top & 0xFF);
            descriptor[4] = (byte)(top >> 8);
            int flags = descriptor[9];
            pos += 10;
            if ((flags & 0x80) == 0 && globalTableSize > 0)
            {
                // The frame's colours came in a global table: give them to this frame as its own.
                descriptor[9] = (byte)(flags | 0x80 | (lsdFlags & 7));
                Write(descriptor);
                output.Write(gif, globalTable, globalTableSize);
            }
            else
            {
                Write(descriptor);
                int localTableSize = (flags & 0x80) != 0 ? 3 << ((flags & 7) + 1) : 0;
                output.Write(gif, pos, localTableSize);
                pos += localTableSize;
            }
            // LZW minimum code size, then the data sub-blocks up to and including the terminator.
            int end = SkipSubBlocks(gif, pos + 1);
            output.Write(gif, pos, end - pos);
        }

        private static int SkipSubBlocks(byte[] gif, int pos)
        {
            while (gif[pos] != 0)
            {
                pos += gif[pos] + 1;
            }
            return pos + 1;
        }

        private void Write(byte[] bytes) => output.Write(bytes, 0, bytes.Length);

        private void WriteShort(int value)
        {
            output.WriteByte((byte)(value & 0xFF));
            output.WriteByte((byte)((value >> 8) & 0xFF));
        }

        /// <summary>Writes the trailer (if any frame was written) and closes an owned stream.</summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            if (headerWritten)
            {
                output.WriteByte(0x3B);
                headerWritten = false;
            }
            output.Flush();
            if (ownsStream)
            {
                output.Dispose();
            }
        }
    }
}
