/*
 * Decodes cursor data (a 6-byte header, 16-byte directory entries, then per image a 40-byte bitmap
 * info header, pixels and a 1-bit transparency mask) into 32-bit ARGB bitmaps, and encodes a list
 * of images back into that layout. Loading walks the directory, reads each image's bit depth and
 * passes the pixel data to a loader for 1, 4, 8, 24 or 32 bits. Each loader writes the bottom-up
 * file rows into a locked bitmap buffer, and the mask-using ones turn set mask bits into alpha 0.
 * Saving writes the header and every directory entry first, then the image blobs, each entry's
 * offset being the previous offset plus the previous blob length. A private CurHead object carries
 * width, height, length and offset between steps, and all images live in one list exposed through
 * CurImage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using System.IO;

namespace CatchTools
{
    /// <summary>
    /// Holds the image list that loading fills and saving reads; an instance made with the
    /// parameterless constructor starts empty and is filled through CurImage.
    /// </summary>
    public class ImageCur
    {

        public ImageCur(string p_FileFullName)
        {
            // Reads the whole file into memory and parses it exactly like the byte-array
            // constructor; errors from File.ReadAllBytes propagate.
            byte[] by = System.IO.File.ReadAllBytes(p_FileFullName);
            ImageCurBytes(by);
        }

        public ImageCur(byte[] p_FileBytes)
        {
            ImageCurBytes(p_FileBytes);
        }

        /// <summary>
        /// Parses the header, then for each directory entry reads that image's own info header at
        /// its offset: width at +4, height at +8 halved because that field counts colour rows and
        /// mask rows together, and bit count at +14. Pixel data starts 40 bytes past the offset.
        /// Example: an info-header height of 64 gives a 32-row image. Width and height are
        /// truncated to a byte when stored in CurHead.
        /// </summary>
        private void ImageCurBytes(byte[] p_Bytes)
        {
            m_CurHead = new CurHead(p_Bytes);
            // The count comes from the header; a count of zero leaves the list empty.
            for (int i = 0; i != m_CurHead.ImageCount; i++)
            {
                m_CurHead.ImageWidth = (byte)BitConverter.ToInt16(p_Bytes, (int)(m_CurHead.ImageRVA) + 4);
                m_CurHead.ImageHeight = (byte)(BitConverter.ToInt16(p_Bytes, (int)(m_CurHead.ImageRVA) + 8) / 2);
                short ImagePiex = BitConverter.ToInt16(p_Bytes, (int)(m_CurHead.ImageRVA) + 14);
                // LoadImgae takes width and height from m_CurHead, so both must be set above
                // before this call; it leaves the decoded bitmap in m_CurImage.
                LoadImgae(ImagePiex, p_Bytes, (int)(m_CurHead.ImageRVA + 40));
                m_CurList.Add(m_CurImage);
                // Reads the offset field of the next directory entry: entries start at byte 6, are
                // 16 bytes long and hold the offset 12 bytes in, so entry i+1's offset is at 6 +
                // (i+1)*16 + 12 = (i+1)*16 + 18; for i = 0 that is byte 34. On the last pass the
                // value read is not used, since the loop ends.
                byte[] by = new byte[4];
                by[3] = p_Bytes[((i + 1) * 16) + 18 + 3];
                by[2] = p_Bytes[((i + 1) * 16) + 18 + 2];
                by[1] = p_Bytes[((i + 1) * 16) + 18 + 1];
                by[0] = p_Bytes[((i + 1) * 16) + 18 + 0];
                // Becomes the offset of the image decoded on the next pass.
                m_CurHead.ImageRVA = BitConverter.ToUInt32(by, 0);
            }
        }

        /// <summary>
        /// Leaves the list empty; images are supplied through CurImage before saving.
        /// </summary>
        public ImageCur() { }

        #region 32ARGB颜色
        /// <summary>
        /// Copies 4 bytes per pixel as stored (blue, green, red, alpha) straight into the bitmap,
        /// so alpha comes from the pixel data itself and no mask is read.
        /// </summary>
        private void Load32(byte[] p_FileBytes, byte[] p_NewData, int p_ReadIndex, int p_Width, int p_Height, int p_MashIndex, BitmapData p_NewBitmapData)
        {
            int CountPiex = 0;
            // y runs from the last row to 0 because rows are stored bottom-up in the file; the
            // first row read fills the last bitmap row.
            for (int y = p_NewBitmapData.Height - 1; y != -1; y--)
            {
                // Each bitmap row starts at y * Stride in the buffer, independent of how the file
                // packs its rows.
                CountPiex = y * p_NewBitmapData.Stride;
                for (int x = 0; x != p_NewBitmapData.Width; x++)
                {
                    p_NewData[CountPiex + x * 4 + 0] = p_FileBytes[p_ReadIndex + 0];
                    p_NewData[CountPiex + x * 4 + 1] = p_FileBytes[p_ReadIndex + 1];
                    p_NewData[CountPiex + x * 4 + 2] = p_FileBytes[p_ReadIndex + 2];
                    p_NewData[CountPiex + x * 4 + 3] = p_FileBytes[p_ReadIndex + 3];
                    // The source index advances continuously, with no per-row padding skipped.
                    p_ReadIndex += 4;
                }
            }
        }
        #endregion

        #region 24ARGB颜色
        /// <summary>
        /// Reads 3 bytes per pixel (blue, green, red) with no per-row padding, then sets alpha from
        /// the AND mask that follows the colour data at p_MashIndex: a set bit makes the pixel
        /// fully transparent, a clear bit fully opaque, so partial alpha cannot occur at this
        /// depth.
        /// </summary>
        private void Load24(byte[] p_FileBytes, byte[] p_NewData, int p_ReadIndex, int p_Width, int p_Height, int p_MashIndex, BitmapData p_NewBitmapData)
        {
            int CountPiex = 0;

            #region 计算掩码
            //head.Width / 8 ，取整，
            //如果不能整除，再加上1字节
            //要看是不是4的倍数·
            int MashWidth = p_Width / 8;
            if (p_Width % 8 != 0)
                MashWidth += 1;

            // Example: width 20 gives 20 / 8 = 2, the remainder adds 1 to make 3, and padding
            // makes 4 bytes; width 48 gives 6, padded to 8.
            if (MashWidth % 4 != 0)
                MashWidth += 4 - MashWidth % 4;

            //24位以下有掩码
            byte[] byMash = new byte[MashWidth * (p_Height)];
            // Copies Height whole mask rows; the data must hold that many bytes past p_MashIndex
            // or Array.Copy throws.
            Array.Copy(p_FileBytes, p_MashIndex, byMash, 0, byMash.Length);

            // BitArray numbers bits from the least significant bit of each byte, while the mask
            // keeps the leftmost pixel in the most significant bit; reversing every byte makes
            // BitArray index k address pixel k of the mask stream. Example: mask byte 0x80 (only
            // the first pixel masked) becomes 0x01, so index 0 is set.
            for (int i = 0; i != byMash.Length; i++)
            {
                byMash[i] = ReverseByte(byMash[i]);
            }
            System.Collections.BitArray BitMash = new System.Collections.BitArray(byMash);
            #endregion

            for (int y = p_NewBitmapData.Height - 1; y != -1; y--)
            {
                // Bit offset of this row's mask: file row (Height-1-y) times the padded row width
                // in bits, which skips the padding bits. Example: width 20 has 4-byte rows, 32
                // bits, so the second file row starts at bit 32.
                p_MashIndex = (p_Height - 1 - y) * (MashWidth * 8); ;
                CountPiex = y * p_NewBitmapData.Stride;
                for (int x = 0; x != p_NewBitmapData.Width; x++)
                {
                    p_NewData[CountPiex + x * 4 + 0] = p_FileBytes[p_ReadIndex + 0];
                    p_NewData[CountPiex + x * 4 + 1] = p_FileBytes[p_ReadIndex + 1];
                    p_NewData[CountPiex + x * 4 + 2] = p_FileBytes[p_ReadIndex + 2];
                    // Starts opaque; the mask check below may clear it.
                    p_NewData[CountPiex + x * 4 + 3] = 255;
                    //掩码操作

                    if (BitMash[p_MashIndex])
                        p_NewData[CountPiex + x * 4 + 3] = 0;

                    p_ReadIndex += 3;
                    p_MashIndex += 1;
                }
            }

        }
        #endregion

        #region 8位颜色
        /// <summary>
        /// Reads a 256-entry palette of 4-byte entries, then one index byte per pixel with no
        /// per-row padding, taking the colour from the palette and alpha only from the mask. The
        /// mask offset passed in is recomputed here because it has to be measured from the end of
        /// the palette.
        /// </summary>
        private void Load8(byte[] p_FileBytes, byte[] p_NewData, int p_ReadIndex, int p_Width, int p_Height, int p_MashIndex, BitmapData p_NewBitmapData)
        {
            int CountPiex = 0;
            Hashtable _ColorHashtable = new Hashtable();
            //颜色表读取，颜色表是全的
            //256个*4字节
            for (int x = 0; x != 256; x++)
            {
                // Entries are stored blue, green, red, reserved; FromArgb receives the reserved
                // byte as alpha, but only R, G and B are used below. Keys are decimal strings of
                // the index, so lookups must also use ToString.
                _ColorHashtable.Add(x.ToString(), System.Drawing.Color.FromArgb(p_FileBytes[p_ReadIndex + 3], p_FileBytes[p_ReadIndex + 2], p_FileBytes[p_ReadIndex + 1], p_FileBytes[p_ReadIndex + 0]));
                p_ReadIndex += 4;
            }
            //颜色表结束
            p_MashIndex = p_Width * p_Height + p_ReadIndex;

            #region 计算掩码

            int MashWidth = p_Width / 8;
            if (p_Width % 8 != 0)
                MashWidth += 1;

            if (MashWidth % 4 != 0)
                MashWidth += 4 - MashWidth % 4;

            //24位以下有掩码

            byte[] byMash = new byte[MashWidth * (p_Height)];
            Array.Copy(p_FileBytes, p_MashIndex, byMash, 0, byMash.Length);

            for (int i = 0; i != byMash.Length; i++)
            {
                byMash[i] = ReverseByte(byMash[i]);
            }
            System.Collections.BitArray BitMash = new System.Collections.BitArray(byMash);
            #endregion

            for (int y = p_NewBitmapData.Height - 1; y != -1; y--)
            {
                p_MashIndex = (p_Height - 1 - y) * (MashWidth * 8); ;
                CountPiex = y * p_NewBitmapData.Stride;
                for (int x = 0; x != p_NewBitmapData.Width; x++)
                {
                    byte b = p_FileBytes[p_ReadIndex];
                    // b is a byte, so every value 0-255 has an entry in the table.
                    Color c = (Color)_ColorHashtable[b.ToString()];
                    p_NewData[CountPiex + x * 4 + 0] = c.B;
                    p_NewData[CountPiex + x * 4 + 1] = c.G;
                    p_NewData[CountPiex + x * 4 + 2] = c.R;
                    p_NewData[CountPiex + x * 4 + 3] = 255;
                    //掩码操作
                    if (BitMash[p_MashIndex])
                        p_NewData[CountPiex + x * 4 + 3] = 0;

                    p_ReadIndex++;
                    p_MashIndex++;
                }
            }
        }
        #endregion

        #region 4位颜色
        /// <summary>
        /// Reads a 16-entry palette, then packed 4-bit indexes, two pixels per byte, high nibble
        /// first. The mask begins Width*Height/2 bytes after the palette.
        /// </summary>
        private void Load4(byte[] p_FileBytes, byte[] p_NewData, int p_ReadIndex, int p_Width, int p_Height, int p_MashIndex, BitmapData p_NewBitmapData)
        {
            int CountPiex = 0;
            Hashtable _ColorHashtable = new Hashtable();
            //颜色表读取，颜色表是全的
            //16个*4字节
            for (int x = 0; x != 16; x++)
            {
                _ColorHashtable.Add(x.ToString(), System.Drawing.Color.FromArgb(p_FileBytes[p_ReadIndex + 3], p_FileBytes[p_ReadIndex + 2], p_FileBytes[p_ReadIndex + 1], p_FileBytes[p_ReadIndex + 0]));
                p_ReadIndex += 4;
            }
            //颜色表结束
            p_MashIndex = (p_Width * p_Height) / 2 + p_ReadIndex;

            #region 计算掩码

            int MashWidth = p_Width / 8;
            if (p_Width % 8 != 0)
                MashWidth += 1;

            if (MashWidth % 4 != 0)
                MashWidth += 4 - MashWidth % 4;

            //24位以下有掩码

            byte[] byMash = new byte[MashWidth * (p_Height)];
            Array.Copy(p_FileBytes, p_MashIndex, byMash, 0, byMash.Length);

            for (int i = 0; i != byMash.Length; i++)
            {
                byMash[i] = ReverseByte(byMash[i]);
            }
            System.Collections.BitArray BitMash = new System.Collections.BitArray(byMash);
            #endregion

            // Alternates between high and low nibble; it is not reset per row, so nibbles are
            // consumed as one continuous stream across row ends, and the read index moves on only
            // after a low nibble. Example: byte 0x3A gives palette index 3 for one pixel and 10
            // for the next.
            bool FourBit = true;
            for (int y = p_NewBitmapData.Height - 1; y != -1; y--)
            {
                p_MashIndex = (p_Height - 1 - y) * (MashWidth * 8); ;
                CountPiex = y * p_NewBitmapData.Stride;
                for (int x = 0; x != p_NewBitmapData.Width; x++)
                {

                    byte b = p_FileBytes[p_ReadIndex];
                    if (FourBit)
                    {
                        //高4位
                        b = (byte)((b & 240) >> 4);
                        FourBit = false;
                    }
                    else
                    {
                        //低4位
                        b = (byte)(b & 15);
                        FourBit = true;
                        p_ReadIndex++;
                    }


                    Color c = (Color)_ColorHashtable[b.ToString()];
                    p_NewData[CountPiex + x * 4 + 0] = c.B;
                    p_NewData[CountPiex + x * 4 + 1] = c.G;
                    p_NewData[CountPiex + x * 4 + 2] = c.R;
                    p_NewData[CountPiex + x * 4 + 3] = 255;
                    //掩码
                    if (BitMash[p_MashIndex])
                        p_NewData[CountPiex + x * 4 + 3] = 0;


                    p_MashIndex++;
                }
            }

        }
        #endregion

        #region 1位颜色
        /// <summary>
        /// Reads a 2-entry palette, then 1-bit pixel rows that are each padded to a multiple of 4
        /// bytes, so unlike the 4- and 8-bit loaders it restarts the read index at every row. The
        /// bit value picks the palette colour; the mask gives alpha.
        /// </summary>
        private void Load1(byte[] p_FileBytes, byte[] p_NewData, int p_ReadIndex, int p_Width, int p_Height, int p_MashIndex, BitmapData p_NewBitmapData)
        {
            int CountPiex = 0;
            Hashtable _ColorHashtable = new Hashtable();
            //颜色表读取，颜色表是全的
            //2个*4字节
            for (int x = 0; x != 2; x++)
            {
                _ColorHashtable.Add(x.ToString(), System.Drawing.Color.FromArgb(p_FileBytes[p_ReadIndex + 3], p_FileBytes[p_ReadIndex + 2], p_FileBytes[p_ReadIndex + 1], p_FileBytes[p_ReadIndex + 0]));
                p_ReadIndex += 4;
            }
            //颜色表结束
            int RowStride = ((p_Width + 31) / 32) * 4;
            // The stride was rounded up to whole 32-bit words: width 20 gives (51 / 32) * 4 = 4
            // bytes, width 33 gives 8. RowStart marks the first pixel byte after the palette.
            int RowStart = p_ReadIndex;
            p_MashIndex = RowStride * p_Height + p_ReadIndex;

            #region 计算掩码

            int MashWidth = p_Width / 8;
            if (p_Width % 8 != 0)
                MashWidth += 1;

            if (MashWidth % 4 != 0)
                MashWidth += 4 - MashWidth % 4;

            //24位以下有掩码

            byte[] byMash = new byte[MashWidth * (p_Height)];
            Array.Copy(p_FileBytes, p_MashIndex, byMash, 0, byMash.Length);

            for (int i = 0; i != byMash.Length; i++)
            {
                byMash[i] = ReverseByte(byMash[i]);
            }
            System.Collections.BitArray BitMash = new System.Collections.BitArray(byMash);
            #endregion

            // Bit position in the current byte, counted from 7 (most significant, leftmost pixel)
            // down to 0.
            int FourBit = 7;
            for (int y = p_NewBitmapData.Height - 1; y != -1; y--)
            {
                p_MashIndex = (p_Height - 1 - y) * (MashWidth * 8); ;
                // Jumps to the start of this file row, skipping the padding bytes left at the end
                // of the previous row.
                p_ReadIndex = RowStart + (p_Height - 1 - y) * RowStride;
                FourBit = 7;
                CountPiex = y * p_NewBitmapData.Stride;
                for (int x = 0; x != p_NewBitmapData.Width; x++)
                {

                    byte b = p_FileBytes[p_ReadIndex];

                    // BitArray indexes from the least significant bit, so index 7 is the top bit;
                    // after bit 0 the read index moves to the next byte and the position resets to
                    // 7. Example: byte 0xA0 yields pixels 1, 0, 1, 0, 0, 0, 0, 0.
                    System.Collections.BitArray NewBit = new System.Collections.BitArray(new byte[] { b });
                    if (NewBit[FourBit])
                    {
                        if (FourBit == 0)
                        {
                            p_ReadIndex++;
                            FourBit = 7;
                        }
                        else
                        {
                            FourBit--;
                        }
                        b = 1;
                    }
                    else
                    {
                        b = 0;
                        if (FourBit == 0)
                        {
                            p_ReadIndex++;
                            FourBit = 7;
                        }
                        else
                        {
                            FourBit--;
                        }
                    }


                    Color c = (Color)_ColorHashtable[b.ToString()];
                    p_NewData[CountPiex + x * 4 + 0] = c.B;
                    p_NewData[CountPiex + x * 4 + 1] = c.G;
                    p_NewData[CountPiex + x * 4 + 2] = c.R;
                    p_NewData[CountPiex + x * 4 + 3] = 255;
                    //掩码
                    if (BitMash[p_MashIndex])
                        p_NewData[CountPiex + x * 4 + 3] = 0;


                    p_MashIndex++;
                }
            }
        }
        #endregion

        /// <summary>
        /// 加载Ico
        /// </summary>
        /// <param name="m_Piex">颜色表</param>
        /// <param name="p_FileBytes">内存中的ICO</param>
        /// <param name="_StarIndex">图像数据起始位置</param>
        private void LoadImgae(short m_Piex, byte[] p_FileBytes, int _StarIndex)
        {
            // Width and height must already be set in m_CurHead by the caller.
            int Width = m_CurHead.ImageWidth;
            int Height = m_CurHead.ImageHeight;
            // The result is 32-bit ARGB whatever the source depth, and stays in m_CurImage for the
            // caller to collect.
            m_CurImage = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
            BitmapData NewBitmapData = m_CurImage.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            // Sized from the locked stride so the loaders can address each row at y * Stride.
            byte[] byNewData = new byte[NewBitmapData.Stride * NewBitmapData.Height];


            int ReadIndex = _StarIndex;
            int MashIndex = 0;


            // These offsets ignore any palette; the 1-, 4- and 8-bit loaders overwrite the mask
            // offset after reading their palette, while the 24-bit loader uses it as given.
            switch (m_Piex)
            {
                #region ICO
                case 1:
                    
                    MashIndex = ((Width * Height) / 8) + ReadIndex;
                    Load1(p_FileBytes, byNewData, ReadIndex, Width, Height, MashIndex, NewBitmapData);
                    break;
                case 4:
                    MashIndex = ((Width * Height) / 2) + ReadIndex;
                    Load4(p_FileBytes, byNewData, ReadIndex, Width, Height, MashIndex, NewBitmapData);
                    break;
                case 8:
                    MashIndex = (Width * Height) + ReadIndex;
                    Load8(p_FileBytes, byNewData, ReadIndex, Width, Height, MashIndex, NewBitmapData);
                    break;
                case 24:
                    MashIndex = ((Width * Height) * 3) + ReadIndex;
                    Load24(p_FileBytes, byNewData, ReadIndex, Width, Height, MashIndex, NewBitmapData);
                    break;
                case 32:
                    MashIndex = ((Width * Height) * 4) + ReadIndex;
                    Load32(p_FileBytes, byNewData, ReadIndex, Width, Height, MashIndex, NewBitmapData);
                    break;
                // Other bit counts, such as 16, stop loading with an exception.
                default:
                    throw new Exception("不支持的格式");
                    #endregion
            }

            // The whole buffer is copied into the bitmap in one call before unlocking; without it
            // the bitmap would keep its initial contents.
            Marshal.Copy(byNewData, 0, NewBitmapData.Scan0, byNewData.Length);
            m_CurImage.UnlockBits(NewBitmapData);

        }

        #region 保存ICO
        /// <summary>
        /// Holds the header fields and one directory entry's fields. Parsing fills them from fixed
        /// offsets; while saving, the same object is reused per image, so the previous image's
        /// ImageRVA and ImageLength are still present when the next entry is computed.
        /// </summary>
        private class CurHead  // 16 个字节
        {
            //  2个保留  0000
            //  2个类型  2,0
            private byte[] m_Retain = new byte[2] { 0, 0 };
            /// <summary>
            /// Type 2 marks a cursor in this format.
            /// </summary>
            private byte[] m_Type = new byte[] { 2, 0 };

            /// <summary>
            /// The ImageCount property converts these two bytes through BitConverter, which uses
            /// machine byte order.
            /// </summary>
            private byte[] m_ImageCount = new byte[2];          //图像个数

            public byte ImageHeight
            {
                get { return m_ImageHeight; }
                set { m_ImageHeight = value; }
            }

            private byte[] m_NotUser = new byte[5];              //未知数据

            public ushort ImageCount
            {
                get { return BitConverter.ToUInt16(m_ImageCount, 0); }
                set { m_ImageCount = BitConverter.GetBytes(value); }
            }
            private byte m_ImageWidth;                          //图宽
            private byte m_ImageHeight;                     //图高
            public byte ImageWidth
            {
                get { return m_ImageWidth; }
                set { m_ImageWidth = value; }
            }
            private byte m_ColorCount;                      //颜色位数
            public byte ColorCount
            {
                get { return m_ColorCount; }
                set { m_ColorCount = value; }
            }
            private byte[] m_ImageLength = new byte[4];                 //图像字节大小
            public uint ImageLength
            {
                get { return BitConverter.ToUInt32(m_ImageLength, 0); }
                set { m_ImageLength = BitConverter.GetBytes(value); }
            }
            private byte[] m_ImageRVA = new byte[4];        //图像字节位置
            public uint ImageRVA
            {
                get { return BitConverter.ToUInt32(m_ImageRVA, 0); }
                set { m_ImageRVA = BitConverter.GetBytes(value); }
            }

            public CurHead()
            { }

            /// <summary>
            /// Reads the image count at offset 4 and the fields of the first directory entry, which
            /// starts at offset 6: width at 6, height at 7, colour count at 8, byte length at 14
            /// and data offset at 18.
            /// </summary>
            public CurHead(byte[] p_Data)
            {
                ImageCount = BitConverter.ToUInt16(p_Data, 4);
                ImageHeight = p_Data[7];
                ImageWidth = p_Data[6];
                ColorCount = p_Data[8];
                ImageLength = BitConverter.ToUInt32(p_Data, 14);
                ImageRVA = BitConverter.ToUInt32(p_Data, 18);
            }

            /// <summary>
            /// Builds 22 bytes, the 6-byte header followed by a directory entry, at the same
            /// offsets the parsing constructor reads; bytes not assigned stay zero.
            /// </summary>
            public byte[] GetByte()
            {
                byte[] by = new byte[22];
                by[0] = m_Retain[0];
                by[1] = m_Retain[1];
                by[2] = m_Retain[0];
                by[3] = m_Retain[1];
                by[4] = m_ImageCount[0];
                by[5] = m_ImageCount[1];
                by[6] = m_ImageWidth;
                by[7] = m_ImageHeight;
                by[8] = m_ColorCount;
                by[14] = m_ImageLength[0];
                by[15] = m_ImageLength[1];
                by[16] = m_ImageLength[2];
                by[17] = m_ImageLength[3];
                by[18] = m_ImageRVA[0];
                by[19] = m_ImageRVA[1];
                by[20] = m_ImageRVA[2];
                by[21] = m_ImageRVA[3];
                return by;
            }

            /// <summary>
            /// Builds one 16-byte directory entry: width, height and colour count in bytes 0-2,
            /// byte length in 8-11, data offset in 12-15. Bytes 3-7 stay zero.
            /// </summary>
            public byte[] GetImageByte()
            {
                byte[] by = new byte[16];
                by[0] = m_ImageWidth;
                by[1] = m_ImageHeight;
                by[2] = m_ColorCount;
                by[8] = m_ImageLength[0];
                by[9] = m_ImageLength[1];
                by[10] = m_ImageLength[2];
                by[11] = m_ImageLength[3];
                by[12] = m_ImageRVA[0];
                by[13] = m_ImageRVA[1];
                by[14] = m_ImageRVA[2];
                by[15] = m_ImageRVA[3];
                return by;
            }
        }

        /// <summary>
        /// Writes a complete cursor file: 6-byte header, one 16-byte entry per image, then each
        /// image blob in the same order. An empty list returns before any file is created. Argb24
        /// picks the 24-bit or 32-bit encoding for every image.
        /// </summary>
        public void SaveImage(string p_FileName, bool Argb24)
        {
            if (m_CurList.Count == 0)
                return;
            FileStream NewStream = new FileStream(p_FileName, FileMode.Create, FileAccess.Write);
            m_CurHead = new CurHead();
            // Reserved 0 and type 2, written directly rather than through CurHead.
            NewStream.Write(new byte[] { 0, 0, 2, 0 }, 0, 4);
            NewStream.Write(BitConverter.GetBytes((UInt16)m_CurList.Count), 0, 2);
            List<byte[]> ListBye = new List<byte[]>();
            // The first image's data begins right after the header and the directory. Example: 2
            // images give 2*16 + 6 = 38.
            m_CurHead.ImageRVA = (uint)((m_CurList.Count * 16) + 6);
            for (int index = 0; index != m_CurList.Count; index++)
            {
                // Each entry stores width and height in one byte, so larger images are rejected;
                // the stream is closed first, leaving the partly written file.
                if (m_CurList[index].Width > 255 || m_CurList[index].Height > 255)
                {
                    NewStream.Close();
                    throw new Exception("图形文件过大！");
                }
                byte[] by = new byte[10];
                if (Argb24)
                {
                    by = GetImageBytes24(index);
                }
                else
                {
                    by = GetImageBytes32(index);
                }
                m_CurHead.ImageHeight = (byte)this.CurImage[index].Height;

                m_CurHead.ImageWidth = (byte)this.CurImage[index].Width;

                // Previous offset plus previous length; the new CurHead starts with length 0, so
                // the first image keeps 38 in the two-image example, and if it is 500 bytes the
                // second gets 538.
                m_CurHead.ImageRVA = m_CurHead.ImageRVA + m_CurHead.ImageLength;
                // Set after the offset update so it serves as the previous length on the next
                // pass.
                m_CurHead.ImageLength = (uint)by.Length;
                ListBye.Add(by);
                NewStream.Write(m_CurHead.GetImageByte(), 0, 16);
            }
            // Blobs follow only after every entry is written, matching the offsets computed above.
            for (int index = 0; index != ListBye.Count; index++)
            {
                // Bytes 8-11 of each blob are the info header's height field; both encodings get
                // twice the image height there because that field counts colour rows plus mask
                // rows. Example: a 32-row image gets 64.
                byte[] by = BitConverter.GetBytes((uint)(m_CurList[index].Height * 2));
                ListBye[index][8] = by[0];
                ListBye[index][9] = by[1];
                ListBye[index][10] = by[2];
                ListBye[index][11] = by[3];
                NewStream.Write(ListBye[index], 0, ListBye[index].Length);
            };
            NewStream.Close();
        }

        /// <summary>
        /// 保存为Cur格式字节
        /// </summary>
        /// <param name="Argb24"></param>
        /// <returns></returns>
        public byte[] SaveImage2(bool Argb24 = true)
        {
            // Same layout and steps as the file overload, built in memory; an empty list returns
            // null.
            if (m_CurList.Count == 0)
                return null;
            Stream NewStream = new MemoryStream();
            m_CurHead = new CurHead();
            NewStream.Write(new byte[] { 0, 0, 2, 0 }, 0, 4);
            NewStream.Write(BitConverter.GetBytes((UInt16)m_CurList.Count), 0, 2);
            List<byte[]> ListBye = new List<byte[]>();
            m_CurHead.ImageRVA = (uint)((m_CurList.Count * 16) + 6);
            for (int index = 0; index != m_CurList.Count; index++)
            {
                if (m_CurList[index].Width > 255 || m_CurList[index].Height > 255)
                {
                    NewStream.Close();
                    throw new Exception("图形文件过大！");
                }
                byte[] by = new byte[10];
                if (Argb24)
                {
                    by = GetImageBytes24(index);
                }
                else
                {
                    by = GetImageBytes32(index);
                }
                m_CurHead.ImageHeight = (byte)this.CurImage[index].Height;

                m_CurHead.ImageWidth = (byte)this.CurImage[index].Width;

                m_CurHead.ImageRVA = m_CurHead.ImageRVA + m_CurHead.ImageLength;
                m_CurHead.ImageLength = (uint)by.Length;
                ListBye.Add(by);
                NewStream.Write(m_CurHead.GetImageByte(), 0, 16);
            }
            for (int index = 0; index != ListBye.Count; index++)
            {
                byte[] by = BitConverter.GetBytes((uint)(m_CurList[index].Height * 2));
                ListBye[index][8] = by[0];
                ListBye[index][9] = by[1];
                ListBye[index][10] = by[2];
                ListBye[index][11] = by[3];
                NewStream.Write(ListBye[index], 0, ListBye[index].Length);
            };
            // Rewound so StreamToBytes reads from the first byte.
            NewStream.Seek(0, SeekOrigin.Begin);
            return StreamToBytes(NewStream);
        }
        /// <summary>
        /// Reads Length bytes from the current position with a single Read call and rewinds to 0;
        /// callers position the stream at 0 first to get every byte. A MemoryStream returns all
        /// remaining bytes in one Read.
        /// </summary>
        public byte[] StreamToBytes(Stream stream)
        {
            byte[] by = new byte[stream.Length];
            stream.Read(by, 0, by.Length);
            stream.Seek(0, SeekOrigin.Begin);
            return by;
        }
        /// <summary>
        /// 保存为图片MemoryStream
        /// </summary>
        /// <param name="Argb24"></param>
        /// <returns></returns>
        public MemoryStream SaveImage(bool Argb24)
        {
            // Unlike the other two overloads, an empty list throws here.
            if (m_CurList.Count == 0)
                throw new Exception("无图形可保存");
            MemoryStream NewStream = new System.IO.MemoryStream();
            m_CurHead = new CurHead();
            NewStream.Write(new byte[] { 0, 0, 2, 0 }, 0, 4);
            NewStream.Write(BitConverter.GetBytes((UInt16)m_CurList.Count), 0, 2);
            List<byte[]> ListBye = new List<byte[]>();
            m_CurHead.ImageRVA = (uint)((m_CurList.Count * 16) + 6);
            for (int index = 0; index != m_CurList.Count; index++)
            {
                if (m_CurList[index].Width > 255 || m_CurList[index].Height > 255)
                {
                    NewStream.Close();
                    throw new Exception("图形文件过大！");
                }
                byte[] by = new byte[10];
                if (Argb24)
                {
                    by = GetImageBytes24(index);
                }
                else
                {
                    by = GetImageBytes32(index);
                }
                m_CurHead.ImageHeight = (byte)this.CurImage[index].Height;

                m_CurHead.ImageWidth = (byte)this.CurImage[index].Width;

                m_CurHead.ImageRVA = m_CurHead.ImageRVA + m_CurHead.ImageLength;
                m_CurHead.ImageLength = (uint)by.Length;
                ListBye.Add(by);
                NewStream.Write(m_CurHead.GetImageByte(), 0, 16);
            }
            for (int index = 0; index != ListBye.Count; index++)
            {
                byte[] by = BitConverter.GetBytes((uint)(m_CurList[index].Height * 2));
                ListBye[index][8] = by[0];
                ListBye[index][9] = by[1];
                ListBye[index][10] = by[2];
                ListBye[index][11] = by[3];
                NewStream.Write(ListBye[index], 0, ListBye[index].Length);
            };

            // Returned at position 0; the caller owns and disposes it.
            NewStream.Seek(0, SeekOrigin.Begin);
            return NewStream;

        }

        /// <summary>
        /// Exposes the live list, not a copy: loading appends to it and saving reads it, so changes
        /// made through the getter affect the next save. The setter replaces the list wholesale.
        /// </summary>
        public IList<Image> CurImage
        {
            get { return m_CurList; }
            set { m_CurList = value; }
        }


        /// <summary>
        /// Encodes one image as a 40-byte info header, 24-bit colour rows and a 1-bit mask, the
        /// layout Load24 reads: colour rows are Width*3 bytes with no padding, mask rows are padded
        /// to 4 bytes, and both are stored bottom row first.
        /// </summary>
        private byte[] GetImageBytes24(int p_ImageIndex)
        {
            int Width = m_CurList[p_ImageIndex].Width;
            int Height = m_CurList[p_ImageIndex].Height;
            // Redrawing into 32-bit ARGB gives a fixed 4-byte pixel layout whatever the source
            // format.
            Bitmap newImage = new Bitmap(Width,Height, PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(newImage);
            g.DrawImage(m_CurList[p_ImageIndex], 0, 0, Width, Height);
            g.Dispose();
            BitmapData NewBitmapData = newImage.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

            byte[] byNewData = new byte[Width * Height * 3];

            // A 32-bit ARGB row is Width*4 bytes, equal to the stride, so this covers the whole
            // locked area.
            byte[] byOldData = new byte[Width * Height * 4];

            Marshal.Copy(NewBitmapData.Scan0, byOldData, 0, byOldData.Length);

            newImage.UnlockBits(NewBitmapData);

            // Mask row width rounded up to 32-bit words: width 20 gives 4 bytes, width 40 gives 8.
            int MashWidth = ((newImage.Width + 31) / 32) * 4;
            byte[] byImageMash = new byte[MashWidth * (Height)];

            int index = 0;
            int bindex = 0;
            int MashBit = 0;
            int MashPoint = 0;
            int MashIndex = 0;
            // h walks bitmap rows bottom to top while MashIndex counts output rows from 0, giving
            // bottom-up order.
            for (int h = Height - 1; h != -1; h--)
            {
                MashPoint = MashIndex * MashWidth;
                bindex = (MashIndex * Width * 3);
                index = (h * NewBitmapData.Stride);
                for (int w = 0; w != Width; w++)
                {
                    byNewData[bindex + 0] = byOldData[index + 0];
                    byNewData[bindex + 1] = byOldData[index + 1];
                    byNewData[bindex + 2] = byOldData[index + 2];
                    // Only fully opaque pixels keep a clear mask bit; any alpha below 255 sets it,
                    // so the pixel loads back as transparent. The colour bytes are kept either
                    // way.
                    if (byOldData[index + 3] == 255)
                    {
                        // Bits shift in from the right, so after 8 pixels the first one sits in
                        // the most significant bit.
                        byImageMash[MashPoint] = (byte)((byImageMash[MashPoint] << 1) & 254);
                    }
                    else
                    {
                        byImageMash[MashPoint] = (byte)((byImageMash[MashPoint] << 1) | 1);
                    }
                    index += 4;
                    bindex += 3;
                    MashBit++;
                    if (MashBit % 8 == 0)
                    {
                        MashPoint++;
                        MashBit = 0;
                    }
                }
                // A partly filled last byte is shifted left so its pixels start at the top bit.
                // Example: width 20 leaves 4 bits, shifted left by 4. Unused bytes at the end of
                // each row stay zero as padding.
                if (MashBit != 0)
                {
                    byImageMash[MashPoint] = (byte)(byImageMash[MashPoint] << (8 - MashBit));
                    MashBit = 0;
                }
                MashIndex++;
            }

            MemoryStream NewMemory = new MemoryStream();
            // Saves a tiny 24-bit bitmap as BMP and skips its 14-byte file header to borrow a
            // ready 40-byte info header with bit count 24; only width and height are patched
            // below.
            Bitmap b24 = new Bitmap(10,1, PixelFormat.Format24bppRgb);
            b24.Save(NewMemory, ImageFormat.Bmp);
            NewMemory.Position = 14;
            byte[] Now40Head = new byte[40];
            NewMemory.Read(Now40Head, 0, 40);
            NewMemory.Dispose();

            MemoryStream NewBitmapArray = new MemoryStream();

            byte[] bywidth = BitConverter.GetBytes(Width);
            // Doubled to count colour and mask rows together; the save methods write this same
            // value again.
            byte[] byheight = BitConverter.GetBytes(Height * 2);
            Now40Head[4] = bywidth[0];
            Now40Head[5] = bywidth[1];
            Now40Head[6] = bywidth[2];
            Now40Head[7] = bywidth[3];
            Now40Head[8] = byheight[0];
            Now40Head[9] = byheight[1];
            Now40Head[10] = byheight[2];
            Now40Head[11] = byheight[3];
            NewBitmapArray.Write(Now40Head, 0, 40);
            NewBitmapArray.Write(byNewData, 0, byNewData.Length);
            NewBitmapArray.Write(byImageMash, 0, byImageMash.Length);
            return NewBitmapArray.ToArray();
        }
        /// <summary>
        /// Encodes one image by saving it as BMP through GDI+ and dropping the 14-byte file header,
        /// leaving the info header and pixel data as GDI+ writes them. Images not already in 32-bit
        /// ARGB are redrawn into one first, so a 32-bit ARGB bitmap is what gets saved. No separate
        /// mask is appended here; the height field is patched later by the save methods.
        /// </summary>
        private byte[] GetImageBytes32(int p_ImageIndex)
        {
            MemoryStream NewBitmapArray = new MemoryStream();
            byte[] Now24Head;
            byte[] Now16Head;
            if (m_CurList[p_ImageIndex].PixelFormat != PixelFormat.Format32bppArgb)
            {
                Bitmap newImage = new Bitmap(m_CurList[p_ImageIndex].Width, m_CurList[p_ImageIndex].Height, PixelFormat.Format32bppArgb);
                Graphics g = Graphics.FromImage(newImage);
                g.DrawImage(m_CurList[p_ImageIndex], 0, 0, m_CurList[p_ImageIndex].Width, m_CurList[p_ImageIndex].Height);
                g.Dispose();
                newImage.Save(NewBitmapArray, ImageFormat.Bmp);
            }
            else
            {
                m_CurList[p_ImageIndex].Save(NewBitmapArray, ImageFormat.Bmp);
            }
            Now24Head = NewBitmapArray.ToArray();
            Now16Head = new byte[NewBitmapArray.Length - 14];
            NewBitmapArray.Position = 14;
            NewBitmapArray.Read(Now16Head, 0, Now16Head.Length);



            return Now16Head;
        }

        #endregion



        /// <summary>
        /// Mirrors the bit order, bit 0 to bit 7, bit 1 to bit 6 and so on. Example: 0x01 becomes
        /// 0x80 and 0xC0 becomes 0x03. The loaders use it so BitArray indexes mask bits in pixel
        /// order.
        /// </summary>
        public static byte ReverseByte(byte p_Byte)
        {
            byte NewByte = 0;
            NewByte = (byte)(((p_Byte & 1) << 7) | NewByte);
            NewByte = (byte)(((p_Byte >> 1 & 1) << 6) | NewByte);
            NewByte = (byte)(((p_Byte >> 2 & 1) << 5) | NewByte);
            NewByte = (byte)(((p_Byte >> 3 & 1) << 4) | NewByte);
            NewByte = (byte)(((p_Byte >> 4 & 1) << 3) | NewByte);
            NewByte = (byte)(((p_Byte >> 5 & 1) << 2) | NewByte);
            NewByte = (byte)(((p_Byte >> 6 & 1) << 1) | NewByte);
            NewByte = (byte)(((p_Byte >> 7 & 1) << 0) | NewByte);
            return NewByte;
        }

        /// <summary>
        /// Holds the parsed header while loading and per-image scratch values while saving; each
        /// save starts from a new instance so ImageLength begins at 0.
        /// </summary>
        private CurHead m_CurHead;
        /// <summary>
        /// Output slot of LoadImgae, read right after each call.
        /// </summary>
        private Bitmap m_CurImage;
        /// <summary>
        /// Starts as an empty List; loading appends decoded images in directory order.
        /// </summary>
        private IList<Image> m_CurList = new List<Image>();

    }
}
