using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

internal partial class OutlineRectangle : ReportBase
{
    /// <summary>
    /// A new rectangle is 1x1 at the origin. Clone overwrites these bounds.
    /// </summary>
    public OutlineRectangle() : this(0, 0, 1, 1)
    {
    }

    public OutlineRectangle(int x, int y, int width, int height)
    {
        this.bounds.X = x;
        this.bounds.Y = y;
        this.bounds.Width = width;
        this.bounds.Height = height;
        this.ApplyDefaults();
    }

    public override Rectangle GetPaddedBounds()
    {
        // The bounds are normalised, then grown 15 px on each side. For example, (10,10,20,20)
        // becomes (-5,-5,50,50).
        Rectangle rectangle = DrawingExtensions.Normalized(this.GetBounds());
        bool flag = base.IsPaddingEnabled();
        if (flag)
        {
            int num = 15;
            rectangle.Inflate(num, num);
        }
        return rectangle;
    }

    public override Rectangle GetBounds()
    {
        return this.bounds;
    }

    public override void SetBounds(Rectangle value)
    {
        this.bounds = value;
    }

    public override ReportBase Clone()
    {
        OutlineRectangle clone = new OutlineRectangle();
        clone.bounds = this.bounds;
        base.CopyTo(clone);
        return clone;
    }

    public override void Draw(Graphics graphics)
    {
        graphics.SmoothingMode = SmoothingMode.HighSpeed;
        // Normalising first lets a rectangle dragged to negative width or height still draw.
        Rectangle rectangle = OutlineRectangle.Normalized(this.GetBounds());
        bool flag = DrawingExtensions.IsSizable(rectangle);
        if (flag)
        {
            Pen pen = new Pen(Color.White);
            pen.Color = this.GetColor();
            // The stored line width is scaled for the screen DPI.
            pen.Width = (float)DpiHelper.ScaleByDpi(this.GetLineWidth());
            bool flag2 = base.IsDashed();
            if (flag2)
            {
                pen.DashPattern = new float[]
                {
                    3f,
                    3f
                };
            }
            graphics.DrawRectangle(pen, rectangle);
            pen.Dispose();
        }
    }

