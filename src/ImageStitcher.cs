/*
 * Measures how far two vertically overlapping images are shifted and joins images into one, using
 * GDI+ Bitmaps or OpenCV Mats. Shifts come either from per-row profiles (ComputeRowProfile feeds
 * FindVerticalOffset, whose votes FindLongestRunValue tallies) or from exact pixel matches
 * (FindOverlapHeight, FindBestOverlapRow). StitchBitmaps, CropBottom and JoinVertically compose
 * Bitmaps. StitchMatrices calls MatchAndStitch and then AppendRemainder for each Mat. Those two
 * pass the cut row through the static PendingCropOffset, so that order is required and concurrent
 * stitching shares the value. The other methods recolour bitmaps to gray or to a negative.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using OpenCvSharp;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

public sealed class ImageStitcher
{
    /// <summary>
    /// Written by MatchAndStitch and read by StitchMatrices and AppendRemainder. It holds the first
    /// premat row not covered by the last accepted match, and it keeps its old value when a match
    /// is rejected.
    /// </summary>
    public static int PendingCropOffset;
    public static Mat ScratchMatrix;
    public ImageStitcher() { }

    /// <summary>
    /// 图形相同
    /// </summary>
    public static bool AreImagesEqual(Bitmap source, Bitmap Target)
    {
        // Both images are PNG-encoded into one stream, the second after rewinding to the start,
        // and the Base64 of the stream contents is compared as text.
        System.IO.MemoryStream ms = new System.IO.MemoryStream();
        source.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
        bool result;
        string bmpBase64 = Convert.ToBase64String(ms.ToArray());
        ms.Position = 0;
        Target.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
        string bmpBase64a = Convert.ToBase64String(ms.ToArray());
        bool flag = bmpBase64.Equals(bmpBase64a);
        if (flag)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }
    /// <summary>
    /// Sorts the caller's array in place, then returns the value of the longest run of equal
    /// non-zero entries. Zeros never join a run, and a later run must be strictly longer to win.
    /// Returns 0 when no non-zero value repeats or when the array has fewer than two entries.
    /// Example: [5,3,0,3,5,3,0] sorts to [0,0,3,3,3,5,5]; the three 3s beat the two 5s, so the
    /// result is 3.
    /// </summary>
    public static int FindLongestRunValue(int[] ary)
    {
        int repeat = 1;
        int maxRepeat = 1;
        int num = 0;
        Array.Sort<int>(ary);
        for (int i = 0; i < ary.Length - 1; i++)
        {
            bool flag = ary[i] == ary[i + 1] && ary[i] != 0;
            if (flag)
            {
                repeat++;
            }
            else
            {
                bool flag2 = repeat > maxRepeat;
                if (flag2)
                {
                    maxRepeat = repeat;
                    repeat = 1;
                    num = ary[i];
                }
                else
                {
                    repeat = 1;
                }
            }
            // Handles the last pair, because a run that reaches the end of the array never meets
            // the else branch that closes it. At that point ary[i] equals ary[i+1].
            bool flag3 = i == ary.Length - 2 && repeat > maxRepeat;
            if (flag3)
            {
                maxRepeat = repeat;
                repeat = 1;
                num = ary[i];
            }
        }
        return num;
    }
    // 计算每一行的平均灰度（整行同色时为0）
    public static double[] ComputeRowProfile(Bitmap img)
    {
        double[] GrayValues = new double[img.Height];
        double Average = 0.0;
        bool _is_same_color = true;
        for (int y = 0; y < img.Height; y++)
        {
            for (int x = 0; x < img.Width - 1; x++)
            {
                // Only the red channel is read, which equals the gray level when R, G and B match.
                // A non-uniform row always has some positive red value, so 0 marks exactly the
                // uniform rows. With width 1 the inner loop never runs and every entry is 0.
                bool flag = img.GetPixel(x, y).R != img.GetPixel(x + 1, y).R;
                if (flag)
                {
                    _is_same_color = false;
                    break;
                }
                else
                {
                    _is_same_color = true;
                    Average = 0.0;
                }
            }
            bool flag2 = _is_same_color == false;
            if (flag2)
            {
                for (int x2 = 0; x2 < img.Width; x2++)
                {
                    Average += Convert.ToDouble(img.GetPixel(x2, y).R);
                }
            }
            GrayValues[y] = Average / img.Width;
            Average = 0.0;
        }
        return GrayValues;
    }
    /// <summary>
    /// Each non-uniform row of nowbmp, from the bottom up to row 1, votes for its distance to the
    /// prebmp row with the closest profile value; the first such row wins ties. At most 200 votes
    /// are cast, and the most common non-zero distance is returned. prebmp needs at least
    /// nowbmp.Height rows, since that many profile entries are read. Example: 150 votes of 40 and
    /// 30 votes of 12 give 40.
    /// </summary>
    public static int FindVerticalOffset(Bitmap nowbmp, Bitmap prebmp)
    {
        double[] nowGrays = ComputeRowProfile(nowbmp);
        double[] preGrays = ComputeRowProfile(prebmp);
        int offset = 0;
        int star = nowbmp.Height;
        int num = 0;
        // Unused slots stay 0, which FindLongestRunValue ignores, so fewer than 200 votes do not
        // skew the tally.
        int[] xnum = new int[200];
        for (int i = star - 1; i > 0; i--)
        {
            bool flag = nowGrays[i] != 0.0;
            if (flag)
            {
                double cmp = 9.99999999999E+11;
                double bak = nowGrays[i];
                for (int m = 0; m < star; m++)
                {
                    // Dividing by the width does not change which row wins; only the squared
                    // difference decides.
                    double cur = Math.Pow(preGrays[m] - bak, 2.0) / nowbmp.Width;
                    bool flag2 = cur < cmp;
                    if (flag2)
                    {
                        offset = Math.Abs(i - m);
                        cmp = cur;
                    }
                }
                xnum[num] = offset;
                num++;
                bool flag3 = num == 200;
                if (flag3)
                {
                    break;
                }
            }
        }
        return ImageStitcher.FindLongestRunValue(xnum);
    }
    /// <summary>
    /// Searches prefind from its bottom upward for a row equal to nowfind's bottom row; a match at
    /// row sNow means a shift of lastRow - sNow. The match is accepted only if, for every column,
    /// one randomly chosen prefind row above sNow also equals the nowfind row that this shift lines
    /// up with. Both images are indexed with nowfind's size, so prefind must be at least as large.
    /// The Random is unseeded, so the rows checked differ between calls.
    /// </summary>
    public static int FindOverlapHeight(Bitmap nowfind, Bitmap prefind)
    {
        int width = nowfind.Width;
        int lastRow = nowfind.Height - 1;
        int sNow = lastRow;
        int y = lastRow;
        Random ra = new Random();
        for (int x = 0; x < width; x++)
        {
            Color nowpixel = nowfind.GetPixel(x, y);
            Color prepixel = prefind.GetPixel(x, sNow);
            bool flag = nowpixel != prepixel && sNow > 0;
            if (flag)
            {
                x = 0;
                sNow--;
                y = lastRow;
            }
            else
            {
                bool flag2 = x == width - 1 && sNow > 0;
                if (flag2)
                {
                    int i = 0;
                    while (i < width)
                    {
                        int yci = ra.Next(0, sNow);
                        // If pre row sNow sits at now row lastRow, then pre row yci sits at now
                        // row yci + (lastRow - sNow). Example: lastRow 499, sNow 399 and yci 120
                        // give now row 220.
                        y = lastRow - (sNow - yci);
                        nowpixel = nowfind.GetPixel(i, y);
                        prepixel = prefind.GetPixel(i, yci);
                        bool flag3 = nowpixel != prepixel;
                        if (flag3)
                        {
                            x = 0;
                            sNow--;
                            y = lastRow;
                            break;
                        }
                        bool flag4 = i == width - 1;
                        if (flag4)
                        {
                            // Every column passed its spot check, so the shift is the distance
                            // between the two matched rows.
                            return lastRow - sNow;
                        }
                        i++;
                    }
                    continue;
                }
            }
        }
        // Reached only after sNow has dropped to 0, because any candidate that matches with sNow
        // above 0 either returns or is rejected and moved up. This pass rescans from the bottom
        // and accepts the first prefind row above row 0 that equals nowfind's bottom row, with no
        // spot check. A result of 0 means no row matched.
        int x2 = 0;
        int y2 = lastRow;
        while (x2 < width)
        {
            Color nowpixel2 = nowfind.GetPixel(x2, y);
            Color prepixel2 = prefind.GetPixel(x2, y2);
            bool flag5 = nowpixel2 != prepixel2 && y2 > 0;
            if (flag5)
            {
                x2 = 0;
                y2--;
                y = lastRow;
            }
            else
            {
                bool flag6 = x2 == width - 1 && y2 > 0;
                if (flag6)
                {
                    return lastRow - y2;
                }
            }
            x2++;
        }
        return 0;
    }
    /// <summary>
    /// Ignores the rightmost 50 columns when the image is wider than that; the search itself is
    /// FindBestOverlapRow.
    /// </summary>
    public static int MeasureDefaultOverlap(Bitmap nowbmp, Bitmap prebmp)
    {
        int offset = FindBestOverlapRow(nowbmp, prebmp, 50);
        int result = offset;
        return result;
    }
    public static Bitmap CropBitmap(Bitmap source, Rectangle cropArea)
    {
        // Returns null instead of throwing when the source is null, or when the area is empty,
        // starts at a negative coordinate or reaches outside the image. Otherwise the caller owns
        // a new bitmap of that region in the source's pixel format.
        bool flag = source == null || cropArea.X < 0 || cropArea.Y < 0 || cropArea.Width <= 0 || cropArea.Height <= 0 || !new Rectangle(0, 0, source.Width, source.Height).Contains(cropArea);
        Bitmap result;
        if (flag)
        {
            result = null;
        }
        else
        {
            result = (Bitmap)source.Clone(cropArea, source.PixelFormat);
        }
        return result;
    }
    /// <summary>
    /// 设置Graphics的高质量
    /// </summary>
    // - 输入参数：Graphics对象
    // - 输出参数：NUll
    public static void ApplyHighQualitySettings(Graphics g)
    {
        g.CompositingQuality = CompositingQuality.HighQuality;
        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
        g.SmoothingMode = SmoothingMode.HighQuality;
    }
    /// <summary>
    /// 拼接图片
    /// </summary>
    // - 输入参数：Orientation：拼接方向；eayType：对齐方式；padding：间距；canRemoveDuplicateTopImage：是否用首张图片右下角的颜色填充背景
    // - 输出参数：Bitmap：拼接后的图片
    public static Bitmap StitchBitmaps(List<Bitmap> imageList, Orientation orientaion, ImageStitcher.StitchAlignment eayType, int padding, bool canRemoveDuplicateTopImage)
    {
        int count = imageList.Count;
        // In vertical layout the canvas width is the widest image and its height is the sum of
        // heights plus padding between neighbours; horizontal layout swaps the roles. Example:
        // 100×50, 80×60 and 120×40 stacked vertically with padding 10 give 120×170. An empty list
        // makes Max throw.
        int totalPaddingLength = padding * (count - 1);
        bool flag = orientaion == Orientation.Vertical;
        int picWidth;
        int picHeight;
        if (flag)
        {
            picWidth = (from image in imageList select image.Width).Max<int>();
            picHeight = (from image in imageList select image.Height).Sum() + totalPaddingLength;
        }
        else
        {
            picWidth = (from image in imageList select image.Width).Sum() + totalPaddingLength;
            picHeight = (from image in imageList select image.Height).Max<int>();
        }
        Bitmap bitMap = new Bitmap(picWidth, picHeight);
        Graphics g = Graphics.FromImage(bitMap);
        Bitmap result;
        try
        {
            ImageStitcher.ApplyHighQualitySettings(g);
            int tmpX = 0;
            int tmpY = 0;
            for (int i = 0; i < count; i++)
            {
                Bitmap image2 = imageList[i];
                // Runs before the first image is drawn, so the fill lies under every image, the
                // gaps and the alignment margins. Without it, unpainted areas keep the new
                // bitmap's initial pixels.
                bool flag2 = canRemoveDuplicateTopImage && i == 0;
                if (flag2)
                {
                    Color color = image2.GetPixel(image2.Width - 1, image2.Height - 1);
                    g.Clear(color);
                }
                Rectangle destRect;
                bool flag3 = orientaion == Orientation.Vertical;
                if (flag3)
                {
                    ImageStitcher.StitchAlignment eayType2 = eayType;
                    int x;
                    if (eayType2 != ImageStitcher.StitchAlignment.Center)
                    {
                        if (eayType2 != ImageStitcher.StitchAlignment.Right)
                        {
                            x = 0;
                        }
                        else
                        {
                            x = picWidth - image2.Width;
                        }
                    }
                    else
                    {
                        // Uses integer halves. Example: a canvas width of 120 and an image width
                        // of 80 give x = 60 - 40 = 20.
                        x = picWidth / 2 - image2.Width / 2;
                    }
                    destRect = new Rectangle(x, tmpY, image2.Width, image2.Height);
                    tmpY += image2.Height + padding;
                }
                else
                {
                    ImageStitcher.StitchAlignment eayType2 = eayType;
                    int y;
                    if (eayType2 != ImageStitcher.StitchAlignment.Center)
                    {
                        if (eayType2 != ImageStitcher.StitchAlignment.Right)
                        {
                            y = 0;
                        }
                        else
                        {
                            y = picHeight - image2.Height;
                        }
                    }
                    else
                    {
                        y = picHeight / 2 - image2.Height / 2;
                    }
                    destRect = new Rectangle(tmpX, y, image2.Width, image2.Height);
                    tmpX += image2.Width + padding;
                }
                g.DrawImage(image2, destRect);
            }
            // Only the Graphics is disposed; the returned canvas and the input bitmaps stay with
            // the caller.
            result = bitMap;
        }
        finally
        {
            if (g != null)
            {
                ((IDisposable)g).Dispose();
            }
        }
        return result;  
    }
    public static bool ArePixelsIdentical(Bitmap now, Bitmap pre)
    {
        // The result is whatever == between the two LockedBitmap wrappers yields. Both wrappers
        // are opened with ReadWrite mode and disposed in nested finally blocks, even if the
        // comparison throws.
        LockedBitmap imgnow = new LockedBitmap(now, false, ImageLockMode.ReadWrite);
        bool result;
        try
        {
            LockedBitmap imgpre = new LockedBitmap(pre, false, ImageLockMode.ReadWrite);
            try
            {
                result = (imgnow == imgpre);
            }
            finally
            {
                ((IDisposable)imgpre).Dispose();
            }
        }
        finally
        {
            ((IDisposable)imgnow).Dispose();
        }
        return result;
    }
    /// <summary>
    /// 图片灰度化
    /// </summary>
    public static Bitmap ConvertToGrayscale(Bitmap bmp)
    {
        // Changes bmp in place and returns the same instance. The buffer is read as Width*Height*3
        // bytes in blue, green, red order. Each pixel gets 0.299 R + 0.587 G + 0.114 B, truncated,
        // so pure red (B 0, G 0, R 255) becomes 76.
        Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
        BitmapData data = bmp.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);
        IntPtr iptr = data.Scan0;
        int bytes = bmp.Width * bmp.Height * 3;
        byte[] rgbValues = new byte[bytes];
        System.Runtime.InteropServices.Marshal.Copy(iptr, rgbValues, 0, bytes);
        double colorTemp = 0;
        for (int i = 0; i < rgbValues.Length; i += 3)
        {
            colorTemp = rgbValues[i+2] * 0.299 + rgbValues[i+1] * 0.587 + rgbValues[i] * 0.114;
            rgbValues[i] = rgbValues[i + 1] = rgbValues[i + 2] = (byte)colorTemp;
        }
        System.Runtime.InteropServices.Marshal.Copy(rgbValues, 0, iptr, bytes);
        bmp.UnlockBits(data);
        return bmp;
    }
    /// <summary>
    /// 图片变底片（反色）
    /// </summary>
    public static unsafe Bitmap InvertColors(Bitmap bmp)
    {
        int w = bmp.Width, h = bmp.Height;//原始尺寸
        //图片变底片（反色）
        Bitmap dstBmp = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format24bppRgb);
        // Returns a new 24bpp bitmap and leaves bmp untouched; the source is locked as 24bpp, so
        // other formats are converted during the lock. Each channel becomes 255 minus its value,
        // so (10, 200, 255) becomes (245, 55, 0).
        BitmapData srcData = bmp.LockBits(new Rectangle(0, 0, w, h),
            ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
        BitmapData dstData = dstBmp.LockBits(new Rectangle(0, 0, w, h),
            ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
        byte* pIn = (byte*)srcData.Scan0.ToPointer();
        byte* pOut = (byte*)dstData.Scan0.ToPointer();
        for (int y = 0; y < h; y++)
        {
            for (int x = 0; x < w; x++)
            {
                byte b = pIn[0];
                byte g = pIn[1];
                byte r = pIn[2];

                pOut[0] = (byte)(255 - b);
                pOut[1] = (byte)(255 - g);
                pOut[2] = (byte)(255 - r);

                //下一个像素，前两行一样对两个指针进行加3操作
                pIn += 3;
                pOut += 3;
            }
            // Rows are padded to Stride bytes, so after the w*3 pixel bytes the pointers skip the
            // padding. Example: width 5 uses 15 bytes, and a stride of 16 leaves 1 byte to skip.
            pIn += srcData.Stride - w * 3;
            pOut += dstData.Stride - w * 3;
        }
        bmp.UnlockBits(srcData);
        dstBmp.UnlockBits(dstData);
        return dstBmp;
    }
    /// <summary>
    /// 图片灰度化（生成副本）
    /// </summary>
    public static unsafe Bitmap ConvertToGrayscaleCopy(Bitmap bmp)
    {
        int w = bmp.Width, h = bmp.Height;//原始尺寸
        Bitmap dstBmp = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format24bppRgb);
        BitmapData srcData = bmp.LockBits(new Rectangle(0, 0, w, h),
            ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
        BitmapData dstData = dstBmp.LockBits(new Rectangle(0, 0, w, h),
            ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
        byte* pIn = (byte*)srcData.Scan0.ToPointer();
        byte* pOut = (byte*)dstData.Scan0.ToPointer();
        for (int y = 0; y < h; y++)
        {
            for (int x = 0; x < w; x++)
            {
                byte b = pIn[0];
                byte g = pIn[1];
                byte r = pIn[2];
                // Uses the same row walk as InvertColors, but all three channels of the copy get
                // the truncated luma, so unlike ConvertToGrayscale the input bitmap is not
                // modified.
                pOut[0] = pOut[1] = pOut[2] =
                    (byte)(b * 0.114 + g * 0.587 + r * 0.299);
                //下一个像素，前两行一样对两个指针+3
                pIn += 3;
                pOut += 3;
            }
            pIn += srcData.Stride - w * 3;
            pOut += dstData.Stride - w * 3;
        }
        bmp.UnlockBits(srcData);
        dstBmp.UnlockBits(dstData);
        return dstBmp;
    }
    //切顶
    public static Bitmap CropBottom(Image destImage, int CutTopPixel)
    {
        Bitmap destBitmap = new Bitmap(destImage);
        Bitmap bitmap;
        int x = destBitmap.Width;
        // The result is CutTopPixel rows shorter and the copy is drawn that far up, so source rows
        // from CutTopPixel downward are kept. Example: 800×600 with 100 gives 800×500 holding
        // source rows 100–599. A cut equal to the full height or larger makes the Bitmap
        // constructor throw.
        int y = destBitmap.Height - CutTopPixel;
        bitmap = new Bitmap(x, y);
        Graphics g = Graphics.FromImage(bitmap);
        g.FillRectangle(Brushes.White, new Rectangle(0, 0, x, y));
        g.DrawImage(destBitmap, 0, (-CutTopPixel), destImage.Width, destImage.Height);
        destBitmap.Dispose();
        Bitmap bitmap2 = bitmap;
        Bitmap result = bitmap2;
        return result;  
    }
    public static Bitmap JoinVertically(Image preimg, Image nowimg)
    {
        Graphics g;
        Bitmap bitmap1 = new Bitmap(preimg);
        Bitmap bitmap2 = new Bitmap(nowimg);
        Bitmap bitmap;
        // nowimg goes on top and preimg below it, both left-aligned on a white canvas as wide as
        // the wider image. Example: preimg 100×40 and nowimg 80×30 give 100×70, with preimg
        // starting at row 30 and white to the right of nowimg.
        int w = Math.Max(preimg.Width, nowimg.Width);
        int h = preimg.Height + nowimg.Height;
        bitmap = new Bitmap(w, h);
        g = Graphics.FromImage(bitmap);
        g.FillRectangle(Brushes.White, new Rectangle(0, 0, w, h));
        g.DrawImage(bitmap2, 0, 0, nowimg.Width, nowimg.Height);
        g.DrawImage(bitmap1, 0, nowimg.Height, preimg.Width, preimg.Height);
        bitmap1.Dispose();
        bitmap2.Dispose();
        Bitmap bitmap3 = bitmap;
        Bitmap result = bitmap3;
        return result;  
    }

    public static Mat StitchMatrices(List<Mat> mats)
    {
        if (mats.Count == 0)
        {
            return null;
        }
        // mats[0] itself is the accumulator. It is passed as nowmat and each later Mat as premat,
        // so the accumulator must be at least as tall as the next image. A null result or the
        // accumulator itself means no match, and that Mat is skipped. A new Mat is extended only
        // when PendingCropOffset leaves rows to append. An empty list gives null, and if nothing
        // merges the result is mats[0].
        Mat result = mats[0];
        for (int i = 1; i < mats.Count; i++)
        {
            Mat stitched = MatchAndStitch(result, mats[i]);
            if (stitched != null && !ReferenceEquals(stitched, result) && PendingCropOffset < mats[i].Height)
            {
                result = AppendRemainder(stitched, mats[i]);
            }
        }
        return result;
    }

    public static Mat MatchAndStitch(Mat nowmat, Mat premat)
    {
        // Requires nowmat to be at least as tall as premat and of equal width; otherwise it
        // returns null.
        if (nowmat.Size().Height < premat.Size().Height)
        {
            return null;
        }
        if (nowmat.Size().Width != premat.Size().Width)
        {
            return null;
        }
        int height = premat.Size().Height;
        // The template is the bottom cutheight rows of nowmat, about a quarter of premat's height.
        // Example: premat height 600 gives 100 + 50 = 150 rows, so for nowmat height 1000 the
        // strip is rows 850–999.
        int cutheight = height / 6 + height / 12;
        int premathCut = height - cutheight;
        Mat mtemp = new Mat(nowmat, new Rect(0, nowmat.Size().Height + premathCut - premat.Size().Height, nowmat.Size().Width, cutheight));
        Mat outMat = premat.Clone();
        // CCoeffNormed scores each vertical placement of the strip inside premat. With equal
        // widths the score Mat has one column and replaces outMat's cloned contents. maxPoint.Y is
        // the premat row where the best placement starts.
        Cv2.MatchTemplate(premat, mtemp, outMat, TemplateMatchModes.CCoeffNormed, null);
        double maxValue = 0.0;
        double minValue = 0.0;
        OpenCvSharp.Point maxPoint, minPoint;
        
        Cv2.MinMaxLoc(outMat, out minValue, out maxValue, out minPoint, out maxPoint, null);
        // Returning nowmat itself, not null, tells StitchMatrices that this image was not merged.
        if (maxPoint.Y > premat.Size().Height - cutheight)
        {
            return nowmat;
        }
        Mat mat2 = new Mat(premat, new Rect(0, maxPoint.Y, premat.Size().Width, cutheight));
        double resscore = ComputeDifferenceRatio(mtemp, mat2);
        // Confirms the best correlation pixel by pixel: the strip must agree with the matched
        // premat rows on at least 99.9% of pixels, as measured by ComputeDifferenceRatio.
        if (resscore < 0.999)
        {
            return nowmat;
        }
        Mat mtep3 = new Mat(nowmat, new Rect(0, 0, nowmat.Size().Width, nowmat.Size().Height + premathCut - premat.Size().Height));
        Mat mat4 = new Mat(premat, new Rect(0, maxPoint.Y, premat.Size().Width, premat.Size().Height - maxPoint.Y));
        // A clone is returned so StitchMatrices can tell success apart from the nowmat returned on
        // rejection; AppendRemainder later grows this clone.
        Mat dstmat = nowmat.Clone();
        // Reduces to cutheight + maxPoint.Y, which is the first premat row below the matched
        // strip. Example: cutheight 150 and a match at row 300 give 450.
        PendingCropOffset = (nowmat.Height - mtep3.Height + premat.Height - mat4.Height);
        return dstmat;
    }

    public static Mat AppendRemainder(Mat nowmat, Mat premat)
    {
        // Takes premat's rows from PendingCropOffset down and writes the vertical concatenation
        // back into nowmat, so the Mat passed in is the one that grows and is returned. Requires
        // the offset from the preceding MatchAndStitch to be below premat's height, plus matching
        // width and type. Example: premat height 600, cut 150 and a match at row 200 give offset
        // 350 and 250 appended rows.
        Mat mat = new Mat(premat, new Rect(0, PendingCropOffset, premat.Size().Width, premat.Size().Height - PendingCropOffset));
        Cv2.VConcat(nowmat, mat, nowmat);
        Mat dstmat = nowmat;
        return dstmat;
    }

    public static double ComputeDifferenceRatio(Mat mtemp, Mat mat2)
    {
        Mat matrix = mtemp.Clone();
        Mat matrix2 = mat2.Clone();
        Mat mat3 = mtemp.Clone();
        Mat mat4 = mtemp.Clone();
        // Both strips must be 3-channel BGR and the same size. Saturating subtraction in both
        // directions, added together, gives the absolute gray difference. Pixels differing by more
        // than 24 become 255, and an erode followed by a dilate with the default 3×3 kernel
        // removes isolated set pixels. The result is 1 minus the share of pixels still set, so the
        // 0.999 bar allows roughly 120 in a 150×800 strip.
        Cv2.CvtColor(mtemp, matrix, ColorConversionCodes.BGR2GRAY);
        Cv2.CvtColor(mat2, matrix2, ColorConversionCodes.BGR2GRAY);
        Cv2.Subtract(matrix, matrix2, mat3, null, -1);
        Cv2.Subtract(matrix2, matrix, mat4, null, -1);
        Cv2.AddWeighted(mat4, 1.0, mat3, 1.0, 0.0, mat4, -1);
        Cv2.Threshold(mat4, mat4, 24.0, 255.0, ThresholdTypes.Binary);
        Cv2.Erode(mat4, mat4, new Mat(), null, 1, BorderTypes.Constant, null);
        Cv2.Dilate(mat4, mat4, new Mat(), null, 1, BorderTypes.Constant, null);
        double result = 1.0 - (double)Cv2.CountNonZero(mat4) / (double)(mat4.Size().Height * mat4.Size().Width);
        return result;
    }

    public static int FindBestOverlapRow(Bitmap nowbmp, Bitmap prebmp, int extendArea)
    {
        // Leaves out the rightmost extendArea columns when nowbmp is wider than extendArea;
        // example: width 800 with 50 compares columns 0–749. Coordinates from nowbmp's area are
        // also read from prebmp, so prebmp must be at least that large.
        Rectangle searchArea = new Rectangle(0, 0, nowbmp.Width - ((nowbmp.Width > extendArea) ? extendArea : 0), nowbmp.Height);
        using (LockedBitmap imgnow = new LockedBitmap(nowbmp, true, ImageLockMode.ReadOnly))
        {
            using (LockedBitmap imgpre = new LockedBitmap(prebmp, true, ImageLockMode.ReadOnly))
            {
                int pixelDif = 0;
                int offset = 0;
                // Each prebmp row equal to nowbmp's bottom row is a candidate. The inner run
                // counts how many rows above it keep matching nowbmp's rows above the bottom. The
                // candidate with the longest run wins, and the earliest one wins ties.
                for (int deltaY_temp = searchArea.Y; deltaY_temp < searchArea.Bottom; deltaY_temp++)
                {
                    bool is_consistent = true;
                    for (int x = searchArea.X; x < searchArea.Right; x++)
                    {
                        bool flag = imgpre.GetPixel(x, deltaY_temp) != imgnow.GetPixel(x, searchArea.Bottom - 1);
                        if (flag)
                        {
                            is_consistent = false;
                            break;
                        }
                    }
                    bool flag2 = is_consistent;
                    if (flag2)
                    {
                        int conSistentRows = 1;
                        int sourceY = 2;
                        for (int sourceY_tmp = deltaY_temp - 1; sourceY_tmp >= searchArea.Y; sourceY_tmp--)
                        {
                            bool is_source_consistent = true;
                            for (int x = searchArea.X; x < searchArea.Right; x++)
                            {
                                bool flag3 = imgpre.GetPixel(x, sourceY_tmp) != imgnow.GetPixel(x, searchArea.Bottom - sourceY);
                                if (flag3)
                                {
                                    is_source_consistent = false;
                                    break;
                                }
                            }
                            bool flag4 = is_source_consistent;
                            if (flag4)
                            {
                                conSistentRows++;
                                sourceY++;
                            }
                            else
                            {
                                break;
                            }
                        }
                        bool flag5 = conSistentRows > pixelDif;
                        if (flag5)
                        {
                            pixelDif = conSistentRows;
                            // The offset counts prebmp rows from its top through the winning
                            // candidate. Example: a winner at row 119 gives 120, while 0 means
                            // nowbmp's bottom row matched no row.
                            offset = deltaY_temp - searchArea.Y + 1;
                        }
                    }
                }
                return offset;
            }
        }
    }

    /// <summary>
    /// In horizontal stitching Left places an image at the top and Right at the bottom.
    /// </summary>
    public enum StitchAlignment
    {
        Left,
        Center,
        Right
    }
}
