/*
 * Unsafe LockBits helpers over 24bpp pixel data. InvertColors writes a new bitmap in which each
 * channel becomes 255 minus its value. GetDominantColors rounds each channel to multiples of
 * threshold, counts the pixels of each rounded color and returns the most frequent ones. Both walk
 * memory row by row, with Stride covering row padding, and ColorFromInt unpacks the packed keys
 * that GetDominantColors returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Net.Sockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;


namespace VelnoVel
{
    /// <summary>
    /// 位图工具集合
    /// </summary>
    internal static class ImageTools
    {
        #region 反色处理
        /// <summary>
        /// 图像反白处理
        /// </summary>
        /// <param name="bit"></param>
        /// <returns></returns>
        public static unsafe Bitmap InvertColors(Bitmap bit)
        {
            int width = bit.Width;
            int num = bit.Height;
            Bitmap result = new Bitmap(bit.Width, bit.Height, PixelFormat.Format24bppRgb);
            // Locking as Format24bppRgb converts other source formats, so 32bpp input loses its
            // alpha; the source is only read, and the caller owns the returned bitmap.
            BitmapData bitmapData = bit.LockBits(new Rectangle(0, 0, width, num), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            byte* ptr = (byte*)(void*)bitmapData.Scan0;
            int stride = bitmapData.Stride;
            BitmapData bitmapData2 = result.LockBits(new Rectangle(0, 0, width, num), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            byte* ptr2 = (byte*)(void*)bitmapData2.Scan0;
            for (int i = 0; i < num; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    byte* ptr3 = ptr;
                    int num2 = (int)ptr3[2];
                    int num3 = (int)ptr3[1];
                    int num4 = (int)(*ptr3);
                    ptr2[2] = (byte)(255 - num2);
                    ptr2[1] = (byte)(255 - num3);
                    *ptr2 = (byte)(255 - num4);
                    ptr += 3;
                    ptr2 += 3;
                }
                // Skips the padding at the end of each row: a width of 5 uses 15 bytes, so a
                // stride of 16 leaves 1. The output has the same width and format, so the source
                // stride fits it too.
                ptr += stride - width * 3;
                ptr2 += stride - width * 3;
            }
            bit.UnlockBits(bitmapData);
            result.UnlockBits(bitmapData2);
            return result;
        }
        #endregion

        #region 颜色常用颜色
        /// <summary>
        /// Int颜色转换颜色
        /// </summary>
        /// <param name="pg"></param>
        /// <returns></returns>
        public static Color ColorFromInt(int pg)
        {
            // The low byte becomes R, the next G and the third B, with alpha fixed at 255:
            // 0xFF8000 gives R 0, G 128, B 255.
            int num = pg & 255;
            int num2 = (pg & 65280) / 256;
            int num3 = (pg & 16711680) / 65536;
            return Color.FromArgb(255, num, num2, num3);
        }

        /// <summary>
        /// Ordering by Count alone lets Array.Sort rank colors by frequency.
        /// </summary>
        public struct ColorCount : IComparable<ColorCount>
        {
            internal int ColorValue;
            internal int Count;
            public ColorCount(int colorValue, int count)
            {
                ColorValue = colorValue;
                Count = count;
            }

            public int CompareTo(ColorCount other)
            {
                return Count.CompareTo(other.Count);
            }

        }

        /// <summary>
        /// 取常用颜色
        /// </summary>
        /// <param name="pg"></param>
        /// <param name="count"></param>
        /// <param name="threshold"></param>
        /// <returns></returns>
        public static unsafe List<ColorCount> GetDominantColors(Bitmap pg, int count, int threshold)
        {
            int width = pg.Width;
            int height = pg.Height;
            List<ColorCount> list = new List<ColorCount>();
            int num = 0;
            // threshold must be non-zero, or the table loop divides by zero. This counting array
            // holds one int per possible 24-bit key, about 64 MB per call.
            int[] array3 = new int[16777216];
            BitmapData bitmapData = pg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            int stride = bitmapData.Stride;
            byte* ptr = (byte*)(void*)bitmapData.Scan0;
            int[] Num;
            Num = new int[width * height];
            int[] array5 = new int[256];
            int num2;
            // With threshold 16 the offset is 7, so 8 maps to 0, 9 to 16, and 250 to 256, which is
            // clamped to 255. With threshold 1 every value maps to itself.
            if (threshold > 2)
            {
                num2 = threshold / 2 - 1;
            }
            else
            {
                num2 = 0;
            }
            for (int k = 0; k < 256; k++)
            {
                array5[k] = (k + num2) / threshold * threshold;
                if (array5[k] > 255)
                {
                    array5[k] = 255;
                }
            }
            int l2;
            for (l2 = 0; l2 < height; l2++)
            {
                byte* ptr2 = ptr + stride * l2;
                for (int num3 = 0; num3 < width; num3++)
                {
                    // Memory order in 24bpp is blue, green, red, so the key holds blue in the high
                    // byte and red in the low byte, the layout that ColorFromInt reads.
                    int num4 = (array5[(int)(*ptr2)] << 16) + (array5[(int)ptr2[1]] << 8) + array5[(int)ptr2[2]];
                    // A key is recorded in Num on its first pixel only, so array6 holds each
                    // distinct color once.
                    if (array3[num4] == 0)
                    {
                        Num[num] = num4;
                        num++;
                    }
                    array3[num4]++;
                    ptr2 += 3;
                }
            }
            ColorCount[] array6 = new ColorCount[num];
            for (l2 = 0; l2 < num; l2++)
            {
                array6[l2].Count = array3[Num[l2]];
                array6[l2].ColorValue = Num[l2];
            }
            Array.Sort(array6);
            Array.Reverse(array6);
            // At most count entries come back, and fewer when the image has fewer distinct colors;
            // equal counts can come in any order, since Array.Sort is not stable.
            for (l2 = 0; l2 < count && l2 < num; l2++)
            {
                list.Add(new ColorCount(array6[l2].ColorValue, array6[l2].Count));
            }
            pg.UnlockBits(bitmapData);
            GC.Collect();
            return list;
        }
        #endregion
    }
}
