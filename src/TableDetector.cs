/*
 * Turns OCR text boxes into a JSON description of a table grid. ExtractTableJson draws the boxes
 * as outlines on a blank canvas the size of the source image. It crops that canvas to the boxes'
 * extent plus a margin and hands the crop to BuildTableCells. BuildTableCells fills the outlines
 * into solid blocks and uses DetectRowLines and DetectColumnLines to place grid lines in the gaps
 * between blocks. It then cuts the grid into cells, merges cells covered by blocks that span
 * several rows or columns, joins the text of the boxes inside each cell and stores the serialized
 * result in ResultJson. TryRefineBitmapBlocks is a separate path that looks for ruled lines in a
 * real bitmap and regroups text boxes by the cells those lines enclose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using OpenCvSharp;
using OpenCvSharp.Extensions;
using Newtonsoft.Json;

internal sealed class TableDetector
{
    /// <summary>
    /// Holds the JSON written by BuildTableCells and stays empty until that method has run on this
    /// instance.
    /// </summary>
    public string ResultJson = string.Empty;

    public TableDetector()
    {
    }

    /// <summary>
    /// Frees a GDI object handle; here it releases the handle returned by Bitmap.GetHbitmap.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("gdi32.dll")]
    private static extern bool DeleteObject(IntPtr hObject);

    /// <summary>
    /// 解析OCR结果并生成表格json
    /// </summary>
    /// <param name="data"></param>
    /// <param name="picture"></param>
    /// <returns></returns>
    public string ExtractTableJson(List<BlockListModels.TextBlock> data, Bitmap picture)
    {
        // The picture supplies only the canvas size and its pixels are never read, so the layout
        // analysis runs purely on the box outlines drawn below.
        var canvas = new Bitmap(picture.Width, picture.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        var statistics = new List<Statistics>();
        var textBlocks = new List<TableDetectorBlock>();

        foreach (BlockListModels.TextBlock block in data)
        {
            // offsetX of 0 leaves the sides alone, while offsetY of 1 pulls the top and bottom in
            // by one pixel each: a block from (10,20) to (110,50) becomes Rectangle(10,21,100,28).
            int offsetX = 0;
            int offsetY = 1;
            var topLeft = new System.Drawing.Point(block.TopLeft.X + offsetX, block.TopLeft.Y + offsetY);
            var bottomRight = new System.Drawing.Point(block.BottomRight.X - offsetX, block.BottomRight.Y - offsetY);
            var textBlock = new TableDetectorBlock();
            textBlock.Text = block.Text;
            textBlock.Bounds = new System.Drawing.Rectangle(topLeft.X, topLeft.Y, bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y);
            textBlocks.Add(textBlock);
        }

        // A second instance does the cell building, and its ResultJson, not this instance's, is
        // what the method returns.
        var detector = new TableDetector();
        foreach (TableDetectorBlock textBlock in textBlocks)
        {
            var topLeft = new System.Drawing.Point(textBlock.Bounds.X, textBlock.Bounds.Y);
            var bottomRight = new System.Drawing.Point(textBlock.Bounds.X + textBlock.Bounds.Width, textBlock.Bounds.Y + textBlock.Bounds.Height);
            // MaxX and MaxY hold the width and height, so PaddingLeft and PaddingTop end up as the
            // right and bottom edges; they use the bounds from before the shrinking passes below.
            var statistic = new Statistics();
            statistic.MinX = topLeft.X;
            statistic.MinY = topLeft.Y;
            statistic.MaxX = bottomRight.X - topLeft.X;
            statistic.MaxY = bottomRight.Y - topLeft.Y;
            statistic.PaddingLeft = statistic.MinX + statistic.MaxX;
            statistic.PaddingTop = statistic.MinY + statistic.MaxY;
            statistics.Add(statistic);
        }

        //上下相邻的文字块互相重叠时收缩高度
        for (int pass = 0; pass < 3; pass++)
        {
            // In each of three passes, every block is tested against every other block grown by 5
            // px above and below. On the first hit the block loses 7 px at its top and at its
            // bottom, so its height drops by 14, and the remaining blocks are not tested. Shrinks
            // add up across passes, so a block hit in all three loses 42 px of height, and blocks
            // already shrunk earlier in a pass are tested at their new size.
            for (int i = 0; i < textBlocks.Count; i++)
            {
                System.Drawing.Rectangle current = textBlocks[i].Bounds;
                for (int j = 0; j < textBlocks.Count; j++)
                {
                    // ReferenceEquals skips only the block itself, so a separate block with equal
                    // bounds still counts as a neighbour.
                    if (ReferenceEquals(textBlocks[i], textBlocks[j])) continue;

                    int expand = 5;
                    var other = new System.Drawing.Rectangle(textBlocks[j].Bounds.X, textBlocks[j].Bounds.Y - expand,
                        textBlocks[j].Bounds.Width, textBlocks[j].Bounds.Height + expand * 2);
                    if (current.IntersectsWith(other))
                    {
                        int shrink = 7;
                        textBlocks[i].Bounds = new System.Drawing.Rectangle(current.X, current.Y + shrink, current.Width, current.Height - shrink * 2);
                        break;
                    }
                }
            }
        }

        // Draws 1 px black outlines on a white background; BuildTableCells later thresholds this
        // image, so the outlines are its only foreground.
        using (var graphics = Graphics.FromImage(canvas))
        {
            graphics.FillRectangle(Brushes.White, new System.Drawing.Rectangle(0, 0, canvas.Width, canvas.Height));
            foreach (TableDetectorBlock textBlock in textBlocks)
            {
                graphics.DrawRectangle(new Pen(Brushes.Black, 1), textBlock.Bounds);
            }
        }

        int minX = 0;
        int minY = 0;
        int maxRight = 0;
        int maxBottom = 0;
        // With no blocks the extent stays at 0, which gives a 20 by 20 crop with origin (-10,-10).
        // The four sorts only pick out minima and maxima: with left edges 50 and 80 and right
        // edges 300 and 450, minX is 50 and maxRight is 450.
        if (statistics.Count > 0)
        {
            statistics.Sort((first, second) => first.MinX.CompareTo(second.MinX));
            minX = statistics[0].MinX;
            statistics.Sort((first, second) => first.MinY.CompareTo(second.MinY));
            minY = statistics[0].MinY;
            statistics.Sort((first, second) => first.PaddingLeft.CompareTo(second.PaddingLeft));
            maxRight = statistics[statistics.Count - 1].PaddingLeft;
            statistics.Sort((first, second) => first.PaddingTop.CompareTo(second.PaddingTop));
            maxBottom = statistics[statistics.Count - 1].PaddingTop;
        }

        // A margin of 10 is added on each side, so with minX 50 and maxRight 450 the crop starts
        // at x 40 and is 420 wide. pTopLeft is passed on so that text boxes, which are still in
        // source coordinates, can be shifted into crop coordinates.
        int margin = 10;
        var pTopLeft = new System.Drawing.Point(minX - margin, minY - margin);
        var pBottomRight = new System.Drawing.Point(maxRight + margin, maxBottom + margin);
        int width = pBottomRight.X - pTopLeft.X;
        int height = pBottomRight.Y - pTopLeft.Y;

        var cropped = new Bitmap(width, height);
        var croppedGraphics = Graphics.FromImage(cropped);
        croppedGraphics.FillRectangle(Brushes.White, new System.Drawing.Rectangle(0, 0, cropped.Width, cropped.Height));
        // Copies the canvas region that starts at pTopLeft to the crop's origin; any part of that
        // region outside the canvas stays white from the fill above.
        croppedGraphics.DrawImage(canvas, 0, 0, new System.Drawing.Rectangle(pTopLeft.X, pTopLeft.Y, width, height), GraphicsUnit.Pixel);
        // GetHbitmap creates a GDI handle that the garbage collector does not free. The finally
        // block releases it with DeleteObject even if FromHbitmap throws, and it ignores a missing
        // gdi32 or entry point.
        IntPtr hBitmap = cropped.GetHbitmap();
        try
        {
            using (System.Drawing.Image.FromHbitmap(hBitmap))
            {
            }
        }
        finally
        {
            try
            {
                DeleteObject(hBitmap);
            }
            catch (DllNotFoundException)
            {
            }
            catch (EntryPointNotFoundException)
            {
            }
        }
        croppedGraphics.Dispose();

        detector.BuildTableCells(cropped, textBlocks, pTopLeft);
        return detector.ResultJson;
    }

    /// <summary>
    /// Returns only the outermost contours, so any shape nested inside another is not reported; the
    /// hierarchy is discarded.
    /// </summary>
    private OpenCvSharp.Point[][] FindExternalContours(Mat image)
    {
        OpenCvSharp.Point[][] contours;
        HierarchyIndex[] hierarchy;
        Cv2.FindContours((InputArray)image, out contours, out hierarchy, RetrievalModes.External,
            ContourApproximationModes.ApproxSimple, new OpenCvSharp.Point(0, 0));
        return contours;
    }

    /// <summary>
    /// Returns every contour, including nested ones, as a flat array without its hierarchy, so
    /// callers cannot tell parents from children.
    /// </summary>
    private OpenCvSharp.Point[][] FindTreeContours(Mat image)
    {
        OpenCvSharp.Point[][] contours;
        HierarchyIndex[] hierarchy;
        Cv2.FindContours((InputArray)image, out contours, out hierarchy, RetrievalModes.Tree,
            ContourApproximationModes.ApproxSimple, new OpenCvSharp.Point(0, 0));
        return contours;
    }

    /// <summary>
    /// 获取行表格
    /// </summary>
    private void DetectRowLines(Mat image, out Mat lineImage, ref List<System.Drawing.Rectangle> mergedBlocks, ref List<GridLine> lines)
    {
        // The input image holds filled rectangles. A block counts as row-spanning when the blocks
        // overlapping it vertically have tops spread further apart than the height of the topmost
        // of them. Such blocks go to mergedBlocks and are left out of the mask; all others are
        // painted white. The mask's blobs are then widened into full-width bands, and one
        // horizontal line is emitted between neighbouring bands, plus one at the top edge and one
        // at the bottom edge, into both lineImage and lines.
        var contours = FindExternalContours(image);
        var mask = (Mat)Mat.Zeros(image.Size(), MatType.CV_8UC1);
        var overlaps = new List<Rect>();
        for (var i = 0; i < contours.Length; i++)
        {
            overlaps.Clear();
            var isMerged = false;
            var rect = Cv2.BoundingRect(contours[i]);
            for (var j = 0; j < contours.Length; j++)
            {
                var other = Cv2.BoundingRect(contours[j]);
                // Equal rectangles are skipped, which covers the block itself and any exact
                // duplicate of it.
                if (other == rect) continue;

                var top = rect.Y;
                var bottom = rect.Y + rect.Height;
                var otherTop = other.Y;
                var otherBottom = other.Y + other.Height;

                //如果当前行和循环行top,bottom有相交
                var case1 = top <= otherTop && otherTop <= bottom && !(bottom > otherBottom);
                // Taken together, the four cases hold whenever the two vertical spans overlap or
                // touch: the other's top lies within our span, the other lies fully inside ours,
                // our top lies within the other's span, or ours lies fully inside the other's.
                var case2 = top <= otherTop && otherTop <= otherBottom && !(otherBottom > bottom);
                var case3 = otherTop <= top && top <= otherBottom && !(otherBottom > bottom);
                var case4 = otherTop <= top && top <= bottom && !(bottom > otherBottom);
                if (case1 | case2 | case3 | case4)
                {
                    overlaps.Add(other);
                }
            }

            overlaps.Sort((first, second) => first.Y.CompareTo(second.Y));
            if (overlaps.Count > 0)
            {
                // Example: this block spans y 0 to 60, and the blocks overlapping it start at y 0
                // (height 20) and y 40; since 40 - 0 > 20, the block is treated as spanning two
                // rows.
                if (Math.Abs(overlaps[overlaps.Count - 1].Y - overlaps[0].Y) > overlaps[0].Height)
                    isMerged = true;
            }

            if (isMerged)
            {
                var merged = new System.Drawing.Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
                mergedBlocks.Add(merged);
                // Painting the spanning block black stops it from fusing separate rows into one
                // band; a thickness of -1 fills the rectangle.
                Cv2.Rectangle(mask, rect, new Scalar(0, 0, 0), -1, LineTypes.Link4, 0);
            }
            else
            {
                Cv2.Rectangle(mask, rect, new Scalar(255, 0, 0), -1, LineTypes.Link4, 0);
            }
        }

        var rowContours = FindExternalContours(mask);
        lineImage = (Mat)Mat.Zeros(mask.Size(), MatType.CV_8UC1);
        for (var i = 0; i < rowContours.Length; i++)
        {
            var rowRect = Cv2.BoundingRect(rowContours[i]);
            //全宽度
            rowRect = new Rect(0, rowRect.Y, mask.Size().Width, rowRect.Height);
            // Stretching each row blob to the full width makes blobs at the same height fuse, so
            // the next contour search yields one contour per horizontal band.
            Cv2.Rectangle(lineImage, rowRect, new Scalar(255, 0, 0), -1, LineTypes.Link4, 0);
        }
        var bandContours = FindExternalContours(lineImage);

        // The band image is cleared and reused as the canvas for the lines, so lineImage ends up
        // holding only the 1 px lines.
        lineImage = (Mat)Mat.Zeros(lineImage.Size(), MatType.CV_8UC1);

        Cv2.Line((InputOutputArray)lineImage, new OpenCvSharp.Point(0, 0),
            new OpenCvSharp.Point(mask.Size().Width, 0), new Scalar(255, 0, 0), 1, LineTypes.Link8, 0);
        var topLine = new GridLine(new System.Drawing.Point(0, 0), new System.Drawing.Point(mask.Size().Width, 0));
        lines.Add(topLine);

        var lastY = -1;
        // The loop starts at the second-to-last contour and walks down to index 0, so the last
        // contour contributes only as a neighbour. The inner i < Length - 1 checks always hold
        // here, so each line sits midway between this band's top and the bottom of the next
        // contour in the array: a top of 40 and a neighbour bottom of 30 give a line at y 35.
        for (var i = bandContours.Length - 2; i >= 0; i--)
        {
            var band = Cv2.BoundingRect(bandContours[i]);
            var previousBottom = 0;
            if (i < bandContours.Length - 1)
            {
                var previousIndex = i + 1;
                var previous = Cv2.BoundingRect(bandContours[previousIndex]);
                previousBottom = previous.Y + previous.Height;
            }

            var y = band.Y;

            if (i < bandContours.Length - 1)
            {
                var middle = ((double)y + (double)previousBottom) / 2;
                y = (int)middle;
            }

            // A line closer than 4 px to the last line emitted is dropped. lastY starts at -1, so
            // the first candidate always passes; the top line at y 0 takes no part in this
            // comparison.
            if (lastY != -1)
            {
                var tooClose = Math.Abs(y - lastY) < 4;
                if (tooClose) continue;
            }
            lastY = y;

            Cv2.Line((InputOutputArray)lineImage, new OpenCvSharp.Point(0, y),
                new OpenCvSharp.Point(mask.Size().Width, y), new Scalar(255, 0, 0), 1, LineTypes.Link8, 0);
            var line = new GridLine(new System.Drawing.Point(0, y), new System.Drawing.Point(mask.Size().Width, y));
            lines.Add(line);
        }

        // The bottom line sits on the last pixel row, height - 1, so lines ends up ordered as top,
        // inner lines, bottom.
        Cv2.Line((InputOutputArray)lineImage, new OpenCvSharp.Point(0, mask.Size().Height - 1),
            new OpenCvSharp.Point(mask.Size().Width, mask.Size().Height - 1), new Scalar(255, 0, 0), 1, LineTypes.Link8, 0);
        var bottomLine = new GridLine(new System.Drawing.Point(0, mask.Size().Height - 1),
            new System.Drawing.Point(mask.Size().Width, mask.Size().Height - 1));
        lines.Add(bottomLine);
    }

    /// <summary>
    /// 获取跨行的块
    /// </summary>
    private Mat FilterRowBlocks(ref Mat image, ref List<System.Drawing.Rectangle> blocks, ref List<GridLine> lines)
    {
        // Each block's box is projected to x 0, and the block's band, grown by 3 px above and
        // below and made full width, collects every projected box it fully contains. If any two
        // collected boxes do not intersect, the block reaches across separate rows: it is erased
        // from the returned mask and added to blocks.
        var contours = FindExternalContours(image);
        var mask = (Mat)Mat.Zeros(image.Size(), MatType.CV_8UC1);
        var pairs = new List<RectPair>();
        for (var i = contours.Length - 1; i >= 0; i--)
        {
            var rect = Cv2.BoundingRect(contours[i]);
            Cv2.Rectangle(mask, rect, new Scalar(255, 255, 255), -1, LineTypes.Link4, 0);
            var pair = new RectPair();
            pair.boundingBox = rect;
            pair.projectedBox = new Rect(0, rect.Y, rect.Width, rect.Height);
            pairs.Add(pair);
        }

        for (var i = 0; i < pairs.Count; i++)
        {
            var band = pairs[i].projectedBox;
            var box = pairs[i].boundingBox;
            var hasSeparated = false;
            var contained = new List<Rect>();
            var expand = 3;
            //拓展当前行
            band = new Rect(0, band.Y - expand, image.Width, band.Height + expand * 2);
            for (var j = 0; j < pairs.Count; j++)
            {
                var other = pairs[j].projectedBox;
                if (band.Contains(other))
                    contained.Add(other);
            }

            for (var a = 0; a < contained.Count; a++)
            {
                var first = contained[a];
                for (var b = 0; b < contained.Count; b++)
                {
                    var second = contained[b];
                    // Every projected box starts at x 0, so two of them fail to intersect only
                    // when their vertical spans are apart.
                    if (!first.IntersectsWith(second)) hasSeparated = true;
                }
            }
            if (hasSeparated)
            {
                var block = new System.Drawing.Rectangle(box.X, box.Y, box.Width, box.Height);
                Cv2.Rectangle(mask, box, new Scalar(0, 0, 0), -1, LineTypes.Link4, 0);
                blocks.Add(block);
            }
        }

        return mask;
    }

    /// <summary>
    /// 获取跨列的块
    /// </summary>
    private Mat FilterColumnBlocks(ref Mat image, ref List<System.Drawing.Rectangle> blocks, ref List<GridLine> lines)
    {
        // This is the same test as FilterRowBlocks turned sideways: boxes are projected to y 0,
        // each band is grown by 3 px left and right and made full height, and a block is flagged
        // when two boxes inside its band are horizontally apart.
        var contours = FindExternalContours(image);
        var mask = (Mat)Mat.Zeros(image.Size(), MatType.CV_8UC1);
        var pairs = new List<RectPair>();
        for (var i = contours.Length - 1; i >= 0; i--)
        {
            var rect = Cv2.BoundingRect(contours[i]);
            Cv2.Rectangle(mask, rect, new Scalar(255, 255, 255), -1, LineTypes.Link4, 0);
            var pair = new RectPair();
            pair.boundingBox = rect;
            pair.projectedBox = new Rect(rect.X, 0, rect.Width, rect.Height);
            pairs.Add(pair);
        }

        for (var i = 0; i < pairs.Count; i++)
        {
            var band = pairs[i].projectedBox;
            var box = pairs[i].boundingBox;
            var hasSeparated = false;
            var contained = new List<Rect>();
            var expand = 3;
            //拓展当前列
            band = new Rect(band.X - expand, 0, band.Width + expand * 2, image.Height);
            for (var j = 0; j < pairs.Count; j++)
            {
                var other = pairs[j].projectedBox;
                if (band.Contains(other))
                    contained.Add(other);
            }

            for (var a = 0; a < contained.Count; a++)
            {
                var first = contained[a];
                for (var b = 0; b < contained.Count; b++)
                {
                    var second = contained[b];
                    if (!first.IntersectsWith(second)) hasSeparated = true;
                }
            }
            if (hasSeparated)
            {
                var block = new System.Drawing.Rectangle(box.X, box.Y, box.Width, box.Height);
                Cv2.Rectangle(mask, box, new Scalar(0, 0, 0), -1, LineTypes.Link4, 0);
                blocks.Add(block);
            }
        }

        return mask;
    }

    /// <summary>
    /// 获取列表格
    /// </summary>
    private void DetectColumnLines(Mat image, out Mat lineImage, ref List<System.Drawing.Rectangle> mergedBlocks, ref List<GridLine> lines)
    {
        // Mirrors DetectRowLines along x. Blocks whose horizontally overlapping neighbours start
        // too far apart go to mergedBlocks, the rest form full-height column bands, and vertical
        // lines are emitted at the left edge, between bands and at the right edge.
        var contours = FindExternalContours(image);
        var mask = (Mat)Mat.Zeros(image.Size(), MatType.CV_8UC1);
        var overlaps = new List<Rect>();
        for (var i = 0; i < contours.Length; i++)
        {
            overlaps.Clear();
            var isMerged = false;
            var rect = Cv2.BoundingRect(contours[i]);
            for (var j = 0; j < contours.Length; j++)
            {
                var other = Cv2.BoundingRect(contours[j]);
                if (other == rect) continue;

                var left = rect.X;
                var right = rect.X + rect.Width;
                var otherLeft = other.X;
                var otherRight = other.X + other.Width;

                //如果当前列和循环列left,right有相交
                var case1 = left <= otherLeft && otherLeft <= right && !(right > otherRight);
                var case2 = left <= otherLeft && otherLeft <= otherRight && !(otherRight > right);
                var case3 = otherLeft <= left && left <= otherRight && !(otherRight > right);
                var case4 = otherLeft <= left && left <= right && !(right > otherRight);
                if (case1 | case2 | case3 | case4)
                {
                    overlaps.Add(other);
                }
            }

            overlaps.Sort((first, second) => first.X.CompareTo(second.X));
            if (overlaps.Count > 0)
            {
                // This test adds 10 px of slack and, because the list is sorted by X, the
                // difference is never negative. Example: neighbours starting at x 0 (width 80) and
                // at x 100 give 100 > 90, so the block counts as spanning columns.
                if (overlaps[overlaps.Count - 1].X - overlaps[0].X > overlaps[0].Width + 10)
                    isMerged = true;
            }

            if (isMerged)
            {
                var merged = new System.Drawing.Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
                mergedBlocks.Add(merged);
                Cv2.Rectangle(mask, rect, new Scalar(0, 0, 0), -1, LineTypes.Link4, 0);
            }
            else
            {
                Cv2.Rectangle(mask, rect, new Scalar(255, 0, 0), -1, LineTypes.Link4, 0);
            }
        }

        var columnContours = FindExternalContours(mask);
        lineImage = (Mat)Mat.Zeros(mask.Size(), MatType.CV_8UC1);
        for (var i = 0; i < columnContours.Length; i++)
        {
            var columnRect = Cv2.BoundingRect(columnContours[i]);
            //全高度
            columnRect = new Rect(columnRect.X, 0, columnRect.Width, mask.Size().Height);
            Cv2.Rectangle(lineImage, columnRect, new Scalar(255, 0, 0), -1, LineTypes.Link4, 0);
        }
        var bandContours = FindExternalContours(lineImage);

        lineImage = (Mat)Mat.Zeros(lineImage.Size(), MatType.CV_8UC1);

        Cv2.Line((InputOutputArray)lineImage, new OpenCvSharp.Point(0, 0),
            new OpenCvSharp.Point(0, mask.Size().Height), new Scalar(255, 0, 0), 1, LineTypes.Link8, 0);
        var leftLine = new GridLine(new System.Drawing.Point(0, 0), new System.Drawing.Point(0, mask.Size().Height));
        lines.Add(leftLine);

        var lastX = -1;
        for (var i = bandContours.Length - 2; i >= 0; i--)
        {
            var band = Cv2.BoundingRect(bandContours[i]);
            var previousRight = 0;
            if (i < bandContours.Length - 1)
            {
                var previousIndex = i + 1;
                var previous = Cv2.BoundingRect(bandContours[previousIndex]);
                previousRight = previous.X + previous.Width;
            }

            var x = band.X;

            if (i < bandContours.Length - 1)
            {
                // Example: a band starting at x 200 next to one ending at x 150 gives a line at x
                // 175; the cast truncates, so a midpoint of 175.5 also becomes 175.
                var middle = ((double)x + (double)previousRight) / 2;
                x = (int)middle;
            }

            if (lastX != -1)
            {
                var tooClose = Math.Abs(x - lastX) < 4;
                if (tooClose) continue;
            }
            lastX = x;

            Cv2.Line((InputOutputArray)lineImage, new OpenCvSharp.Point(x, 0),
                new OpenCvSharp.Point(x, mask.Size().Height), new Scalar(255, 0, 0), 1, LineTypes.Link8, 0);
            var line = new GridLine(new System.Drawing.Point(x, 0), new System.Drawing.Point(x, mask.Size().Height));
            lines.Add(line);
        }

        // The right line sits on the last pixel column, width - 1.
        Cv2.Line((InputOutputArray)lineImage, new OpenCvSharp.Point(mask.Size().Width - 1, 0),
            new OpenCvSharp.Point(mask.Size().Width - 1, mask.Size().Height), new Scalar(255, 0, 0), 1, LineTypes.Link8, 0);
        var rightLine = new GridLine(new System.Drawing.Point(mask.Size().Width - 1, 0),
            new System.Drawing.Point(mask.Size().Width - 1, mask.Size().Height));
        lines.Add(rightLine);
    }

    private bool RefineTableBlocks(Mat image, List<TableDetectorBlock> blocks, out List<TableDetectorBlock> cells)
    {
        // On true, cells holds one entry per detected cell with the joined text of the blocks
        // under it, followed by the blocks that fell in no cell. Every false return that follows a
        // completed check leaves cells empty.
        cells = new List<TableDetectorBlock>();

        var gray = new Mat();
        Cv2.CvtColor(image, gray, ColorConversionCodes.RGB2GRAY);
        // 使用自适应阈值处理处理灰度图像，生成二值图像
        var binary = new Mat();
        // Inverting first makes dark ink the foreground. MeanC with a 15 px block and a constant
        // of -2 marks a pixel when it exceeds its local 15 by 15 mean by more than 2.
        Cv2.AdaptiveThreshold(~gray, binary, 255, AdaptiveThresholdTypes.MeanC, ThresholdTypes.Binary, 15, -2);

        //遮住文字块的中心部分
        for (var i = 0; i < blocks.Count; i++)
        {
            System.Drawing.Rectangle bounds = blocks[i].Bounds;
            // Blacking out the middle half of each text box, in both width and height, removes
            // most glyph strokes while keeping the box edges where ruling lines would run. A 100
            // by 40 box loses the region from x + 25 to x + 75 and from y + 10 to y + 30.
            var marginX = bounds.Width / 4;
            var marginY = bounds.Height / 4;
            var inner = new Rect(bounds.X + marginX, bounds.Y + marginY, bounds.Width - marginX * 2, bounds.Height - marginY * 2);
            Cv2.Rectangle(binary, inner, new Scalar(0, 0, 0), -1, LineTypes.Link4, 0);
        }

        var treeContours = FindTreeContours(binary);
        var minSize = 20;
        for (var i = 0; i < treeContours.Length; i++)
        {
            var rect = Cv2.BoundingRect(treeContours[i]);
            // Any contour whose box is under 60 px in both directions is erased; a long thin line
            // survives because one of its sides exceeds 60.
            if (rect.Width < minSize * 3 && rect.Height < minSize * 3)
            {
                Cv2.Rectangle(binary, rect, new Scalar(0, 0, 0), -1, LineTypes.Link4, 0);
            }
        }

        var horizontal = binary.Clone();
        var vertical = binary.Clone();

        var scale = 40;
        // The kernel is 1/40 of the image width: an 800 px wide image gives a 20 by 1 kernel, so
        // erosion keeps only horizontal runs at least 20 px long and the centred dilation restores
        // them. The second dilation uses an anchor at x 3 instead of the centre, so it thickens
        // the runs again with an offset.
        int horizontalSize = horizontal.Cols / scale;
        Mat horizontalKernel = Cv2.GetStructuringElement(MorphShapes.Rect, new OpenCvSharp.Size(horizontalSize, 1));
        //先腐蚀
        Cv2.Erode(horizontal, horizontal, horizontalKernel, new OpenCvSharp.Point(-1, -1), 1, BorderTypes.Constant);
        //在膨胀
        Cv2.Dilate(horizontal, horizontal, horizontalKernel, new OpenCvSharp.Point(-1, -1), 1, BorderTypes.Constant);
        Cv2.Dilate(horizontal, horizontal, horizontalKernel, new OpenCvSharp.Point(3, -1), 1, BorderTypes.Constant);

        scale = 40;
        // The vertical pass works the same way with rows / 40, so a 600 px tall image gives a 1 by
        // 15 kernel.
        int verticalSize = vertical.Rows / scale;
        Mat verticalKernel = Cv2.GetStructuringElement(MorphShapes.Rect, new OpenCvSharp.Size(1, verticalSize));
        //先腐蚀
        Cv2.Erode(vertical, vertical, verticalKernel, new OpenCvSharp.Point(-1, -1), 1, BorderTypes.Constant);
        //在膨胀
        Cv2.Dilate(vertical, vertical, verticalKernel, new OpenCvSharp.Point(-1, -1), 1, BorderTypes.Constant);
        Cv2.Dilate(vertical, vertical, verticalKernel, new OpenCvSharp.Point(-1, 3), 1, BorderTypes.Constant);

        //横竖线合并
        var combined = (Mat)(horizontal + vertical);
        //横竖线交点
        var joints = new Mat();
        // Pixels where a horizontal line and a vertical line overlap are the table's crossings.
        Cv2.BitwiseAnd(horizontal, vertical, joints);

        var result = true;

        OpenCvSharp.Point[][] contours;
        HierarchyIndex[] hierarchy;
        Cv2.FindContours((InputArray)combined, out contours, out hierarchy, RetrievalModes.External,
            ContourApproximationModes.ApproxSimple, new OpenCvSharp.Point(0, 0));
        var boxes = new Rect[contours.Length];
        // Every outer line structure must have an area of at least 100 and contain at least 4
        // crossing blobs, as a closed rectangle has at its corners; a single failure ends the
        // method with false.
        for (var i = 0; i < contours.Length; i++)
        {
            double area = Cv2.ContourArea(contours[i]);
            if (area < 100)
            {
                result = false;
                return result;
            }
            boxes[i] = Cv2.BoundingRect(contours[i]);

            // 截取交点图片
            var jointRegion = joints.SubMat(boxes[i]);
            OpenCvSharp.Point[][] jointContours;
            HierarchyIndex[] jointHierarchy;
            Cv2.FindContours((InputArray)jointRegion, out jointContours, out jointHierarchy, RetrievalModes.CComp,
                ContourApproximationModes.ApproxSimple);
            if (jointContours.Length < 4)
            {
                result = false;
                return result;
            }
        }

        // A second search uses the full tree so that inner cells are found. The loop bound skips
        // index 0, contours under 100 px of area are skipped, and so is any box covering more than
        // half the image, such as an outer frame. Each kept box is pulled in by 5 px on every
        // side, so a 120 by 40 box becomes a 110 by 30 cell.
        Cv2.FindContours((InputArray)combined, out contours, out hierarchy, RetrievalModes.Tree,
            ContourApproximationModes.ApproxSimple, new OpenCvSharp.Point(0, 0));
        boxes = new Rect[contours.Length];
        //从后往前遍历所有轮廓
        for (var i = contours.Length - 1; i >= 1; i--)
        {
            if (Cv2.ContourArea(contours[i]) < 100) continue;
            boxes[i] = Cv2.BoundingRect(contours[i]);
            // Width * Height is computed as an int before it is widened to double.
            double boxArea = boxes[i].Width * boxes[i].Height;
            double imageArea = image.Width * image.Height;
            if (boxArea / imageArea > 0.5)
                continue;

            var inset = 5;
            var inner = new Rect(boxes[i].Location.X + inset, boxes[i].Location.Y + inset,
                boxes[i].Size.Width - inset * 2, boxes[i].Size.Height - inset * 2);
            var cell = new TableDetectorBlock();
            cell.Bounds = new System.Drawing.Rectangle(inner.X, inner.Y, inner.Width, inner.Height);
            cells.Add(cell);
        }

        var merged = new List<TableDetectorBlock>();
        var remaining = new List<TableDetectorBlock>();

        for (var i = 0; i < blocks.Count; i++)
        {
            remaining.Add(blocks[i]);
        }

        for (var i = 0; i < cells.Count; i++)
        {
            var cell = cells[i];
            var text = string.Empty;
            for (var j = 0; j < blocks.Count; j++)
            {
                // Text boxes are shrunk by 4 px before the overlap test, so a box that only grazes
                // a cell's border does not join that cell. A text is skipped only when it equals
                // the whole string gathered so far: a cell holding "A" skips a second "A", but a
                // cell holding "AB" appends "A" and becomes "ABA".
                var blockBounds = blocks[j].Bounds;
                var inset = 4;
                var shrunk = new System.Drawing.Rectangle(blockBounds.X + inset, blockBounds.Y + inset,
                    blockBounds.Width - inset * 2, blockBounds.Height - inset * 2);
                var cellBounds = cell.Bounds;
                if (cellBounds.IntersectsWith(shrunk))
                {
                    if (text != blocks[j].Text)
                        text += blocks[j].Text;
                    // A box that meets several cells lends its text to each of them and is removed
                    // from remaining only once.
                    remaining.Remove(blocks[j]);
                }
            }

            var refined = new TableDetectorBlock();
            var insetX = 10;
            var insetY = 1;
            // The output cell is the detected cell pulled in by a further 10 px at each side and 1
            // px at the top and bottom.
            refined.Bounds = new System.Drawing.Rectangle(cell.Bounds.X + insetX, cell.Bounds.Y + insetY,
                cell.Bounds.Width - insetX * 2, cell.Bounds.Height - insetY * 2);
            refined.Text = text;
            merged.Add(refined);
        }

        //获取剩余的文字块
        for (var i = 0; i < remaining.Count; i++)
        {
            merged.Add(remaining[i]);
        }

        // With no cells the result is false and cells stays empty; otherwise cells is replaced by
        // the refined cells followed by the leftover blocks.
        if (cells.Count == 0)
            result = false;
        else
            cells = merged;
        return result;
    }

    public bool TryRefineBitmapBlocks(Bitmap bitmap, List<TableDetectorBlock> blocks, out List<TableDetectorBlock> cells)
    {
        // The conversion runs outside the try, so a failure there reaches the caller, while
        // anything thrown inside RefineTableBlocks becomes false.
        Mat image = BitmapConverter.ToMat(bitmap);
        cells = new List<TableDetectorBlock>();
        try
        {
            return RefineTableBlocks(image, blocks, out cells);
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// 获得识别的表格单元格
    /// </summary>
    public void BuildTableCells(Bitmap picture, List<TableDetectorBlock> data, System.Drawing.Point pTopLeft)
    {
        // OriginalBounds gets a copy of each block's current bounds, since Rectangle is a struct;
        // sourceBlocks is a new list that holds the same block objects.
        foreach (TableDetectorBlock block in data)
        {
            block.OriginalBounds = block.Bounds;
        }

        List<TableDetectorBlock> sourceBlocks = data.Select(block => block).ToList();

        Mat source = BitmapConverter.ToMat(picture);
        var gray = new Mat();
        Cv2.CvtColor(source, gray, ColorConversionCodes.RGB2GRAY);

        var binary = new Mat();
        // Uses the same threshold as RefineTableBlocks, but here the input is the drawn outline
        // image, so the outlines are the foreground.
        Cv2.AdaptiveThreshold(~gray, binary, 255, AdaptiveThresholdTypes.MeanC, ThresholdTypes.Binary, 15, -2);

        #region 删除高度十像素以下的块
        // Blobs under 10 px high end up absent, because drawing black on the freshly zeroed image
        // leaves it blank. Taller blobs are redrawn as filled boxes widened by 4 px on each side,
        // so blocks about 8 px apart or closer horizontally fuse into one.
        int minHeight = 10;
        var contours = FindExternalContours(binary);
        binary = (Mat)Mat.Zeros(binary.Size(), MatType.CV_8UC1);
        for (var i = 0; i < contours.Length; i++)
        {
            var rect = Cv2.BoundingRect(contours[i]);
            if (rect.Height < minHeight)
            {
                Cv2.Rectangle(binary, rect, new Scalar(0, 0, 0), -1, LineTypes.Link4, 0);
            }
            else
            {
                int expand = 4;
                rect = new Rect(rect.X - expand, rect.Y, rect.Width + expand * 2, rect.Height);
                Cv2.Rectangle(binary, rect, new Scalar(255, 0, 0), -1, LineTypes.Link4, 0);
            }
        }
        #endregion

        // Refilling the bounding boxes of the fused blobs produces solid rectangles, which is the
        // input both line detectors work on.
        var blockContours = FindExternalContours(binary);
        var blockImage = (Mat)Mat.Zeros(binary.Size(), MatType.CV_8UC1);
        for (var i = 0; i < blockContours.Length; i++)
        {
            var rect = Cv2.BoundingRect(blockContours[i]);
            Cv2.Rectangle(blockImage, rect, new Scalar(255, 0, 0), -1, LineTypes.Link4, 0);
        }

        var rowSpanBlocks = new List<System.Drawing.Rectangle>();
        var rowLines = new List<GridLine>();
        var columnSpanBlocks = new List<System.Drawing.Rectangle>();
        var columnLines = new List<GridLine>();

        #region 获取行表格
        Mat rowImage = new Mat();
        // Both detectors read the same block image, and each fills its own list of spanning blocks
        // and its own list of lines.
        DetectRowLines(blockImage, out rowImage, ref rowSpanBlocks, ref rowLines);
        #endregion

        #region 获取列表格
        Mat columnImage = new Mat();
        DetectColumnLines(blockImage, out columnImage, ref columnSpanBlocks, ref columnLines);
        #endregion

        var rowPoints = new List<System.Drawing.Point>();
        var columnPoints = new List<System.Drawing.Point>();
        var grid = new List<List<CellCandidate>>();

        // rowPoints is filled column by column: entry i * rowCount + j is where column line i
        // crosses row line j, so its first rowCount entries lie on the left edge and give each row
        // line's Y. columnPoints is filled row by row, so its first columnCount entries lie on the
        // top line and give each column line's X. With 3 row lines and 4 column lines,
        // rowPoints[0..2] are the row Ys and columnPoints[0..3] are the column Xs.
        for (var i = 0; i < columnLines.Count; i++)
        {
            var columnLine = columnLines[i];
            for (var j = 0; j < rowLines.Count; j++)
            {
                var rowLine = rowLines[j];
                var crossing = IntersectSegments(columnLine, rowLine);
                rowPoints.Add(crossing);
            }
        }

        for (var i = 0; i < rowLines.Count; i++)
        {
            var rowLine = rowLines[i];
            for (var j = 0; j < columnLines.Count; j++)
            {
                var columnLine = columnLines[j];
                var crossing = IntersectSegments(rowLine, columnLine);
                columnPoints.Add(crossing);
            }
        }

        var table = new TableModels.TableInfo();
        grid.Clear();
        // n lines bound n - 1 rows or columns; the outer lines are always added, so each count is
        // at least 1.
        table.rows = rowLines.Count - 1;
        table.columns = columnLines.Count - 1;

        for (var row = 0; row < rowLines.Count - 1; row++)
        {
            var rowCells = new List<CellCandidate>();
            for (var column = 0; column < columnLines.Count - 1; column++)
            {
                int inset = 0;
                // Each grid cell runs from one line to the next. With column Xs 0, 120 and 300 and
                // row Ys 0 and 35, cell (0,1) starts at x 120, y 0 and is 180 wide and 35 high;
                // inset is 0, so neighbouring cells share edges.
                var cellRect = new System.Drawing.Rectangle(
                    columnPoints[column].X + inset,
                    rowPoints[row].Y + inset,
                    columnPoints[column + 1].X - columnPoints[column].X - inset * 2,
                    rowPoints[row + 1].Y - rowPoints[row].Y - inset * 2);

                var cell = new CellCandidate();
                cell.Rect = cellRect;
                cell.EndRow = row;
                cell.StartRow = row;
                cell.EndColumn = column;
                cell.StartColumn = column;

                var text = string.Empty;
                // Text boxes are in source coordinates, so they are shifted by the crop origin
                // before the containment test. Only boxes wholly inside the cell count and the
                // last match wins; this text is later replaced by the joined text built in the
                // output loop.
                for (var k = 0; k < data.Count; k++)
                {
                    var bounds = data[k].Bounds;
                    var shifted = new System.Drawing.Rectangle(bounds.X - pTopLeft.X, bounds.Y - pTopLeft.Y, bounds.Width, bounds.Height);
                    if (cellRect.Contains(shifted))
                    {
                        text = data[k].Text;
                    }
                }
                cell.Text = text;
                rowCells.Add(cell);
            }
            grid.Add(rowCells);
        }

        //将跨行、跨列的块扩展到所覆盖的单元格
        for (var row = 0; row < grid.Count; row++)
        {
            // Each spanning block grows to the union of itself and every cell it touches, visited
            // in row-major order. A grown block is tested against later cells at its new size, so
            // a block lying inside cells (0,0) and (1,0) becomes at least their combined
            // rectangle.
            for (var column = 0; column < grid[row].Count; column++)
            {
                var cell = grid[row][column];
                for (var k = 0; k < rowSpanBlocks.Count; k++)
                {
                    var block = rowSpanBlocks[k];
                    if (block.IntersectsWith(cell.Rect))
                        rowSpanBlocks[k] = System.Drawing.Rectangle.Union(block, cell.Rect);
                }

                for (var k = 0; k < columnSpanBlocks.Count; k++)
                {
                    var block = columnSpanBlocks[k];
                    if (block.IntersectsWith(cell.Rect))
                        columnSpanBlocks[k] = System.Drawing.Rectangle.Union(block, cell.Rect);
                }
            }
        }

        // Column-spanning blocks also absorb the row-spanning blocks they meet. Each union starts
        // from the column block as it was before this inner loop, so when several row blocks meet
        // it, the union with the last of them is the one kept.
        for (var i = 0; i < columnSpanBlocks.Count; i++)
        {
            var columnBlock = columnSpanBlocks[i];
            for (var j = 0; j < rowSpanBlocks.Count; j++)
            {
                if (columnBlock.IntersectsWith(rowSpanBlocks[j]))
                    columnSpanBlocks[i] = System.Drawing.Rectangle.Union(columnBlock, rowSpanBlocks[j]);
            }
        }

        #region 合并跨列单元格
        // For each column-spanning block, the cells it touches are hidden and grouped by grid row.
        // In each group the first cell, which is the leftmost, is revived, stretched to the right
        // edge of the last touched cell and given its EndColumn, so a block over columns 1 to 3 in
        // row 2 leaves one cell at (2,1) with EndColumn 3. A later block can hide a cell that an
        // earlier block revived.
        for (var i = 0; i < columnSpanBlocks.Count; i++)
        {
            var columnBlock = columnSpanBlocks[i];
            var mergedRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            var groups = new List<List<CellCandidate>>();
            for (var row = 0; row < grid.Count; row++)
            {
                var group = new List<CellCandidate>();
                var found = false;
                for (var column = 0; column < grid[row].Count; column++)
                {
                    var cell = grid[row][column];
                    if (columnBlock.IntersectsWith(cell.Rect))
                    {
                        cell.IsHidden = true;
                        group.Add(cell);
                        found = true;
                    }
                }
                if (found)
                    groups.Add(group);
            }

            for (var g = 0; g < groups.Count; g++)
            {
                for (var k = 0; k < groups[g].Count; k++)
                {
                    var group = groups[g];
                    var first = group[0];
                    var last = group[group.Count - 1];
                    mergedRect = new System.Drawing.Rectangle(first.Rect.X, first.Rect.Y,
                        last.Rect.X + last.Rect.Width - first.Rect.X,
                        last.Rect.Y + last.Rect.Height - first.Rect.Y);

                    for (var row = 0; row < grid.Count; row++)
                    {
                        for (var column = 0; column < grid[row].Count; column++)
                        {
                            if (ReferenceEquals(grid[row][column], group[0]))
                            {
                                grid[row][column].EndColumn = last.EndColumn;
                                grid[row][column].Rect = mergedRect;
                                grid[row][column].IsHidden = false;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        var cells = new List<CellCandidate>();
        foreach (List<CellCandidate> rowCells in grid)
        {
            cells.AddRange(rowCells);
        }
        // Only visible cells go on to the row merge; the list stays in row-major order, so the
        // first covered cell below is the top-left one.
        cells.RemoveAll(cell => cell.IsHidden);

        #region 合并跨行单元格
        // Applies the same merge for row-spanning blocks over the flat list: every visible cell
        // the block touches is hidden, and the first one in list order is stretched to the last
        // one and takes its EndRow. Each row block must touch at least one cell, because
        // covered[0] is read directly.
        for (var i = 0; i < rowSpanBlocks.Count; i++)
        {
            var rowBlock = rowSpanBlocks[i];
            var mergedRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            var covered = new List<CellCandidate>();
            foreach (CellCandidate cell in cells)
            {
                if (rowBlock.IntersectsWith(cell.Rect))
                {
                    cell.IsHidden = true;
                    covered.Add(cell);
                }
            }

            var first = covered[0];
            var last = covered[covered.Count - 1];
            // The merged rectangle runs from the first cell's top-left corner to the last cell's
            // bottom-right corner: (0,35,120,40) and (0,75,120,40) give (0,35,120,80).
            mergedRect = new System.Drawing.Rectangle(first.Rect.X, first.Rect.Y,
                last.Rect.X + last.Rect.Width - first.Rect.X,
                last.Rect.Y + last.Rect.Height - first.Rect.Y);

            for (var k = 0; k < cells.Count; k++)
            {
                if (ReferenceEquals(cells[k], covered[0]))
                {
                    cells[k].EndRow = covered[covered.Count - 1].EndRow;
                    cells[k].Rect = mergedRect;
                    cells[k].IsHidden = false;
                }
            }
        }
        #endregion

        cells.RemoveAll(cell => cell.IsHidden);

        // Output cells keep inclusive grid spans and rectangles in crop coordinates.
        table.cells = new List<TableModels.CellInfo>();
        foreach (CellCandidate cell in cells)
        {
            var cellInfo = new TableModels.CellInfo()
            {
                text = cell.Text,
                rect = cell.Rect,
                start_row = cell.StartRow,
                end_row = cell.EndRow,
                start_column = cell.StartColumn,
                end_column = cell.EndColumn
            };

            string tempTxt = string.Empty;
            bool isFirst = false;
            // The final text joins, in sourceBlocks order, every box whose shifted bounds lie
            // wholly inside the final, possibly merged, rectangle; a cell with no such box gets an
            // empty string.
            foreach (TableDetectorBlock block in sourceBlocks)
            {
                var bounds = block.Bounds;
                var shifted = new System.Drawing.Rectangle(bounds.X - pTopLeft.X, bounds.Y - pTopLeft.Y, bounds.Width, bounds.Height);
                if (cell.Rect.Contains(shifted))
                {
                    if (isFirst == false)
                    {
                        tempTxt = String.Empty;
                        isFirst = true;
                    }

                    // Each text is followed by a comma; the last one is trimmed below. Two blocks
                    // give "A,B".
                    tempTxt = tempTxt + block.Text + ",";
                }
            }
            // Removes the trailing comma and then any surrounding whitespace.
            cellInfo.text = tempTxt.TrimEnd(',').Trim();
            table.cells.Add(cellInfo);
        }

        // Newtonsoft writes the properties under their names as declared, so the keys are cells,
        // columns, rows, text, start_row and so on.
        string json = JsonConvert.SerializeObject(table);
        ResultJson = json;
    }

    /// <summary>
    /// Convenience form that builds the two segments from four points.
    /// </summary>
    public static System.Drawing.Point IntersectLinePoints(System.Drawing.Point first, System.Drawing.Point second, System.Drawing.Point third, System.Drawing.Point fourth)
    {
        var crossing = IntersectSegments(new GridLine(first, second), new GridLine(third, fourth));
        return crossing;
    }

    public static System.Drawing.Point IntersectSegments(GridLine first, GridLine second)
    {
        // Intersection returns the crossing point, or null when the segments do not meet, so
        // callers must pass segments that cross; the grid lines built here run edge to edge, so
        // each row line meets each column line. Convert.ToInt32 rounds to the nearest integer and
        // sends halves to the even neighbour.
        var firstSegment = new NetTopologySuite.Geometries.LineSegment(first.Start.X, first.Start.Y, first.End.X,
                        first.End.Y);
        var secondSegment = new NetTopologySuite.Geometries.LineSegment(second.Start.X, second.Start.Y, second.End.X,
                        second.End.Y);
        var crossing = firstSegment.Intersection(secondSegment);
        var point = new System.Drawing.Point(Convert.ToInt32(crossing.X), Convert.ToInt32(crossing.Y));
        return point;
    }

    /// <summary>
    /// 表格线段
    /// </summary>
    public sealed class GridLine
    {
        /// <summary>
        /// Endpoints are in crop pixel coordinates: row lines run from x 0 to the image width, and
        /// column lines from y 0 to the image height.
        /// </summary>
        public System.Drawing.Point Start;
        public System.Drawing.Point End;

        public GridLine(System.Drawing.Point start, System.Drawing.Point end)
        {
            Start = start;
            End = end;
        }
    }

    public sealed class EmptyMarker
    {
        public EmptyMarker()
        {
        }
    }

    public sealed class CellCandidate
    {
        /// <summary>
        /// Row and column spans are inclusive grid indices, so a plain cell has equal start and end
        /// values.
        /// </summary>
        public int StartRow { get; set; }
        public int EndRow { get; set; }
        public int StartColumn { get; set; }
        public int EndColumn { get; set; }

        public string Text { get; set; }

        public System.Drawing.Rectangle Rect { get; set; }

        /// <summary>
        /// Set on cells absorbed into a merged cell; hidden cells are dropped before output.
        /// </summary>
        public bool IsHidden { get; set; } = false;
    }

    public sealed class RectPair
    {
        /// <summary>
        /// boundingBox is the block as found; projectedBox is the same size moved to x 0 for the
        /// row test or to y 0 for the column test.
        /// </summary>
        public Rect boundingBox;
        public Rect projectedBox;
    }

    /// <summary>
    /// json表单
    /// </summary>
    public sealed class TableModels
    {
        /// <summary>
        /// Describes one output cell; rect is in crop coordinates, so adding the crop origin gives
        /// the position in the source image.
        /// </summary>
        public sealed class CellInfo
        {
            public string text { get; set; }
            public int start_row { get; set; }

            public System.Drawing.Rectangle rect { get; set; }
            public bool ishide { get; set; } = false;
            public int end_row { get; set; }
            public int start_column { get; set; }
            public int end_column { get; set; }
        }

        /// <summary>
        /// 解析结果json对象
        /// </summary>
        public sealed class TableInfo
        {
            /// <summary>
            /// rows and columns give the grid size before merging, while cells holds only the
            /// visible, possibly merged, cells.
            /// </summary>
            public List<CellInfo> cells { get; set; }

            public int columns { get; set; }

            public int rows { get; set; }
        }
    }
}
