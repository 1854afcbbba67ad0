/*
 * Represents a line element on a report page, defined by two endpoint fields, with drawing, hit
 * testing, handle lookup and dragging built on the ReportBase overrides. The endpoints are its
 * only geometry: bounds come from a path through them, Draw strokes the segment between them, and
 * handles 1 and 2 map to start and end. Hit tests first require the overlay's image list and
 * active page to be ready, then test a 20-pixel-wide band around the segment. Edits arrive through
 * MoveHandle (free drag with optional 45-degree snapping), ResizeHandle (edits accepted only
 * inside the active page) and MoveBy (vertical shifts bounded by the page).
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

/// <summary>
/// 直线图元类
/// </summary>
public sealed class CurveShape : ReportBase
{
    #region 初始化

    /// <summary>
    /// 构造函数
    /// </summary>
    public CurveShape()
        : this(0, 0, 1, 0)
    {
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    public CurveShape(int x1, int y1, int x2, int y2)
    {
        // StartPoint and EndPoint are mutable struct fields, so their X and Y can be set in place;
        // ApplyDefaults runs after the points are set.
        StartPoint.X = x1;
        StartPoint.Y = y1;
        EndPoint.X = x2;
        EndPoint.Y = y2;

        ApplyDefaults();
    }

    #endregion

    #region 属性


    /// <summary>
    /// 直线起点
    /// </summary>
    public Point StartPoint;

    /// <summary>
    /// 直线终点
    /// </summary>
    public Point EndPoint;

    #endregion

    #region 计算边框 

    /// <summary>
    /// 计算边界矩形
    /// </summary>
    public override Rectangle GetPaddedBounds()
    {
        // The path is disposed by the using block. Its float bounds grow by a DPI-scaled 10 on
        // every side when padding is enabled, then Ceiling rounds them outward. For a line from
        // (10,20) to (110,20) with ScaleByDpi(10) = 10, bounds (10,20,100,0) become (0,10,120,20).
        using (GraphicsPath gp = GetPath())
        {
            RectangleF rect = gp.GetBounds();

            //一点宽度
            bool isVisibilityAppearan = IsPaddingEnabled();
            if (isVisibilityAppearan)
            {
                int expant = DpiHelper.ScaleByDpi(10);
                rect.Inflate(expant, expant);
            }

            return Rectangle.Ceiling(rect);
        }
    }

    /// <summary>
    /// With only two points the curve stays on the straight segment between the endpoints; the
    /// caller owns the returned path and must dispose it.
    /// </summary>
    private System.Drawing.Drawing2D.GraphicsPath GetPath()
    {
        System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
        Point[] points = new Point[] { StartPoint, EndPoint };
        gp.AddCurve(points, 0.7f);
        return gp;
    }

    #endregion

    #region 复制 

    /// <summary>
    /// 复制元素
    /// </summary>
    /// <returns></returns>
    public override ReportBase Clone()
    {
        // Creates a default line, overwrites both endpoints (Point is a value type, so nothing is
        // shared with this instance), then CopyTo carries the remaining properties.
        CurveShape el = new CurveShape();
        el.StartPoint = this.StartPoint;
        el.EndPoint = this.EndPoint;

        //复制属性
        this.CopyTo(el);

        return el;
    }
     

    #endregion

    #region 绘制

    /// <summary>
    /// 实现绘图功能 
    /// </summary>
    /// <param name="g"></param>
    public override void Draw(Graphics g)
    {
        // Uses a new 1-pixel pen on each call, red normally and black while OverlayState reports
        // running, and disposes it after the straight line is drawn.
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;

        //开始绘图

        Pen pen = new Pen(Color.Red, 1);

        bool isBlackAPpearance = OverlayState.GetRunning();
        if (isBlackAPpearance)
        {
            pen.Color = Color.Black;
        }

        g.DrawLine(pen, this.StartPoint.X, this.StartPoint.Y, this.EndPoint.X, this.EndPoint.Y);

        pen.Dispose();
    }

    #endregion

    #region 涉及序号数量


    /// <summary>
    /// 涉及序号数量
    /// </summary>
    /// <returns></returns>
    public override int GetHandleCount()
    {
        // Two handles: 1 is the start point, 2 the end point.
        return 2;
    }

    #endregion

    #region 获取序号点


    /// <summary>
    /// 获取序号点
    /// </summary>
    /// <returns></returns>
    public override Point GetHandlePoint(int i)
    {
        // Only index 1 selects the start; every other value, including 0 or out-of-range numbers,
        // returns the end point.
        if (i == 1)
        {
            return StartPoint;
        }
        else
        { return EndPoint; }
    }


    #endregion

    #region 返回鼠标位置

    /// <summary>
    /// 返回鼠标位置
    /// </summary>
    public override int GetHandleIndexAt(Point p)
    {
        //是否已初始化

        bool isVisterGlo = OverlayState.Current.ImageList.IsReady();
        // Returns -1 (no hit) until both the image list and the active page report ready.
        if (isVisterGlo == false) return -1;

        if (!OverlayState.Current.ActivePage.IsReady()) return -1;

        // Handles are checked before the body, and only when the line is selected, so a press on a
        // handle square returns 1 or 2 rather than 0. Otherwise 0 means the line itself was hit
        // and -1 means nothing was.
        bool isCurrent = this.IsSelected();

        //重选
        if (isCurrent)
        {
            for (int i = 1; i <= this.GetHandleCount(); i++)
            {
                bool isContainas = this.GetHandleSquare(i).Contains(p);

                if (isContainas)
                {
                    return i;
                }
            }
        }

        //看鼠标是否选择的是该元素

        bool isIfend = this.HitTest(p);

        if (isIfend)
        {
            return 0;
        }
        else
        { return -1; }

    }

    #endregion

    #region 是否在轮廓之内
    /// <summary>
    /// 是否在轮廓之内
    /// </summary>
    /// <param name="p"></param>
    /// <returns></returns>
    public override bool HitTest(Point p)
    {
        //是否已初始化
        bool isVisterGlo = OverlayState.Current.ImageList.IsReady();

        if (isVisterGlo == false) return false;

        bool isf = !OverlayState.Current.ActivePage.IsReady();

        if (isf) return false;

        // A zero-length line reports no hit.
        if (this.StartPoint == this.EndPoint)
        {
            return false;
        }
        //声明一个路径对象
        GraphicsPath gp = new GraphicsPath();
        // Widening the segment with a 20-pixel pen turns it into a band about 10 pixels either
        // side of the line, so a point that close to the segment counts as a hit; the pen is
        // disposed in finally.
        Pen pen = new Pen(Color.Black, 20);

        try
        {
            //在该路径中添加点集
            gp.AddLine(this.StartPoint.X, this.StartPoint.Y, this.EndPoint.X, this.EndPoint.Y);

            //轮廓化
            pen.Width = 20;
            gp.Widen(pen);
            //判断某点是否包含在路径之中
            bool isHiddle = gp.IsVisible(p);

            return isHiddle;

        }
        finally
        {
            pen.Dispose();
        }
    }


    #endregion

    #region 获取鼠标光标

    /// <summary>
    /// 鼠标放在某序号点时该序号点显示的光标。在鼠标拖动序号点时调用
    /// </summary>
    public override Cursor GetHandleCursor(int i)
    {
        // Both endpoint handles share CursorThree; any other index, such as 0 for the body, gets
        // CursorOne.
        switch (i)
        {
            case 1:
            case 2:

                return CursorSet.CursorThree;
            default:

                return CursorSet.CursorOne;
        }
    }
    #endregion

    #region 处理窗口移动和缩放事件

    /// <summary>
    /// 移动点
    /// </summary>
    public override void ResizeHandle(Point p, int opraPtNum)
    {
        // Points outside the active page rectangle are ignored. Handle 1 changes only the start's
        // X. Any other index sets the end to p.X and to the start point's current Y, so the end
        // ends up level with the start.
        Rectangle rectGrotri = OverlayState.Current.GetActivePageRect();

        if (rectGrotri.Contains(p))
        {

            switch (opraPtNum)
            {
                case 1:
                    StartPoint = new Point(p.X, StartPoint.Y);

                    break;

                default:
                    EndPoint = new Point(p.X, StartPoint.Y);

                    break;

            }
        }
    }



    /// <summary>
    /// 取得与对点水平或垂直对齐的点
    /// </summary>
    /// <param name="point">鼠标下的点</param>
    /// <param name="opposite">对点</param>
    /// <returns>对齐后的点</returns>
    private Point MakePerpendicular(Point point, Point opposite)
    {
        // Aligns point with opposite along whichever axis differs more, with ties going
        // horizontal. For point (10,3) and opposite (0,0), 10 >= 3, so the result is (10,0).
        if
        (
            Math.Abs(point.X - opposite.X) >= Math.Abs(point.Y - opposite.Y)
        )
            return new Point(point.X, opposite.Y);
        else
            return new Point(opposite.X, point.Y);
    }


    /// <summary>
    /// 按住Shift键时按45度角约束端点
    /// </summary>
    /// <param name="p"></param>
    /// <param name="opraPtNum"></param>
    /// <param name="isShiftKey"></param>
    public override void MoveHandle(Point p, int opraPtNum, bool isShiftKey)
    {
        // With Shift held, the dragged end is snapped by SnapToAngle around the other endpoint in
        // 45-degree steps starting from 0; without Shift it jumps to p. Indices other than 1 and 2
        // change nothing.
        float angle = 45;
        float startAngel = 0;

        switch (opraPtNum)
        {
            case 1:

                this.StartPoint = isShiftKey == true ? ReportBase.SnapToAngle(EndPoint, p, angle, startAngel) : p;

                break;

            case 2:
                this.EndPoint = isShiftKey == true ? ReportBase.SnapToAngle(StartPoint, p, angle, startAngel) : p;
                break;

        }
    }

    /// <summary>
    /// 上下移动
    /// </summary>
    /// <param name="ix"></param>
    /// <param name="iy"></param>
    public override void MoveBy(int ix, int iy)
    {
        // Only the vertical offset is used, and only the end point's new Y is tested against the
        // page's top and bottom, inclusive. With a page at Y 0, height 500 and the end at Y 495,
        // iy = 10 gives 505, so the line stays put.
        Rectangle borderRect = OverlayState.Current.GetActivePageRect();

        int nowPointY = this.EndPoint.Y + iy;

        bool isUp = nowPointY >= borderRect.Y && nowPointY <= borderRect.Y + borderRect.Height;

        if (isUp)
        {
            StartPoint.Y += iy;
            EndPoint.Y += iy;
        }
    }


    #endregion

    #region 图元类型

    /// <summary>
    /// 图元类型
    /// </summary>
    public override ShapeKind Describe()
    {
        // Identifies this element as ShapeKind.Curve to callers that branch on the kind.
        return ShapeKind.Curve;

    }
    #endregion
}