    protected void SetBounds(int x, int y, int width, int height)
    {
        this.bounds.X = x;
        this.bounds.Y = y;
        this.bounds.Width = width;
        this.bounds.Height = height;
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
    /// Handles 1 to 8 run clockwise from the top-left: corners are odd, edge midpoints even. Any
    /// other value gives the top-left. Midpoints use integer division, so X=10 and Width=5 give 12.
    /// </summary>
    public override Point GetHandlePoint(int handle)
    {
        int num;
        int num2;
        int num3 = this.bounds.X + this.bounds.Width / 2;
        int num4 = this.bounds.Y + this.bounds.Height / 2;
        num = this.bounds.X;
        num2 = this.bounds.Y;
        switch (handle)
        {
            case 1:
                num = this.bounds.X;
                num2 = this.bounds.Y;
                break;
            case 2:
                num = num3;
                num2 = this.bounds.Y;
                break;
            case 3:
                num = this.bounds.Right;
                num2 = this.bounds.Y;
                break;
            case 4:
                num = this.bounds.Right;
                num2 = num4;
                break;
            case 5:
                num = this.bounds.Right;
                num2 = this.bounds.Bottom;
                break;
            case 6:
                num = num3;
                num2 = this.bounds.Bottom;
                break;
            case 7:
                num = this.bounds.X;
                num2 = this.bounds.Bottom;
                break;
            case 8:
                num = this.bounds.X;
                num2 = num4;
                break;
        }
        return new Point(num, num2);
    }

    public override int GetHandleIndexAt(Point point)
    {
        bool flag = this.IsSelected();
        int result;
        if (flag)
        {
            // Handles are checked only when selected and take precedence over the outline. 0 means
            // an outline hit and -1 a miss.
            for (int i = 1; i <= this.GetHandleCount(); i++)
            {
                bool flag2 = this.GetHandleSquare(i).Contains(point);
                if (flag2)
                {
                    return i;
                }
            }
        }
        bool flag3 = this.HitTest(point);
        if (flag3)
        {
            result = 0;
        }
        else
        {
            result = -1;
        }
        return result;
    }

    public override bool HitTest(Point point)
    {
        Rectangle rectangle = DrawingExtensions.Normalized(this.GetBounds());
        // A hit is a band 5 px either side of the outline. (0,0,100,50) gives an outer box of
        // (-5,-5,110,60) and an inner one of (5,5,90,40). Below 10 px the inner box has negative
        // size and contains nothing, so the whole area counts.
        Rectangle rectangle2 = new Rectangle(rectangle.X - 5, rectangle.Y - 5, rectangle.Width + 10, rectangle.Height + 10);
        Rectangle rectangle3 = new Rectangle(rectangle.X + 5, rectangle.Y + 5, rectangle.Width - 10, rectangle.Height - 10);
        bool result;
        if (rectangle2.Contains(point) && !rectangle3.Contains(point))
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
    /// The dragged handle moves only its own edges. Width or height goes negative when dragged past
    /// the opposite edge and stays so until Normalize.
    /// </summary>
    public override void MoveHandle(Point point, int handle, bool keepSquare)
    {
        int num = this.GetBounds().Left;
        int num2 = this.GetBounds().Top;
        int num3 = this.GetBounds().Right;
        int num4 = this.GetBounds().Bottom;
        switch (handle)
        {
            case 1:
                num = point.X;
                num2 = point.Y;
                break;
            case 2:
                num2 = point.Y;
                break;
            case 3:
                num3 = point.X;
                num2 = point.Y;
                break;
            case 4:
                num3 = point.X;
                break;
            case 5:
                num3 = point.X;
                num4 = point.Y;
                break;
            case 6:
                num4 = point.Y;
                break;
            case 7:
                num = point.X;
                num4 = point.Y;
                break;
            case 8:
                num = point.X;
                break;
        }
        this.bounds.X = num;
        this.bounds.Y = num2;
        this.bounds.Width = num3 - num;
        this.bounds.Height = num4 - num2;
        bool flag = !keepSquare;
        if (!flag)
        {
            // Corners 1, 3 and 7 reset X and Y after squaring so that the opposite corner stays
            // put.
            switch (handle)
            {
                case 1:
                    this.bounds = ReportBase.MakeSquare(this.bounds);
                    this.bounds.X = num3 - this.bounds.Width;
                    this.bounds.Y = num4 - this.bounds.Height;
                    break;
                case 2:
                case 6:
                    // The size is taken from the dragged dimension and the sign is kept. Width -30
                    // with Height 20 gives Width -20.
                    this.bounds.Width = ReportBase.Sign(this.bounds.Width) * Math.Abs(this.bounds.Height);
                    break;
                case 3:
                    this.bounds = ReportBase.MakeSquare(this.bounds);
                    this.bounds.X = num;
                    this.bounds.Y = num4 - this.bounds.Height;
                    break;
                case 4:
                case 8:
                    this.bounds.Height = ReportBase.Sign(this.bounds.Height) * Math.Abs(this.bounds.Width);
                    break;
                case 5:
                    this.bounds = ReportBase.MakeSquare(this.bounds);
                    break;
                case 7:
                    this.bounds = ReportBase.MakeSquare(this.bounds);
                    this.bounds.X = num3 - this.bounds.Width;
                    this.bounds.Y = num2;
                    break;
            }
        }
    }

    /// <summary>
    /// Opposite handles share a cursor: 1 and 5, 2 and 6, 3 and 7, 4 and 8.
    /// </summary>
    public override Cursor GetHandleCursor(int handle)
    {
        int num = handle;
        switch (num)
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
    /// Same edge moves as MoveHandle, without squaring.
    /// </summary>
    public override void ResizeHandle(Point point, int handle)
    {
        int num = this.GetBounds().Left;
        int num2 = this.GetBounds().Top;
        int num3 = this.GetBounds().Right;
        int num4 = this.GetBounds().Bottom;
        switch (handle)
        {
            case 1:
                num = point.X;
                num2 = point.Y;
                break;
            case 2:
                num2 = point.Y;
                break;
            case 3:
                num3 = point.X;
                num2 = point.Y;
                break;
            case 4:
                num3 = point.X;
                break;
            case 5:
                num3 = point.X;
                num4 = point.Y;
                break;
            case 6:
                num4 = point.Y;
                break;
            case 7:
                num = point.X;
                num4 = point.Y;
                break;
            case 8:
                num = point.X;
                break;
        }
        this.SetBounds(num, num2, num3 - num, num4 - num2);
    }

    public override bool OverlapsRect(Rectangle area)
    {
        Rectangle rectangle = this.GetBounds();
        bool result = rectangle.IntersectsWith(area);
        return result;
    }

    public override void MoveBy(int dx, int dy)
    {
        this.bounds.X = this.bounds.X + dx;
        this.bounds.Y = this.bounds.Y + dy;
    }

    public override void Normalize()
    {
        this.bounds = OutlineRectangle.Normalized(this.bounds);
    }

    /// <summary>
    /// The corners are swapped so that width and height are never negative. (50,40,10,20) gives
    /// (10,20,40,20).
    /// </summary>
    public static Rectangle NormalizeRectangle(int left, int top, int right, int bottom)
    {
        bool flag = right < left;
        if (flag)
        {
            int num = right;
            right = left;
            left = num;
        }
        bool flag2 = bottom < top;
        if (flag2)
        {
            int num2 = bottom;
            bottom = top;
            top = num2;
        }
        return new Rectangle(left, top, right - left, bottom - top);
    }

    public static Rectangle RectangleFromPoints(Point start, Point end)
    {
        return OutlineRectangle.NormalizeRectangle(start.X, start.Y, end.X, end.Y);
    }

    public static Rectangle Normalized(Rectangle rectangle)
    {
        return OutlineRectangle.NormalizeRectangle(rectangle.X, rectangle.Y, rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height);
    }

    /// <summary>
    /// The fields are set directly, so width and height may be negative between edits.
    /// </summary>
    public Rectangle bounds;
}
