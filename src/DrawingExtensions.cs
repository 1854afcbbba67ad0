/*
 * Static extension helpers for System.Drawing geometry and GDI+ drawing, used by the annotation
 * tools. They convert OpenCV rectangles, test and reshape rectangles (normalize, offset, grow,
 * shrink, union), crop and center-crop images into thumbnails, and build rounded-rectangle and
 * capsule paths. The pen-aware helpers trim a 1-pixel pen's rectangle so the outline stays inside
 * the given bounds. Each geometry helper returns a new value and leaves its input unchanged.
 */
using OpenCvSharp.Extensions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

// 拓展类
public static class DrawingExtensions
{
    // OpenCv Rect 转 Rectangle
    public static Rectangle ToDrawingRectangle(this OpenCvSharp.Rect value)
    {
        // Copies location and size field by field into an equal System.Drawing.Rectangle.
        var X = value.Location.X;
        var Y = value.Location.Y;
        int Width = value.Size.Width;
        int Height = value.Size.Height;
        Rectangle rect = new Rectangle(X, Y, Width, Height);
        return rect;
    }

    //获取两个数字的平均值，返回整数	
    public static int Midpoint(this int first, int second)
    {
        // Integer division runs before the double conversion, so halves are truncated toward zero:
        // 3.Midpoint(6) gives 9/2 = 4, and -3.Midpoint(0) gives -1.
        double val = (first + second) / 2;
        int result = Convert.ToInt32(val);
        return result;
    }

    /// <summary>
    /// 获取 ReportBase 集合中的边界，合并成集合的总边界
    /// </summary>
    /// <param name="anchors"></param>
    /// <returns></returns>
    public static Rectangle UnionAll(this IEnumerable<ReportBase> anchors)
        => anchors.Select(p => p.GetBounds()).UnionAll();

    /// <summary>
    /// Looks up, by reflection, a public instance PictureBox method named by StringTable.ays and
    /// invokes it with EventArgs.Empty as its only argument. If no such method exists, method is
    /// null and the Invoke call throws.
    /// </summary>
    public static void RaisePictureBoxEvent(PictureBox pictureBox)
    {
        Type picBoxType = typeof(PictureBox);
        MethodInfo method =
            picBoxType.GetMethod(StringTable.ays(1503821714), BindingFlags.Instance | BindingFlags.Public);
        method.Invoke(pictureBox, new object[] { EventArgs.Empty });

    }

