/*
 * Keeps a rectangular selection with eight resize handles, hit-tests and resizes it, and paints it
 * as an overlay: shading outside the selection, a blue outline, handle squares and a text label.
 * Handles are numbered 1 to 8 clockwise from the top-left corner, and GetHandlePoint,
 * GetHandleCursor and ResizeHandle all use that numbering. GetHandleIndexAt and HitTestHandle
 * return a handle number, 0 for a hit on the region itself, or -1 for a miss. ResizeHandle can
 * leave a negative width or height until Normalize is called, while drawing and hit tests work on
 * a normalized copy. Draw publishes the rectangle to OverlayState and picks its colours and label
 * by comparing ScreenCatcher.GetActiveTool() with a StringTable entry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

public sealed partial class EditableSelectionRegion : ReportBase
{
    /// <summary>
    /// Chains to the four-int constructor so that ApplyDefaults also runs for a default 1x1 region
    /// at the origin.
    /// </summary>
    public EditableSelectionRegion()
        : this(0, 0, 1, 1)
    {

    }
    private Rectangle bounds = new Rectangle();
    /// <summary>
    /// When set, the next Draw of a rectangle that is not sizable fills the whole client area with
    /// the shade brush and then clears this flag.
    /// </summary>
    public bool needsClear = false;
    private bool hasHandles = true;
    public bool showHandles = true;
    /// <summary>
    /// Switches HitTest between matching anywhere inside the grown rectangle and matching only a
    /// 10-pixel band around the edge.
    /// </summary>
    private bool inflatedHitTest = false;
    public EditableSelectionRegion(int x, int y, int cx, int cy)
    {
        bounds.X = x;
        bounds.Y = y;
        bounds.Width = cx;
        bounds.Height = cy;
        ApplyDefaults();
    }
    public EditableSelectionRegion(Rectangle rect)
    {
        bounds = rect;
        ApplyDefaults();
    }
    /// <summary>
    /// Grows the normalized bounds on every side by the DPI-scaled 3 px when handles are on. For
    /// example, (10,10,100,50) with a scaled value of 3 becomes (7,7,106,56).
    /// </summary>
    public override Rectangle GetPaddedBounds()
    {
        Rectangle rect = DrawingExtensions.Normalized(GetBounds());
        if (hasHandles)
        {
            int nWidth = DpiHelper.ScaleByDpi(3);
            rect.Inflate(nWidth, nWidth);
        }
        return rect;
    }
    /// <summary>
    /// Uses a fixed, unscaled 10 px on each side, so (10,10,100,50) becomes (0,0,120,70).
    /// </summary>
    public Rectangle GetInflatedBounds()
    {
        Rectangle rect = DrawingExtensions.Normalized(GetBounds());
        rect.Inflate(10, 10);
        return rect;
    }
    /// <summary>
    /// Copies the rect area of img into a new bitmap of the same size, which the caller must
    /// dispose. Nearest-neighbour sampling with a half-pixel offset copies pixels without blending
    /// them, and areas that img does not cover stay transparent.
    /// </summary>
    public Bitmap RenderThumbnail(System.Drawing.Image img, Rectangle rect)
    {
        Rectangle r1 = new Rectangle(0, 0, rect.Width, rect.Height);
        Bitmap bmp = new Bitmap(r1.Width, r1.Height);
        Graphics g = Graphics.FromImage(bmp);
        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
        g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
        g.Clear(Color.FromArgb(0, 0, 0, 0));
        g.DrawImage(img, r1, rect, GraphicsUnit.Pixel);
        g.Dispose();
        return bmp;
    }
    public override Rectangle GetBounds()
    {
        return bounds;
    }

    public override void SetBounds(Rectangle rect)
    {
        bounds = rect;
    }
    public void SetBoundsValues(int x, int y, int cx, int cy)
    {
        bounds.X = x;
        bounds.Y = y;
        bounds.Width = cx;
        bounds.Height = cy;
    }
    /// <summary>
    /// The Rectangle struct is assigned by value, so the clone's bounds are independent;
    /// base.CopyTo then copies the base class state.
    /// </summary>
    public override ReportBase Clone()
    {
        EditableSelectionRegion rectangleTrackerV2 = new EditableSelectionRegion();
        rectangleTrackerV2.bounds = bounds;
        base.CopyTo(rectangleTrackerV2);
        return rectangleTrackerV2;
    }

    /// <summary>
    /// Semi-transparent dark brush (alpha 80) used to shade the area outside the selection; each
    /// caller disposes it.
    /// </summary>
    protected System.Drawing.Brush CreateHandleBrush()
    {
        return new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(80, 20, 20, 20));
    }
    public override void Draw(Graphics g)
    {
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
        Rectangle rect = DrawingExtensions.Normalized(GetBounds());
        if (DrawingExtensions.IsSizable(rect))
        {
            // The normalized rectangle is published to OverlayState before anything is drawn.
            OverlayState.Bounds = rect;
            // When the topmost flag is set, this pass paints nothing and clears the flag, so the
            // next Draw paints normally.
            if (!OverlayState.GetTopmost())
            {
                using (System.Drawing.Brush br = CreateHandleBrush())
                using (Pen pen = new Pen(ThemeColors.HighlightBlue, DpiHelper.ScaleByDpi(1)))
                using (SolidBrush curBrush = new SolidBrush(ThemeColors.HighlightBlue))
                using (GraphicsPath path = new GraphicsPath())
                {
                    if (ScreenCatcher.GetActiveTool() == StringTable.ays(1503818210))
                    {
                        pen.Color = System.Drawing.Color.DodgerBlue;
                        curBrush.Color = System.Drawing.Color.DodgerBlue;
                    }
                    // A GraphicsPath fills with the Alternate mode by default, so the area inside
                    // both rectangles (the selection) is left clear and only the client area
                    // around it is shaded.
                    path.AddRectangle(rect);
                    path.AddRectangle(OverlayState.GetClientArea());
                    g.FillPath(br, path);
                    g.DrawRectangle(pen, rect);
                    for (int i = 1; i <= GetHandleCount(); i++)
                    {
                        g.FillRectangle(curBrush, GetHandleSquare(i));
                    }
                }
                if (ScreenCatcher.GetActiveTool() == StringTable.ays(1503818210))
                {
                    DrawTopLabel(g, DrawingExtensions.Expand(rect, 1));
                }
                else
                {
                    DrawBottomLabel(g, DrawingExtensions.Expand(rect, 1));
                }
            }
            else
            {
                OverlayState.SetTopmost(false);
            }
        }
        else
        {
            // A rectangle that is not sizable either gets a one-time full shade, when needsClear
            // is set, or hands painting to OverlayState.Current.
            if (needsClear)
            {
                using (System.Drawing.Brush br = CreateHandleBrush())
                {
                    g.FillRectangle(br, OverlayState.GetClientArea());
                }
                needsClear = false;
            }
            else
            {
                OverlayState.Current.DrawOverlay(g);
            }
        }
    }

    /// <summary>
    /// Puts the active tool's name 6 unscaled pixels above the rectangle. If that would cross the
    /// client area's top, it puts the label at the rectangle's top edge instead, and it shifts the
    /// label left to keep its right edge inside the client width. For example, with rect.Y 100, a
    /// text height of 16 and a client top of 0, the label goes at y 78; with rect.Y 10 it goes at y
    /// 10.
    /// </summary>
    private void DrawTopLabel(Graphics g, Rectangle _rect)
    {
        int nWidth = 0;
        string strText = ScreenCatcher.GetActiveTool();
        Font font = new Font(StringTable.ays(1503818032), 9);

        int _top = 6;

        SizeF stext = g.MeasureString(strText, font);
        Size sText = stext.ToSize();

        int nTEST = _rect.Y - _top - sText.Height;
        Point fPoint = new Point();
        if (nTEST < OverlayState.GetClientArea().Y)
        {
            fPoint = new Point(_rect.X, _rect.Y);
        }
        else
        {
            fPoint = new Point(_rect.X, _rect.Y - _top - sText.Height);
        }

        int nTEST2 = fPoint.X + sText.Width;
        if (nTEST2 >= OverlayState.GetClientArea().Width)
        {
            fPoint.X = OverlayState.GetClientArea().Width - sText.Width;
        }

        Rectangle fTextRect = new Rectangle(fPoint.X, fPoint.Y, sText.Width, sText.Height);

        fTextRect = FindAutoSizeRect(fTextRect);
        nWidth = DpiHelper.ScaleByDpi(2);
        // The dark backing starts at the rectangle's left edge and is padded by nWidth, and the
        // text is then moved right by twice nWidth so it sits inside the backing.
        g.FillRectangle(new SolidBrush(Color.FromArgb(100, 20, 20, 20)), new Rectangle(_rect.X, fTextRect.Y - nWidth, fTextRect.Width + nWidth * 2, fTextRect.Height + nWidth * 2));
        fTextRect.Location = new Point(fTextRect.Location.X + nWidth*2, fTextRect.Location.Y);

   
        DrawingExtensions.DrawTextWithShadow(g, strText, fTextRect.Location, font, Brushes.White, Brushes.Black);
    }
    /// <summary>
    /// Shows the rectangle's X, Y, Width and Height through a format string from StringTable. Like
    /// DrawTopLabel, it places the text above the rectangle, here with a DPI-scaled 6 px gap. If
    /// there is no room above, it moves the label inside at the top edge and indents it by the gap.
    /// It draws no backing box.
    /// </summary>
    private void DrawBottomLabel(Graphics g, Rectangle _rect)
    {
        string strText = string.Format(StringTable.ays(1503818451), _rect.X, _rect.Y, _rect.Width,_rect.Height);
        Font font = new Font(StringTable.ays(1503818549), 9);
        int nWidth = DpiHelper.ScaleByDpi(6);

        SizeF stext = g.MeasureString(strText, font);
        Size sText = stext.ToSize();
        int nTEST = _rect.Y - nWidth - sText.Height;
        Point fPoint = new Point();
        if (nTEST < OverlayState.GetClientArea().Y)
        {
            fPoint = new Point(_rect.X + nWidth, _rect.Y);
        }
        else
        {
            fPoint = new Point(_rect.X, _rect.Y - nWidth - sText.Height);
        }

        int nTEST2 = fPoint.X + sText.Width;
        if (nTEST2 >= OverlayState.GetClientArea().Width)
        {
            fPoint.X = OverlayState.GetClientArea().Width - sText.Width;
        }

        Rectangle fTextRect = new Rectangle(fPoint.X, fPoint.Y, sText.Width, sText.Height);
        fTextRect = FindAutoSizeRect(fTextRect);
        DrawingExtensions.DrawTextWithShadow(g, strText, fTextRect.Location, font, Brushes.White, Brushes.Black);
    
    }

    /// <summary>
    /// Same as SetBoundsValues but protected. ResizeHandle uses it and it does not normalize.
    /// </summary>
    protected void SetBoundsInternal(int x, int y, int cx, int cy)
    {
        bounds.X = x;
        bounds.Y = y;
        bounds.Width = cx;
        bounds.Height = cy;
    }

    public override int GetHandleCount()
    {
        return 8;
    }

    public override ShapeKind Describe()
    {
        return ShapeKind.Rectangle;
    }

    /// <summary>
    /// Works on the raw bounds, and integer division floors the centre. For example, with bounds
    /// (10,20,100,50), handle 4 is (110,45). An unknown number falls back to the top-left corner.
    /// </summary>
    public override Point GetHandlePoint(int nHandle)
    {
        int x, y;
        int xCenter = bounds.X + bounds.Width / 2;
        int yCenter = bounds.Y + bounds.Height / 2;
        x = bounds.X; y = bounds.Y;
        switch (nHandle)
        {
            case 1:
                x = bounds.X;
                y = bounds.Y;
                break;
            case 2:
                x = xCenter;
                y = bounds.Y;
                break;
            case 3:
                x = bounds.Right;
                y = bounds.Y;
                break;
            case 4:
                x = bounds.Right;
                y = yCenter;
                break;
            case 5:
                x = bounds.Right;
                y = bounds.Bottom;
                break;
            case 6:
                x = xCenter;
                y = bounds.Bottom;
                break;
            case 7:
                x = bounds.X;
                y = bounds.Bottom;
                break;
            case 8:
                x = bounds.X;
                y = yCenter;
                break;
        }
        return new Point(x, y);
    }

    /// <summary>
    /// Checks handle squares only while the region is selected. Otherwise only the body hit test
    /// can match, giving 0, or -1 for a miss.
    /// </summary>
    public override int GetHandleIndexAt(Point point)
    {
        if (this.IsSelected())
        {
            for (int i = 1; i <= GetHandleCount(); ++i)
            {
                if (GetHandleSquare(i).Contains(point))
                {
                    return i;
                }
            }
        }
        if (HitTest(point))
        {
            return 0;
        }
        return -1;
    }

    /// <summary>
    /// Same as GetHandleIndexAt but checks the handle squares whether or not the region is
    /// selected.
    /// </summary>
    public override int HitTestHandle(Point point)
    {
        for (int i = 1; i <= GetHandleCount(); ++i)
        {
            if (GetHandleSquare(i).Contains(point))
            {
                return i;
            }
        }
        if (HitTest(point))
        {
            return 0;
        }
        return -1;
    }

    /// <summary>
    /// The outer rectangle extends 5 px past each edge and the inner one is inset 5 px. For
    /// example, for (100,100,200,100) the outer is (95,95,210,110) and the inner is
    /// (105,105,190,90), so the point (150,150) misses in edge mode and hits in inflated mode. If
    /// the rectangle is under 10 px wide or high, the inner rectangle's size is zero or negative,
    /// it contains no point, and the whole outer area counts.
    /// </summary>
    public override bool HitTest(Point point)
    {
        Rectangle rect = DrawingExtensions.Normalized(GetBounds());
           Rectangle rect1 = new Rectangle(rect.X - 5, rect.Y - 5, rect.Width + 10, rect.Height + 10);
        Rectangle rect2 = new Rectangle(rect.X + 5, rect.Y + 5, rect.Width - 10, rect.Height - 10);
        if (IsInflatedHitTest())
        {
            return rect1.Contains(point) ? true : false;
        }
        return rect1.Contains(point) && !rect2.Contains(point) ? true : false;
    }
    public void SetInflatedHitTest(bool value)
    {
        inflatedHitTest = value;
    }
    public bool IsInflatedHitTest()
    {
        return inflatedHitTest;
    }
    /// <summary>
    /// Opposite handles share a cursor (1 and 5, 2 and 6, 3 and 7, 4 and 8). Any other value,
    /// including 0 for the body, gets CursorTwo.
    /// </summary>
    public override Cursor GetHandleCursor(int nHandle)
    {
        switch (nHandle)
        {
            case 1:
                return CursorSet.CursorSeven;
            case 2:
                return CursorSet.CursorSix;
            case 3:
                return CursorSet.CursorFive;
            case 4:
                return CursorSet.CursorThree;
            case 5:
                return CursorSet.CursorSeven;
            case 6:
                return CursorSet.CursorSix;
            case 7:
                return CursorSet.CursorFive;
            case 8:
                return CursorSet.CursorThree;
        }
        return CursorSet.CursorTwo;
    }

    /// <summary>
    /// Moves only the edges that the handle controls. Dragging past the opposite edge gives a
    /// negative size: with left 10 and right 110, moving handle 8 to x 150 gives width -40, which
    /// Normalize later corrects.
    /// </summary>
    public override void ResizeHandle(Point point, int nHandle)
    {
        int left = bounds.Left;
        int top = bounds.Top;
        int right = bounds.Right;
        int bottom = bounds.Bottom;
        switch (nHandle)
        {
            case 1:
                left = point.X;
                top = point.Y;
                break;
            case 2:
                top = point.Y;
                break;
            case 3:
                right = point.X;
                top = point.Y;
                break;
            case 4:
                right = point.X;
                break;
            case 5:
                right = point.X;
                bottom = point.Y;
                break;
            case 6:
                bottom = point.Y;
                break;
            case 7:
                left = point.X;
                bottom = point.Y;
                break;
            case 8:
                left = point.X;
                break;
        }
        SetBoundsInternal(left, top, right - left, bottom - top);
    }

    public override bool OverlapsRect(Rectangle rect)
    {

        Rectangle rect1 = this.GetBounds();
        bool r1 = rect1.IntersectsWith(rect);
        return r1;
    }

    /// <summary>
    /// Shifts the location only; the size, including any negative size, is kept.
    /// </summary>
    public override void MoveBy(int x, int y)
    {
        bounds.X += x;
        bounds.Y += y;
    }

    public override void Normalize()
    {
        this.bounds = OutlineRectangle.Normalized(this.bounds);
    }

    /// <summary>
    /// Swaps the coordinates so that x1 &lt;= x2 and y1 &lt;= y2. For example, (50,40,10,0) becomes
    /// (10,0,40,40).
    /// </summary>
    public static Rectangle MakeNormalizedRect(int x1, int y1, int x2, int y2)
    {
        int temp;
        if (x1 > x2)
        {
            temp = x2;
            x2 = x1;
            x1 = temp;
        }
        if (y1 > y2)
        {
            temp = y2;
            y2 = y1;
            y1 = temp;
        }
        return new Rectangle(x1, y1, x2 - x1, y2 - y1);
    }

    // 获得和ptFirst组成对角矩阵的矩阵，并归一化
    public static Rectangle NormalizedRectFromPoints(Point ptFirst, Point ptSecond)
    {
        Rectangle rect = MakeNormalizedRect(
                ptFirst.X, ptFirst.Y,
                ptSecond.X, ptSecond.Y);
        return rect;
    }

    /// <summary>
    /// Converts to corner coordinates first, so (100,100,-40,-20) becomes (60,80,40,20).
    /// </summary>
    public static Rectangle NormalizeRect(Rectangle rect)
    {
        return MakeNormalizedRect(
               rect.X, rect.Y,
               rect.X + rect.Width, rect.Y + rect.Height);
    }
}
