/*
 * Finds table grid lines and cells in a bitmap with OpenCvSharp, and can also whiten long ruled
 * lines out of an image. Each detector turns the bitmap into a black mask of full-height or
 * full-width white bands built from contour bounding boxes. It then runs Canny and FindContours on
 * that mask and maps the boxes to line segments or cell rectangles sized by OverlayState.Bounds.
 * The two Detect methods also append each kept line's start point to the public point lists, so
 * those lists grow with every call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OpenCvSharp;

internal sealed class TableLineDetector
{
    /// <summary>
    /// Start point of every vertical line kept by DetectVerticalLines; nothing in this class clears
    /// it, so repeated calls append to earlier results.
    /// </summary>
    public List<System.Drawing.Point> VerticalLinePoints = new List<System.Drawing.Point>();

    /// <summary>
    /// Start point of every horizontal line kept by DetectHorizontalLines, also only ever appended
    /// to.
    /// </summary>
    public List<System.Drawing.Point> HorizontalLinePoints = new List<System.Drawing.Point>();
    public TableLineDetector()
    {

    }

    /// <summary>
    /// 去除图像中的长横线和长竖线
    /// </summary>
    public OpenCvSharp.Mat PrepareTableImage(Bitmap bitmap)
    {
        Mat gray = new Mat();
        Mat source = OpenCvSharp.Extensions.BitmapConverter.ToMat(bitmap);
        Cv2.CvtColor(source, gray, ColorConversionCodes.RGB2GRAY, 0);
        // Inverting with ~gray makes dark ink bright before thresholding, so the later
        // erode/dilate passes keep bright line pixels; block size 15 and offset -2 set the local
        // threshold window.
        Cv2.AdaptiveThreshold(~gray, gray, 255, AdaptiveThresholdTypes.MeanC, ThresholdTypes.Binary, 15, -2.0);
        Mat horizontal = gray.Clone();
        Mat vertical = gray.Clone();
        int scale = 10;
        // Opening with a one-row kernel a tenth of the image width keeps only horizontal runs at
        // least that long; for an 800-pixel-wide image the kernel is 80x1, so text strokes vanish
        // and table rules survive.
        int horizontalSize = horizontal.Cols / scale;
        Mat structuringElement = Cv2.GetStructuringElement(MorphShapes.Rect, new OpenCvSharp.Size(horizontalSize, 1));
        Cv2.Erode(horizontal, horizontal, structuringElement, new OpenCvSharp.Point(-1, -1), 1, BorderTypes.Constant, null);
        Cv2.Dilate(horizontal, horizontal, structuringElement, new OpenCvSharp.Point(-1, -1), 1, BorderTypes.Constant, null);
        // Same opening with a one-column kernel a tenth of the image height keeps only long
        // vertical runs.
        int verticalSize = vertical.Rows / scale;
        structuringElement = Cv2.GetStructuringElement(MorphShapes.Rect, new OpenCvSharp.Size(1, verticalSize));
        Cv2.Erode(vertical, vertical, structuringElement, new OpenCvSharp.Point(-1, -1), 1, BorderTypes.Constant, null);
        Cv2.Dilate(vertical, vertical, structuringElement, new OpenCvSharp.Point(-1, -1), 1, BorderTypes.Constant, null);
        // Horizontal rules are erased first, then vertical rules are erased from that result, so
        // the returned image lacks both; the masks only decide where to paint, and the painting
        // happens on the source colours.
        Mat withoutHorizontal = this.EraseLargeComponents(horizontal, source);
        Mat withoutLines = this.EraseLargeComponents(vertical, withoutHorizontal);
        Mat result = withoutLines;
        return result;
    }


    /// <summary>
    /// Paints white over target wherever lineMask has a contour whose bounding box is longer than
    /// 20 pixels in either direction, and returns the painted image as a new Mat.
    /// </summary>
    public OpenCvSharp.Mat EraseLargeComponents(OpenCvSharp.Mat lineMask, OpenCvSharp.Mat target)
    {

        Mat edges = new Mat();
        // Canny turns the binary mask into outlines so FindContours can box each mask blob.
        Cv2.Canny(lineMask, edges, 255, 255, 5, true);
        Cv2.FindContours(edges, out OpenCvSharp.Point[][] contours, out HierarchyIndex[] hierarchy, RetrievalModes.CComp, ContourApproximationModes.ApproxSimple, new OpenCvSharp.Point(0, 0));
        Mat mat = target;
        Bitmap bitmap = OpenCvSharp.Extensions.BitmapConverter.ToBitmap(mat);
        Graphics graphics = Graphics.FromImage(bitmap);
        for (int j = 0; j < contours.Length; j++)
        {
            OpenCvSharp.Rect rect = Cv2.BoundingRect(contours[j]);
            int x = rect.Location.X;
            int y = rect.Location.Y;
            int width = rect.Size.Width;
            int height = rect.Size.Height;
            int longest = Math.Max(width, height);
            // Only boxes longer than 20 px are erased, so small marks such as characters stay; a
            // 100x3 box is erased, a 15x15 one is not.
            bool isLarge = longest > 20;
            if (isLarge)
            {
                // The fill starts 2 px above and left of the box and ends at its right and bottom
                // edges: box (50,10,100,3) becomes fill (48,8,102,5), covering x 48 to 149 and y 8
                // to 12.
                graphics.FillRectangle(Brushes.White, x - 2, y - 2, width + 2, height + 2);
            }
        }
        graphics.Dispose();
        Mat result = OpenCvSharp.Extensions.BitmapConverter.ToMat(bitmap);
        return result;
    }





    /// <summary>
    /// 横线找点
    /// </summary>
    public List<PointPair> DetectHorizontalLines(Bitmap bitmap)
    {
        List<PointPair> list = new List<PointPair>();
        // ExtractVerticalLineMask yields full-width white bands, one per contour of the opened
        // image, so the contours found here outline horizontal bands.
        Mat mask = ExtractVerticalLineMask((Bitmap)bitmap.Clone());
        Mat edges = new Mat();
        Cv2.Canny(mask, edges, 255.0, 255.0, 5, true);
        OpenCvSharp.Point[][] contours;
        OpenCvSharp.HierarchyIndex[] hierarchy;
        Cv2.FindContours(edges, out contours, out hierarchy, RetrievalModes.CComp, ContourApproximationModes.ApproxSimple, new OpenCvSharp.Point(0, 0));
        int lastY = -1;
        // Walks contours from the second-to-last index down to 0, so the last contour never yields
        // a line of its own and fewer than two contours give an empty list.
        for (int i = contours.Length - 2; i >= 0; i--)
        {
            OpenCvSharp.Rect rect = Cv2.BoundingRect(contours[i]);
            Rectangle nextRect = default(Rectangle);
            int maxy = 0;
            // Since i starts at Length - 2, i + 1 is always a valid index and this branch runs on
            // every pass; maxy is the bottom edge of that neighbouring box.
            bool hasNext = i < contours.Length - 1;
            if (hasNext)
            {
                int next = i + 1;
                nextRect = DrawingExtensions.ToDrawingRectangle(Cv2.BoundingRect(contours[next]));
                maxy = nextRect.Y + nextRect.Height;
            }

            int x = rect.Location.X;
            int y = rect.Location.Y;
            int width = rect.Size.Width;
            _ = rect.Size.Height;
            // Every line spans OverlayState.Bounds.Width to the right of the box's left x,
            // whatever the box's own width.
            int lineWidth = OverlayState.Bounds.Width;
            PointPair line = new PointPair();
            bool hasNext2 = i < contours.Length - 1;
            if (hasNext2)
            {
                // y becomes DrawingExtensions.Midpoint of this box's top and the bottom of contour
                // i+1.
                y = DrawingExtensions.Midpoint(y, maxy);
            }

            bool hasLast = lastY != -1;
            if (hasLast)
            {
                // Lines closer than 4 px to the last accepted line are dropped, comparing only
                // with the last kept y: with lastY 100, y 103 is skipped, while y 104 is kept and
                // becomes the new lastY.
                bool tooClose = Math.Abs(y - lastY) < 4;
                if (tooClose)
                {
                    continue;
                }
            }

            line.SetFirstPoint(new PointF((float)x, (float)y));
            line.SetSecondPoint(new PointF((float)(x + lineWidth), (float)y));
            lastY = y;
            HorizontalLinePoints.Add(new System.Drawing.Point(x, y));
            list.Add(line);
        }
        return list;
    }

    /// <summary>
    /// 竖线找点
    /// </summary>
    public List<PointPair> DetectVerticalLines(Bitmap bitmap)
    {
        List<PointPair> list = new List<PointPair>();
        // ErodeWideMask returns full-height white bands, so the contours here outline vertical
        // bands.
        Mat mask = ErodeWideMask((Bitmap)bitmap.Clone());
        Mat edges = new Mat();
        Cv2.Canny(mask, edges, 255.0, 255.0, 5, true);
        OpenCvSharp.Point[][] contours;
        OpenCvSharp.HierarchyIndex[] hierarchy;
        Cv2.FindContours(edges, out contours, out hierarchy, RetrievalModes.CComp, ContourApproximationModes.ApproxSimple, new OpenCvSharp.Point(0, 0));
        int lastX = -1;
        for (int i = contours.Length - 2; i >= 0; i--)
        {
            OpenCvSharp.Rect rect = Cv2.BoundingRect(contours[i]);
            Rectangle nextRect = default(Rectangle);
            int maxx = 0;
            bool hasNext = i < contours.Length - 1;
            if (hasNext)
            {
                int next = i + 1;
                nextRect = DrawingExtensions.ToDrawingRectangle(Cv2.BoundingRect(contours[next]));
                maxx = nextRect.X + nextRect.Width;
            }

            int x = rect.Location.X;
            int y = rect.Location.Y;
            _ = rect.Size.Width;
            _ = rect.Size.Height;
            // Each vertical line runs from the box's top y downward by OverlayState.Bounds.Height.
            int height = OverlayState.Bounds.Height;
            PointPair line = new PointPair();
            bool hasNext2 = i < contours.Length - 1;
            if (hasNext2)
            {
                // x becomes DrawingExtensions.Midpoint of this box's left edge and the right edge of
                // contour i+1.
                x = DrawingExtensions.Midpoint(x, maxx);
            }

            bool hasLast = lastX != -1;
            if (hasLast)
            {
                // Same 4 px spacing rule as the horizontal pass, applied to x against the last
                // kept x.
                bool tooClose = Math.Abs(x - lastX) < 4;
                if (tooClose)
                {
                    continue;
                }
            }

            line.SetFirstPoint(new PointF((float)x, (float)y));
            line.SetSecondPoint(new PointF((float)x, (float)(y + height)));
            lastX = x;
            VerticalLinePoints.Add(new System.Drawing.Point(x, y));
            list.Add(line);
        }
        return list;
    }

    /// <summary>
    /// 按竖线划分单元格区域
    /// </summary>
    public List<Rectangle> FindCellRectangles(Bitmap bitmap)
    {
        List<Rectangle> list = new List<Rectangle>();
        // Each full-height band from the narrow-kernel mask becomes a candidate cell column.
        Mat mask = ErodeNarrowMask((Bitmap)bitmap.Clone());
        Mat edges = new Mat();
        Cv2.Canny(mask, edges, 255.0, 255.0, 5, true);
        OpenCvSharp.Point[][] contours;
        OpenCvSharp.HierarchyIndex[] hierarchy;
        Cv2.FindContours(edges, out contours, out hierarchy, RetrievalModes.CComp, ContourApproximationModes.ApproxSimple, new OpenCvSharp.Point(0, 0));
        for (int i = 0; i < contours.Length; i++)
        {
            OpenCvSharp.Rect rect = Cv2.BoundingRect(contours[i]);
            int x = rect.Location.X;
            int top = rect.Location.Y + 1;
            int width = rect.Size.Width;
            _ = rect.Size.Height;
            int cellHeight = OverlayState.Bounds.Height - 2;
            // Boxes 4 px wide or less are dropped; a box at x 30, y 1, width 12 gives
            // Rectangle(30, 2, 12, OverlayState.Bounds.Height - 2).
            bool wideEnough = width > 4;
            if (wideEnough)
            {
                Rectangle item = new Rectangle(x, top, width, cellHeight);
                list.Add(item);
            }
        }
        return list;
    }

    /// <summary>
    /// 竖线找点之竖线提取（小腐蚀核）
    /// </summary>
    public static Mat ErodeNarrowMask(Bitmap bitmap)
    {
        Mat source = OpenCvSharp.Extensions.BitmapConverter.ToMat(bitmap);
        Mat gray = new Mat();
        Mat unused = new Mat();
        Cv2.CvtColor(source, gray, ColorConversionCodes.RGB2GRAY, 0);
        // Grayscale erosion takes the minimum under the 2x4 kernel, so dark strokes grow before
        // Otsu picks its own cut; with Otsu the 128 argument is not used as the threshold.
        Mat structuringElement = Cv2.GetStructuringElement(MorphShapes.Rect, new OpenCvSharp.Size(2, 4), new OpenCvSharp.Point(-1, -1));
        Cv2.Erode(gray, gray, structuringElement, new OpenCvSharp.Point(0, 0), 1, BorderTypes.Reflect101, new Scalar(0.0));
        Cv2.Threshold(gray, gray, 128.0, 255.0, ThresholdTypes.Otsu);
        Mat edges = new Mat();
        Cv2.Canny(gray, edges, 255.0, 255.0, 5, true);
        Cv2.FindContours(edges, out OpenCvSharp.Point[][] contours, out HierarchyIndex[] _, RetrievalModes.CComp, ContourApproximationModes.ApproxSimple, new OpenCvSharp.Point(0, 0));
        Mat image = Mat.Zeros(edges.Size(), source.Type());
        Bitmap canvas = OpenCvSharp.Extensions.BitmapConverter.ToBitmap(image);
        Graphics graphics = Graphics.FromImage(canvas);
        for (int i = 0; i < contours.Length; i++)
        {
            OpenCvSharp.Rect rect = Cv2.BoundingRect(contours[i]);
            int x = rect.Location.X;
            int y = rect.Location.Y;
            int width = rect.Size.Width;
            int height = rect.Size.Height;
            // Each contour box becomes a white column starting at y 1 and running the source
            // height, at its own x and width, so the output marks every x-range covered by a
            // contour.
            graphics.FillRectangle(Brushes.White, x, 1, width, source.Height);
        }
        graphics.Dispose();
        Mat result = OpenCvSharp.Extensions.BitmapConverter.ToMat(canvas);
        return result;
    }

    /// <summary>
    /// 竖线找点之竖线提取
    /// </summary>
    public static Mat ErodeWideMask(Bitmap bitmap)
    {
        Mat source = OpenCvSharp.Extensions.BitmapConverter.ToMat(bitmap);
        Mat gray = new Mat();
        Cv2.CvtColor(source, gray, ColorConversionCodes.RGB2GRAY, 0);
        // Same pipeline as ErodeNarrowMask but with an 8x4 kernel, so marks a few pixels apart
        // horizontally merge into one wider band before contours are taken.
        Mat structuringElement = Cv2.GetStructuringElement(MorphShapes.Rect, new OpenCvSharp.Size(8, 4), new OpenCvSharp.Point(-1, -1));
        Cv2.Erode(gray, gray, structuringElement, new OpenCvSharp.Point(0, 0), 1, BorderTypes.Reflect101, new Scalar(0.0));
        Cv2.Threshold(gray, gray, 128.0, 255.0, ThresholdTypes.Otsu);
        Mat edges = new Mat();
        Cv2.Canny(gray, edges, 255.0, 255.0, 5, true);
        Cv2.FindContours(edges, out OpenCvSharp.Point[][] contours, out HierarchyIndex[] _, RetrievalModes.CComp, ContourApproximationModes.ApproxSimple, new OpenCvSharp.Point(0, 0));
        Mat image = Mat.Zeros(edges.Size(), source.Type());
        Bitmap canvas = OpenCvSharp.Extensions.BitmapConverter.ToBitmap(image);
        Graphics graphics = Graphics.FromImage(canvas);
        for (int i = 0; i < contours.Length; i++)
        {
            OpenCvSharp.Rect rect = Cv2.BoundingRect(contours[i]);
            int x = rect.Location.X;
            int y = rect.Location.Y;
            int width = rect.Size.Width;
            int height = rect.Size.Height;
            graphics.FillRectangle(Brushes.White, x, 1, width, source.Height);
        }
        graphics.Dispose();
        Mat result = OpenCvSharp.Extensions.BitmapConverter.ToMat(canvas);
        return result;
    }

    /// <summary>
    /// 竖线识别
    /// </summary>
    public static Mat PreprocessForContours(Bitmap bitmap)
    {
        Mat source = OpenCvSharp.Extensions.BitmapConverter.ToMat(bitmap);
        Mat gray = new Mat();
        Mat edges = new Mat();
        Mat filtered = new Mat();
        Cv2.CvtColor(source, gray, ColorConversionCodes.RGB2GRAY, 0);
        // Bilateral filtering with diameter 20 smooths the gray image before an adaptive mean
        // threshold over 25-pixel blocks with offset 10.
        Cv2.BilateralFilter(gray, filtered, 20, 1.0, 1.0, BorderTypes.Reflect101);
        Cv2.AdaptiveThreshold(filtered, gray, 255.0, AdaptiveThresholdTypes.MeanC, ThresholdTypes.Binary, 25, 10.0);
            Bitmap thresholdBitmap = OpenCvSharp.Extensions.BitmapConverter.ToBitmap(gray);
        // The thresholded image is written to disk under the name returned by StringTable.ays
        // before contour extraction continues.
        thresholdBitmap.Save(StringTable.ays(1503817942));
        edges = new Mat();
         Cv2.Canny(gray, edges, 255, 255, 5, true);
        OpenCvSharp.Point[][] contours;
        HierarchyIndex[] hierarchy;
        Cv2.FindContours(edges, out contours, out hierarchy, RetrievalModes.CComp, ContourApproximationModes.ApproxSimple, new OpenCvSharp.Point(0, 0));
        Mat zeros = Mat.Zeros(edges.Size(), source.Type());
        Bitmap canvas = OpenCvSharp.Extensions.BitmapConverter.ToBitmap(zeros);
        Graphics graphics = Graphics.FromImage(canvas);
        for (int i = 0; i < contours.Length; i++)
        {
            OpenCvSharp.Rect rect = Cv2.BoundingRect(contours[i]);
            int x = rect.Location.X;
            int y = rect.Location.Y;
            int width = rect.Size.Width;
            int height = rect.Size.Height;
            // Builds the same full-height column mask as ErodeNarrowMask, but from the adaptive
            // threshold instead of erosion plus Otsu.
            graphics.FillRectangle(Brushes.White, x, 1, width, source.Height);
        }
        graphics.Dispose();
        Mat result = OpenCvSharp.Extensions.BitmapConverter.ToMat(canvas);
        return result;
    }

    /// <summary>
    /// 横线找点之横线提取
    /// </summary>
    public static Mat ExtractVerticalLineMask(Bitmap bitmap)
    {
        Mat source = OpenCvSharp.Extensions.BitmapConverter.ToMat(bitmap);
        Mat gray = new Mat();
        Cv2.CvtColor(source, gray, ColorConversionCodes.RGB2GRAY, 0);
        Mat structuringElement = Cv2.GetStructuringElement(MorphShapes.Rect, new OpenCvSharp.Size(2, 4), new OpenCvSharp.Point(-1, -1));
        Cv2.Erode(gray, gray, structuringElement, null, 1, BorderTypes.Constant, null);
        // Erode then dilate with the same 2x4 kernel is a grayscale opening, which removes bright
        // details smaller than the kernel while keeping larger regions at their size.
        Cv2.Dilate(gray, gray, structuringElement, null, 1, BorderTypes.Constant, null);
        Cv2.Threshold(gray, gray, 128.0, 255.0, ThresholdTypes.Otsu);
        Mat edges = new Mat();
        Cv2.Canny(gray, edges, 255.0, 255.0, 5, true);
        Cv2.FindContours(edges, out OpenCvSharp.Point[][] contours, out HierarchyIndex[] _, RetrievalModes.CComp, ContourApproximationModes.ApproxSimple, new OpenCvSharp.Point(0, 0));
        Mat image = Mat.Zeros(edges.Size(), source.Type());
        Bitmap canvas = OpenCvSharp.Extensions.BitmapConverter.ToBitmap(image);
        Graphics graphics = Graphics.FromImage(canvas);
        for (int i = 0; i < contours.Length; i++)
        {
            OpenCvSharp.Rect rect = Cv2.BoundingRect(contours[i]);
            _ = rect.Location.X;
            int y = rect.Location.Y;
            _ = rect.Size.Width;
            int height = rect.Size.Height;
            // Unlike the column masks, each box becomes a full-width horizontal band from x 1 at
            // its own y and height, which DetectHorizontalLines then turns into lines.
            graphics.FillRectangle(Brushes.White, 1, y, source.Width, height);
        }
        graphics.Dispose();
        Mat result = OpenCvSharp.Extensions.BitmapConverter.ToMat(canvas);
        return result;
    }
}