    /// <summary>
    /// Center-crops the image to the target aspect ratio, then scales the crop to the thumbnail
    /// size. Example: a 400x200 image and a 100x100 target give ratio 100/100 * 200/400 = 0.5, so
    /// the cut width is 200 and cut_x is 100. The crop (100,0,200,200) is then drawn at 100x100.
    /// </summary>
    public static Bitmap ResizeToFit(this Image original, int thumbnailWidth, int thumbnailHeight)
    {
        // Any exception yields null. If Crop returns null, reading its Width throws and is caught
        // here too.
        try
        {
            int ox = original.Width;
            int oy = original.Height;
            int cut_original_width = ox, cut_original_height = oy; //被切割原图的宽度与高度
            int cut_x = 0, cut_y = 0; //切割原图检索的位置，X轴、Y轴

            double cut_proportionality = 1; //图片切割比例
            // The ratio compares the target's width/height to the original's. Above 1 the original
            // is too tall, below 1 it is too wide, and exactly 1 means no crop.
            double original_proportionality = (double)thumbnailWidth / (double)thumbnailHeight * ((double)original.Height / (double)original.Width);

            if (original_proportionality > 1)//如果想要的大小宽度大于原图宽度
            {
                // Example: a 200x400 original and a 100x100 target give ratio 2, so the cut height
                // is round(400/2) = 200. Math.Round uses banker's rounding, so 2.5 becomes 2.
                cut_original_height =
                   int.Parse(Math.Round(original.Height / original_proportionality).ToString());
            }
            else if (original_proportionality < 1)//如果想要的大小高度大于原图高度
            {
                cut_original_width =
                   int.Parse(Math.Round(original.Width * original_proportionality).ToString());
            }

            //获取总像素的中间值
            if (cut_original_width != original.Width)
            {
                // Only one dimension was ever changed above, so only one offset is set. It is half
                // the removed span, which centers the crop: (400-200)/2 = 100.
                cut_x = int.Parse(Math.Abs(Math.Round(((double)original.Width - cut_original_width) / 2)).ToString());
            }
            else if (cut_original_height != original.Height)
            {
                cut_y = int.Parse(Math.Abs(Math.Round(((double)original.Height - cut_original_height) / 2)).ToString());
            }

            Bitmap temp_original_bitmap = Crop(original, cut_x, cut_y, cut_original_width, cut_original_height);
            Bitmap temp_thumbnail_bitmap = new Bitmap(thumbnailWidth, thumbnailHeight);
            Graphics temp_g = Graphics.FromImage(temp_thumbnail_bitmap);

            // High-quality bilinear sampling and pixel offset are used for the downscale from crop
            // to thumbnail.
            temp_g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            temp_g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

            temp_g.DrawImage(temp_original_bitmap, new Rectangle(0, 0, thumbnailWidth, thumbnailHeight),
                new Rectangle(0, 0, temp_original_bitmap.Width, temp_original_bitmap.Height),
                GraphicsUnit.Pixel);
            temp_g.Dispose();
            return temp_thumbnail_bitmap;
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Copies a sub-rectangle into a new bitmap. A null image or a start at or past the right or
    /// bottom edge gives null.
    /// </summary>
    public static Bitmap Crop(Image value, int startX, int startY, int iWidth, int iHeight)
    {
        if (value == null)
        {
            return null;
        }
        int w = value.Width;
        int h = value.Height;
        if (startX >= w || startY >= h)
        {
            return null;
        }
        // The size is clipped to the image edge: in a 100-wide image, startX 80 with width 50
        // becomes width 20.
        if (startX + iWidth > w)
        {
            iWidth = w - startX;
        }
        if (startY + iHeight > h)
        {
            iHeight = h - startY;
        }

        try
        {
            // A zero or negative size makes the Bitmap constructor throw, which the catch turns
            // into null.
            Bitmap bitmap = new Bitmap(iWidth, iHeight);
            Graphics g = Graphics.FromImage(bitmap);
            g.DrawImage(value, new Rectangle(0, 0, iWidth, iHeight),
                new Rectangle(startX, startY, iWidth, iHeight), GraphicsUnit.Pixel);
            g.Dispose();
            return bitmap;
        }
        catch
        {
            return null;
        }
    }

    //平移矩形	
    public static Rectangle Offset(this Rectangle rect, int x, int y)
    {
        // Rectangle is a struct, so the caller's value is untouched. Width and height stay the
        // same.
        Rectangle r = new Rectangle(rect.X + x, rect.Y + y, rect.Width, rect.Height);
        return r;
    }

    //创建以此点为中心的矩形
    public static Rectangle CenteredSquare(this Point point, int size)
    {
        // For an odd size the point is the exact center: size 5 spans X-2..X+2. For an even size
        // such as 4 it spans X-2..X+1.
        int half = size / 2;
        Rectangle r = new Rectangle(point.X - half, point.Y - half, size, size);
        return r;
    }

    //扩展方法：将图像保存到指定路径
    public static void SaveImage(this Image myImage, string path, ImageFormat format)
    {

        // The image is encoded into memory first and the whole buffer is then written out.
        // FileMode.Create overwrites an existing file, and because the file is opened before
        // encoding, a failing Save leaves it empty.
        using (MemoryStream m = new MemoryStream())
        {
            using (FileStream fs = new FileStream(path, System.IO.FileMode.Create))
            {
                // ImageFormat does not overload ==, so this reference check is true only for the
                // ImageFormat.Gif object itself.
                if (format == System.Drawing.Imaging.ImageFormat.Gif)
                {
                    myImage.Save(m, format);
                    m.WriteTo(fs);
                }
                else
                {
                    // Formats other than GIF are saved from a new Bitmap copy of the image, not
                    // from the image directly.
                    System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(myImage);
                    bmp.Save(m, format);
                    m.WriteTo(fs);
                }
            }
        }
    }

    public static bool IsWithinTolerance(int v1, int v2)
    {
        int sub = Math.Abs(v1 - v2);
        // The tolerance is strictly under 6 pixels: 10 vs 15 passes, 10 vs 16 fails.
        if (sub < 6)
        {
            return true;
        }

        return false;
    }

    public static bool IsSizable(this Rectangle rect)
    {
        int width = Math.Abs(rect.Width);
        int height = Math.Abs(rect.Height);

        // Signs are ignored, so drags that go left or up count. At least one side must exceed 6
        // and neither may be 0: 3x20 passes, 6x6 and 0x50 fail.
        if (width > 6 || height > 6)
        {
            if (width > 0 && height > 0)
            {
                return true;
            }
        }

        return false;
    }

    public static bool IsPositiveBeyondSix(this int l)
    {
        // True only above 6: 7 gives true, 6 gives false.
        if (l > 6)
        {
            if (l > 0)
            {
                return true;
            }
        }
        return false;
    }

    public static bool HasMinimumSize(this Rectangle rect)
    {
        int width = Math.Abs(rect.Width);
        int height = Math.Abs(rect.Height);

        // Both sides must strictly exceed 25 pixels scaled by DpiHelper for the current DPI.
        // Negative sizes count by magnitude.
        if (width > DpiHelper.ScaleByDpi(25) && height > DpiHelper.ScaleByDpi(25))
        {
            return true;
        }

        return false;
    }


    public static Rectangle Normalized(this Rectangle rect)
    {
        // Goes through the corners so a negative size flips: (10,10,-4,5) has corners 10,10 to
        // 6,15 and becomes (6,10,4,5).
        Rectangle newRect = RectangleFromCorners(rect.X, rect.Y, rect.X + rect.Width, rect.Y + rect.Height);
        return newRect;
    }

    public static Rectangle RectangleFromCorners(int l, int t, int r, int b)
    {
        // Reversed corners are swapped, so the resulting width and height are never negative.
        if (r < l)
        {
            int temp = r;
            r = l;
            l = temp;
        }
        if (b < t)
        {
            int temp = b;
            b = t;
            t = temp;
        }

        Rectangle rect = new Rectangle(l, t, r - l, b - t);
        return rect;
    }

    // 判断矩形的长宽是否符合要求
    public static bool HasPositiveArea(this Rectangle rect)
    {
        // Zero or negative width or height fails, so un-normalized rectangles are rejected.
        bool result = rect.Width > 0 && rect.Height > 0;
        return result;
    }

    // 将矩形集合的所有有效矩形取并集
    public static Rectangle UnionAll(this IEnumerable<Rectangle> rects)
    {
        // An empty sequence gives Rectangle.Empty. The first rectangle seeds the result so Empty's
        // (0,0) origin is never unioned in, which would stretch the bounds to the origin. Each
        // rectangle contributes, including zero-size ones.
        Rectangle result = Rectangle.Empty;

        bool isFirst = true;
        foreach (var rect in rects)
        {
            if (isFirst)
            {
                result = rect;
                isFirst = false;
            }
            else
            {
                result = Rectangle.Union(result, rect);
            }
        }
        return result;
    }

    // List 中移动位置
    public static void MoveItem<T>(this List<T> list, int originalIndex, int newIndex)
    {
        // newIndex counts after the removal: [a,b,c].MoveItem(0,2) removes a, giving [b,c], then
        // inserts it at 2, giving [b,c,a]. Out-of-range indexes throw.
        var item = list[originalIndex];
        list.RemoveAt(originalIndex);
        list.Insert(newIndex, item);
    }

    public static Rectangle Translate(this Rectangle rectangle, Point offset)
    {
        var rect = Offset(rectangle, offset.X, offset.Y);
        return rect;
    }

    public static Rectangle TranslateEqual(this Rectangle rect, int iOffset)
    {
        // Moves the rectangle by the same amount on both axes.
        Rectangle rectangle = Offset(rect, iOffset, iOffset);
        return rectangle;
    }

    public static Point OffsetPoint(this Point point, int x, int y)
    {
        Point newPoint = new Point(point.X + x, point.Y + y);
        return newPoint;
    }

    public static Point AddPoints(this Point point, Point offset)
    {
        Point newPoint = new Point(point.X + offset.X, point.Y + offset.Y);
        return newPoint;
    }

    public static Rectangle Inflate(this Rectangle rect, int iThickness)
    {
        // Pushes each edge outward by the thickness: (10,10,20,20) with 2 becomes (8,8,24,24). A
        // negative thickness shrinks it.
        Rectangle newRect = new Rectangle(rect.X - iThickness, rect.Y - iThickness, rect.Width + iThickness * 2,
            rect.Height + iThickness * 2);
        return newRect;
    }

    public static bool IsEven(this int num)
    {
        // The low-bit test also works for negatives: -3 & 1 is 1, so it is odd.
        var result = (num & 1) == 0;
        return result;
    }

    public static void DrawRoundedOutline(this Graphics graphic, Pen pen, Rectangle rect, float radius)
    {
        // A null brush skips the fill, so only the outline is drawn.
        graphic.DrawRoundedRectangle(null, pen, rect, radius);
    }

    public static void DrawRoundedRectangle(this Graphics graphic, Brush brush, Pen pen, Rectangle rect, float radius)
    {
        using (GraphicsPath path = new GraphicsPath())
        {
            path.AddRoundedRectangleScaled(rect, radius, 1f);
            if (brush != null)
            {
                graphic.FillPath(brush, path);
            }

            if (pen != null)
            {
                graphic.DrawPath(pen, path);
            }
        }
    }

    public static void AddRoundedRectangleScaled(this GraphicsPath path, RectangleF rect, float radius, float lineWidth)
    {
        // With a 1-pixel line the path is pulled in one pixel on the right and bottom, so the
        // stroke drawn on those edges stays inside the original rectangle.
        if (lineWidth == 1f)
        {
            rect = new RectangleF(rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
        }

        // A degenerate rectangle adds nothing to the path.
        if (rect.Width > 0 && rect.Height > 0)
        {
            path.AddRoundedRectangle(rect, radius);
        }
    }

    public static void AddRoundedRectangle(this GraphicsPath path, RectangleF rect, float radius)
    {
        // Picks the shape by radius: none gives a plain rectangle; half the shorter side or more
        // gives a capsule; otherwise four corner arcs are used.
        if (radius <= 0.0F)
        {
            path.AddRectangle(rect);
        }
        else if (radius >= (Math.Min(rect.Width, rect.Height)) / 2.0)
        {
            path.AddCapsule(rect);
        }
        else
        {
            // The arcs run clockwise from top-left (180°), top-right (270°), bottom-right (0°), to
            // bottom-left (90°). For a 100x40 rectangle with radius 10, each arc sits in a 20x20
            // box at its corner.
            float diameter = radius * 2f;
            SizeF sizeF = new SizeF(diameter, diameter);
            RectangleF arc = new RectangleF(rect.Location, sizeF);
            path.AddArc(arc, 180, 90);
            arc.X = rect.Right - diameter;
            path.AddArc(arc, 270, 90);
            arc.Y = rect.Bottom - diameter;
            path.AddArc(arc, 0, 90);
            arc.X = rect.Left;
            path.AddArc(arc, 90, 90);
            path.CloseFigure();
        }
    }

    public static void AddCapsule(this GraphicsPath path, RectangleF rect)
    {
        try
        {
            // A wide rectangle gets semicircles on the left and right ends, a tall one on the top
            // and bottom. CloseFigure later joins them with the straight sides.
            if (rect.Width > rect.Height)
            {
                float width = rect.Height;
                SizeF sizeF = new SizeF(width, width);
                RectangleF arc1 = new RectangleF(rect.Location, sizeF);
                path.AddArc(arc1, 90, 180);
                arc1.X = rect.Right - width;
                path.AddArc(arc1, 270, 180);
            }
            else if (rect.Width < rect.Height)
            {
                float height = rect.Width;
                SizeF sizeF = new SizeF(height, height);
                RectangleF arc2 = new RectangleF(rect.Location, sizeF);
                path.AddArc(arc2, 180, 180);
                arc2.Y = rect.Bottom - height;
                path.AddArc(arc2, 0, 180);
            }
            else
            {
                // Equal width and height make the capsule a circle. If adding the arcs throws, the
                // catch also falls back to an ellipse.
                path.AddEllipse(rect);
            }
        }
        catch
        {
            path.AddEllipse(rect);
        }

        path.CloseFigure();
    }

    public static void DrawTextWithShadow(this Graphics graphic, string value, PointF point, Font font, Brush frontground,
        Brush background)
    {
        // Uses a one-pixel down-right shadow. The shadow is drawn first so the text covers it.
        graphic.DrawTextWithShadowOffset(value, point, font, frontground, background, new Point(1, 1));
    }

    /// <summary>
    /// 绘制带阴影的文字
    /// </summary>
    /// <param name="graphic"></param>
    /// <param name="value"></param>
    /// <param name="point"></param>
    /// <param name="font"></param>
    /// <param name="frontground"></param>
    /// <param name="background"></param>
    /// <param name="offset"></param>
    public static void DrawTextWithShadowOffset(this Graphics graphic, string value, PointF point, Font font, Brush frontground,
        Brush background, Point offset)
    {
        //绘制阴影
        graphic.DrawString(value, font, background, point.X + offset.X, point.Y + offset.Y);

        //绘制字体
        graphic.DrawString(value, font, frontground, point.X, point.Y);
    }

    /// <summary>
    /// 判断数值是否位于两数之间
    /// </summary>
    /// <param name="value">判断值</param>
    /// <param name="min">最小值</param>
    /// <param name="max">最大值</param>
    /// <returns>不在最大值与最小值之内，返回极值</returns>
    public static int Clamp(this int value, int min, int max)
    {
        // The min test comes first, so when min exceeds max the result is min: Clamp(5, 10, 3)
        // returns 10. Both bounds are inclusive.
        if (value <= min)
        {
            return min;
        }

        if (value >= max)
        {
            return max;
        }

        return value;
    }

    public static void DrawRectangleSafe(this Graphics graphic, Pen pen, Rectangle rect)
    {
        // GDI+ draws a rectangle outline one pixel wider and taller than its size. For a 1-pixel
        // pen, width and height are cut by 1 (the origin stays) so the outline fits inside rect,
        // and empty results are skipped.
        if (pen.Width == 1f)
        {
            rect = rect.Expand(-1);
        }

        if (rect.Width > 0 && rect.Height > 0)
        {
            graphic.DrawRectangle(pen, rect);
        }
    }

    public static Rectangle Resize(this Rectangle rect, int iWidth, int iHeight)
    {
        // Adds to width and height only. The top-left corner stays fixed.
        Rectangle newRect = new Rectangle(rect.X, rect.Y, rect.Width + iWidth, rect.Height + iHeight);
        return newRect;
    }

    public static Rectangle Shrink(this Rectangle rect, int iThickness)
    {
        // Each edge moves inward by the thickness: (0,0,10,10) with 2 becomes (2,2,6,6). A
        // thickness over half a side gives a negative size.
        Rectangle newRect = new Rectangle(rect.X + iThickness, rect.Y + iThickness, rect.Width - iThickness * 2,
            rect.Height - iThickness * 2);
        return newRect;
    }

    public static Rectangle Contract(this Rectangle rect, int iThickness)
    {
        // Same arithmetic as Shrink.
        Rectangle newRect = new Rectangle(rect.X + iThickness, rect.Y + iThickness, rect.Width - iThickness * 2,
            rect.Height - iThickness * 2);
        return newRect;
    }

    // 同时只缩放长宽
    public static Rectangle Expand(this Rectangle rect, int iThickness)
    {
        // Adds the thickness once, not per side, keeping the top-left fixed: Expand(-1) on 10x10
        // gives 9x9 at the same origin.
        Rectangle newRect = rect.Resize(iThickness, iThickness);
        return newRect;
    }

    // 判断值是否位于两值之间
    public static bool IsInRange(this int value, int min, int max)
    {
        // Inclusive at both ends.
        bool flag = value >= min && value <= max;
        return flag;
    }

    public static void DrawRectangleAt(this Graphics graphic, Pen pen, int x, int y, int width, int height)
    {
        // Goes through DrawRectangleSafe, so the 1-pixel trim and the empty-size skip apply here
        // too.
        graphic.DrawRectangleSafe(pen, new Rectangle(x, y, width, height));
    }
}
