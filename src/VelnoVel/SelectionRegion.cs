/*
 * A rectangular selection shape stored in bounds. Draw darkens the client area outside the
 * selection and outlines it. It labels the selection with ScreenCatcher's active tool text and
 * publishes the normalized rectangle to OverlayState.Bounds. Eight handles, numbered 1 to 8
 * clockwise from the top-left corner, tie together GetHandlePoint, the hit tests, GetHandleCursor
 * and ResizeHandle. Resizing rewrites bounds from the dragged edges and can leave a negative width
 * or height; drawing and hit testing normalize it when they read it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using System.Drawing.Imaging;
namespace VelnoVel
{
    /// <summary>
    /// 矩形区域
    /// </summary>
    internal sealed partial class SelectionRegion : ReportBase
    {
        /// <summary>
        /// May hold a negative width or height while a handle is dragged past the opposite edge.
        /// GetPaddedBounds, GetHandleBounds, Draw and HitTest normalize it before use, while
        /// GetHandlePoint, ResizeHandle and OverlapsRect read it as it stands.
        /// </summary>
        private Rectangle bounds;

        #region 构造函数
        /// <summary>
        /// 初始化矩形区域
        /// </summary>
        public SelectionRegion() : this(0, 0, 1, 1)
        {
        }

        /// <summary>
        /// 初始化矩形区域
        /// </summary>
        /// <param name="x">X</param>
        /// <param name="y">Y</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        public SelectionRegion(int x, int y, int width, int height)
        {
            bounds.X = x;
            bounds.Y = y;
            bounds.Width = width;
            bounds.Height = height;
            ApplyDefaults();
        }

        /// <summary>
        /// 初始化矩形区域
        /// </summary>
        /// <param name="rect">矩形</param>
        public SelectionRegion(Rectangle rect)
        {
            bounds = rect;
            ApplyDefaults();
        }
        #endregion

        /// <summary>
        /// 带边框的矩形
        /// </summary>
        public override Rectangle GetPaddedBounds()
        {
            Rectangle rectangle = DrawingExtensions.Normalized(((ReportBase)this).GetBounds());
            bool flag = IsPaddingEnabled();
            // Inflates by half of handleSize, scaled for DPI, only when IsPaddingEnabled() is true. Otherwise the
            // normalized bounds are returned as they are.
            if (flag)
            {
                int num = DpiHelper.ScaleByDpi(handleSize / 2);
                rectangle.Inflate(num, num);
            }
            return rectangle;
        }

        /// <summary>
        /// 选区外边框矩形(包括边框的一半, 用于绘制边框阴影)
        /// </summary>
        /// <returns></returns>
        public Rectangle GetHandleBounds()
        {
            // Unlike GetPaddedBounds, this inflates by half of handleSize whether or not padding
            // is enabled.
            Rectangle rectangle = DrawingExtensions.Normalized(((ReportBase)this).GetBounds());
            int num = DpiHelper.ScaleByDpi(handleSize / 2);
            rectangle.Inflate(num, num);
            return rectangle;
        }

        /// <summary>
        /// 区域
        /// </summary>
        public override Rectangle GetBounds()
        {
            return bounds;
        }

        /// <summary>
        /// Stores the rectangle as given, without normalizing it.
        /// </summary>
        public override void SetBounds(Rectangle rect)
        {
            bounds = rect;
        }

        /// <summary>
        /// 设置坐标
        /// </summary>
        /// <param name="x">X</param>
        /// <param name="y">Y</param>
        /// <param name="width">宽</param>
        /// <param name="height">高</param>
        public void SetBounds(int x, int y, int width, int height)
        {
            bounds.X = x;
            bounds.Y = y;
            bounds.Width = width;
            bounds.Height = height;
        }

        /// <summary>
        /// 绑定
        /// </summary>
        /// <returns></returns>
        public override ReportBase Clone()
        {
            // The default constructor's 0,0,1,1 bounds are overwritten with this region's, then
            // CopyTo is called with the new instance.
            SelectionRegion rect = new SelectionRegion();
            rect.bounds = bounds;
            this.CopyTo(rect);
            return rect;
        }

        protected Brush CreateFillBrush()
        {
            // Dark gray at alpha 80 out of 255; the caller disposes the brush, as Draw does with
            // using.
            return new SolidBrush(Color.FromArgb(80, 40, 40, 40));
        }

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="graphics"></param>
        public override void Draw(Graphics graphics)
        {
            graphics.SmoothingMode = SmoothingMode.HighSpeed;
            Rectangle b = DrawingExtensions.Normalized(((ReportBase)this).GetBounds());
            OverlayState.Bounds = b; //因为四周要绘制选区大小信息所以需要最新的选区坐标

            // When GetTopmost() is true nothing is drawn and the flag is reset, so the following
            // Draw paints normally unless the flag is set again.
            if (!OverlayState.GetTopmost())
            {
                using (Brush darkBrush = CreateFillBrush())
                using (Pen highLight = new Pen(Color.DodgerBlue, 1))
                using (GraphicsPath path = new GraphicsPath())
                {
                    // GraphicsPath fills with FillMode.Alternate by default, so the selection,
                    // covered by both rectangles, stays clear, and only the area between it and
                    // the client area is darkened.
                    path.AddRectangle(b);
                    path.AddRectangle(OverlayState.GetClientArea());

                    graphics.FillPath(darkBrush, path);
                    graphics.DrawRectangle(highLight, b);
                }

                // The label is placed from the rectangle DrawingExtensions.Expand(b, 1) returns,
                // not from b itself.
                DrawLabel(graphics, DrawingExtensions.Expand(b, 1));
            }
            else
            {
                OverlayState.SetTopmost(false);
            }
        }

        /// <summary>
        /// 绘制文字
        /// </summary>
        /// <param name="g"></param>
        void DrawLabel(Graphics g, Rectangle rect)
        {
            // The label sits 6 pixels above rect; if its top would pass the client-area top, it
            // moves inside, to rect's top-left. For example, rect.Y 10 and a text height of 15
            // give 10 - 6 - 15 = -11, above a top of 0, so the label is drawn at y 10. A label
            // that reaches the client width is pushed left to end there.
            int num;
            string s = ScreenCatcher.GetActiveTool();
            Font font = new Font(StringTable.ays(1503818032), 9f);
            num = 6;
            SizeF sizeF = g.MeasureString(s, font);
            Size size = sizeF.ToSize();
            int y5 = rect.Y - num - size.Height;
            Point point;
            if (y5 < OverlayState.GetClientArea().Y)
            {
                point = new Point(rect.X, rect.Y);
            }
            else
            {
                point = new Point(rect.X, rect.Y - num - size.Height);
            }
            int num2 = point.X + size.Width;
            if (num2 >= OverlayState.GetClientArea().Width)
            {
                point.X = OverlayState.GetClientArea().Width - size.Width;
            }
            Rectangle rectangle = new Rectangle(point.X, point.Y, size.Width, size.Height);
            FindAutoSizeRect(rectangle);
            int num3 = DpiHelper.ScaleByDpi(2);
            // The backing strip starts at rect.X. It reaches num3 above and below the text and is
            // 2 * num3 wider than it, and the text is then shifted right by 2 * num3 to sit inside
            // it.
            g.FillRectangle(new SolidBrush(Color.FromArgb(100, 20, 20, 20)), new Rectangle(rect.X, rectangle.Y - num3, rectangle.Width + num3 * 2, rectangle.Height + num3 * 2));
            rectangle.Location = new Point(rectangle.Location.X + num3 * 2, rectangle.Location.Y);
            DrawingExtensions.DrawTextWithShadow(g, s, rectangle.Location, font, Brushes.White, Brushes.Black);
        }

        /// <summary>
        /// Uses the same placement rules as DrawLabel for text formatted from the rectangle's X, Y,
        /// Width and Height. The differences are that a label moved inside is also shifted 6 pixels
        /// right, and no backing strip is drawn.
        /// </summary>
        void DrawInfo(Graphics g, Rectangle rect)
        {
            int num;
            string s = string.Format(StringTable.ays(1503818451), new object[]
            {
                rect.X,
                rect.Y,
                rect.Width,
                rect.Height
            });
            Font font = new Font(StringTable.ays(1503818549), 9f);
            num = 6;
            SizeF sizeF = g.MeasureString(s, font);
            Size size = sizeF.ToSize();
            int y5 = rect.Y - num - size.Height;
            Point point;
            if (y5 < OverlayState.GetClientArea().Y)
            {
                point = new Point(rect.X + num, rect.Y);
            }
            else
            {
                point = new Point(rect.X, rect.Y - num - size.Height);
            }
            int num2 = point.X + size.Width;
            if (num2 >= OverlayState.GetClientArea().Width)
            {
                point.X = OverlayState.GetClientArea().Width - size.Width;
            }
            Rectangle rectangle = new Rectangle(point.X, point.Y, size.Width, size.Height);
            FindAutoSizeRect(rectangle);
            DrawingExtensions.DrawTextWithShadow(g, s, rectangle.Location, font, Brushes.White, Brushes.Black);
        }

        /// <summary>
        /// Makes the same assignment as the public SetBounds overload; ResizeHandle writes through
        /// this one.
        /// </summary>
        protected void SetBoundsInternal(int x, int y, int width, int height)
        {
            bounds.X = x;
            bounds.Y = y;
            bounds.Width = width;
            bounds.Height = height;
        }



        /// <summary>
        /// GetHandlePoint, GetHandleCursor and ResizeHandle each understand indexes 1 to this
        /// count, and both hit tests loop over the same range.
        /// </summary>
        public override int GetHandleCount()
        {
            return 8;
        }

        public override ShapeKind Describe()
        {
            return ShapeKind.DragHandle;
        }

        /// <summary>
        /// Handle 1 is top-left, 2 top-center, 3 top-right, 4 right-middle, 5 bottom-right, 6
        /// bottom-center, 7 bottom-left and 8 left-middle; other values give the top-left corner.
        /// For bounds (10, 20, 100, 50), handle 4 is (110, 45). Raw bounds are used, so a negative
        /// width puts handle 3 to the left of handle 1.
        /// </summary>
        public override Point GetHandlePoint(int location)
        {
            int x, y;
            int centerX = bounds.X + bounds.Width / 2;
            int centerY = bounds.Y + bounds.Height / 2;

            x = bounds.X;
            y = bounds.Y;

            int num = location;
            switch (num)
            {
                case 1:
                    x = bounds.X;
                    y = bounds.Y;
                    break;
                case 2:
                    x = centerX;
                    y = bounds.Y;
                    break;
                case 3:
                    x = bounds.Right;
                    y = bounds.Y;
                    break;
                case 4:
                    x = bounds.Right;
                    y = centerY;
                    break;
                case 5:
                    x = bounds.Right;
                    y = bounds.Bottom;
                    break;
                case 6:
                    x = centerX;
                    y = bounds.Bottom;
                    break;
                case 7:
                    x = bounds.X;
                    y = bounds.Bottom;
                    break;
                case 8:
                    x = bounds.X;
                    y = centerY;
                    break;
            }
            return new Point(x, y);
        }

        /// <summary>
        /// 获取操作区域
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public override int GetHandleIndexAt(Point p)
        {
            bool flag = this.IsSelected();
            // Handles are tested only when IsSelected() returns true, and a handle wins over the border
            // band.
            if (flag)
            {
                for (int i = 1; i <= ((ReportBase)this).GetHandleCount(); i++)
                {
                    bool flag2 = ((ReportBase)this).GetHandleSquare(i).Contains(p);
                    if (flag2)
                    {
                        return i;
                    }
                }
            }

            int result;
            bool num = ((ReportBase)this).HitTest(p);
            if (num)
            {
                result = 0;
            }
            else
            {
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// 获取操作区域
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public override int HitTestHandle(Point p)
        {
            for (int i = 1; i <= ((ReportBase)this).GetHandleCount(); i++)
            {
                bool flag = ((ReportBase)this).GetHandleSquare(i).Contains(p);
                if (flag)
                {
                    return i;

                }
            }
            bool flag2 = ((ReportBase)this).HitTest(p);
            int result;
            if (flag2)
            {
                result = 0;
            }
            else
            {
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// 是否是操作手柄
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public override bool HitTest(Point p)
        {
            bool result;
            Rectangle rectangle = DrawingExtensions.Normalized(((ReportBase)this).GetBounds());
            Rectangle rectangle2 = new Rectangle(rectangle.X - 5, rectangle.Y - 5, rectangle.Width + 10, rectangle.Height + 10);
            Rectangle rectangle3 = new Rectangle(rectangle.X + 5, rectangle.Y + 5, rectangle.Width - 10, rectangle.Height - 10);
            bool flag = rectangle2.Contains(p) && !rectangle3.Contains(p);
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
        /// 设置要显示的光标
        /// </summary>
        /// <param name="nLocation"></param>
        /// <returns></returns>
        public override Cursor GetHandleCursor(int nLocation)
        {
            int num;
            int num2 = nLocation;
            num = num2;
            Cursor result;
            switch (num)
            {
                case 1:
                    result = CursorSet.CursorSeven;
                    break;
                case 2:
                    result = CursorSet.CursorSix;
                    break;
                case 3:
                    result = CursorSet.CursorFive;
                    break;
                case 4:
                    result = CursorSet.CursorThree;
                    break;
                case 5:
                    result = CursorSet.CursorSeven;
                    break;
                case 6:
                    result = CursorSet.CursorSix;
                    break;
                case 7:
                    result = CursorSet.CursorFive;
                    break;
                case 8:
                    result = CursorSet.CursorThree;
                    break;
                default:
                    result = CursorSet.CursorTwo;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 移动手柄
        /// </summary>
        /// <param name="p">位置</param>
        /// <param name="nSizingAction">手柄位置</param>
        public override void ResizeHandle(Point p, int nSizingAction)
        {
            int x = ((ReportBase)this).GetBounds().Left;
            int y = ((ReportBase)this).GetBounds().Top;
            int x2 = ((ReportBase)this).GetBounds().Right;
            int y2 = ((ReportBase)this).GetBounds().Bottom;
            int num = nSizingAction;
            switch (num)
            {
                case 1:
                    x = p.X;
                    y = p.Y;
                    break;
                case 2:
                    y = p.Y;
                    break;
                case 3:
                    x2 = p.X;
                    y = p.Y;
                    break;
                case 4:
                    x2 = p.X;
                    break;
                case 5:
                    x2 = p.X;
                    y2 = p.Y;
                    break;
                case 6:
                    y2 = p.Y;
                    break;
                case 7:
                    x = p.X;
                    y2 = p.Y;
                    break;
                case 8:
                    x = p.X;
                    break;
            }
            SetBoundsInternal(x, y, x2 - x, y2 - y);
        }

        /// <summary>
        /// 是否和区域相交
        /// </summary>
        /// <param name="rc"></param>
        /// <returns></returns>
        public override bool OverlapsRect(Rectangle rc)
        {
            // Reads the raw bounds without normalizing them.
            Rectangle rectangle = ((ReportBase)this).GetBounds();
            bool result = rectangle.IntersectsWith(rc);
            return result;
        }

        /// <summary>
        /// 移动选区
        /// </summary>
        /// <param name="ptOffsetX">偏量X</param>
        /// <param name="ptOffsetY">偏量Y</param>
        public override void MoveBy(int ptOffsetX, int ptOffsetY)
        {
            bounds.X += ptOffsetX;
            bounds.Y += ptOffsetY;
        }

        /// <summary>
        /// 规范矩形化
        /// </summary>
        public override void Normalize()
        {
            bounds = OutlineRectangle.Normalized(bounds);
        }

        /// <summary>
        /// 从位置构造矩形
        /// </summary>
        /// <param name="nLeft"></param>
        /// <param name="nTop"></param>
        /// <param name="nRight"></param>
        /// <param name="nBottom"></param>
        /// <returns></returns>
        public static Rectangle MakeRectangle(int nLeft, int nTop, int nRight, int nBottom)
        {
            bool flag = nRight < nLeft;
            if (flag)
            {
                int num = nRight;
                nRight = nLeft;
                nLeft = num;
            }
            bool flag2 = nBottom < nTop;
            if (flag2)
            {
                int num2 = nBottom;
                nBottom = nTop;
                nTop = num2;
            }
            Rectangle rectangle = new Rectangle(nLeft, nTop, nRight - nLeft, nBottom - nTop);
            return rectangle;
        }

        /// <summary>
        /// 点位置构造矩形
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <returns></returns>
        public static Rectangle RectangleFromPoints(Point pt1, Point pt2)
        {
            Rectangle rectangle = MakeRectangle(pt1.X, pt1.Y, pt2.X, pt2.Y);
            return rectangle;
        }

        /// <summary>
        /// 矩形化
        /// </summary>
        /// <param name="rc"></param>
        /// <returns></returns>
        public static Rectangle NormalizeRectangle(Rectangle rc)
        {
            // Turns a rectangle with negative size into one with positive size: (100, 50, -30,
            // -20) has edges 100, 50, 70 and 30, and becomes (70, 30, 30, 20).
            Rectangle rectangle = MakeRectangle(rc.X, rc.Y, rc.X + rc.Width, rc.Y + rc.Height);
            return rectangle;
        }
    }
}
