using System;
using System.Windows.Forms;

/// <summary>
/// 矩形控件
/// </summary>
internal sealed class RectangleShape : OutlineRectangle
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public RectangleShape() : this(0, 0, 1, 1)
    {
    }

    /// <summary>
    /// 重载构造函数
    /// </summary>
    /// <param name="theLocX">坐标X</param>
    /// <param name="theLocY">坐标Y</param>
    /// <param name="theRectW">矩形宽度</param>
    /// <param name="theRectH">矩形高度</param>
    public RectangleShape(int theLocX, int theLocY, int theRectW, int theRectH)
    {
        SetBounds(new System.Drawing.Rectangle(theLocX, theLocY, theRectW, theRectH));
        ApplyDefaults();
    }

    /// <summary>
    /// 相对移动
    /// </summary>
    /// <param name="theMovementX">x轴偏移距离</param>
    /// <param name="theMovementY">Y轴偏移距离</param>
    public override void MoveBy(int theMovementX, int theMovementY)
    {
        // Moves the stored bounds directly; width and height stay unchanged.
        bounds.X += theMovementX;
        bounds.Y += theMovementY;
    }

    /// <summary>
    /// 克隆自身
    /// </summary>
    /// <returns></returns>
    public override ReportBase Clone()
    {
        var cRectTangleTransformer = new RectangleShape();
        cRectTangleTransformer.SetBounds(GetBounds());
        CopyTo(cRectTangleTransformer);
        return cRectTangleTransformer;
    }

    /// <summary>
    /// 检查点是否在内
    /// </summary>
    /// <param name="theLocation"></param>
    /// <returns></returns>
    public override bool HitTest(System.Drawing.Point theLocation)
    {
        // When klb() is false, the shape never takes a hit.
        var b = OverlayState.Current.bft.klb();
        if (!b)
        {
            return false;
        }

        // Normalized first, so a rectangle dragged up or left, which has a negative size, still
        // gives a valid band.
        var tempRect = DrawingExtensions.Normalized(GetBounds());

        // Only a 5-pixel band on each side of the edge counts. Bounds (10,10,100,50) give outer
        // (5,5,110,60) and inner (15,15,90,40), so (12,30) hits and (60,30) does not.
        var theExterRect = new System.Drawing.Rectangle(tempRect.X - 5, tempRect.Y - 5, tempRect.Width + 10,
            tempRect.Height + 10);

        // Below 10 pixels wide or high, the inner rectangle has a negative size and contains no
        // point, so the whole outer area hits.
        var theInnerRect = new System.Drawing.Rectangle(tempRect.X + 5, tempRect.Y + 5, tempRect.Width - 10,
            tempRect.Height - 10);

        if (theExterRect.Contains(theLocation) && !theInnerRect.Contains(theLocation)) return true;
        return false;
    }

    /// <summary>
    /// 返回位置
    /// </summary>
    /// <param name="theLocation">坐标点</param>
    /// <returns></returns>
    public override int GetHandleIndexAt(System.Drawing.Point theLocation)
    {
        var b = OverlayState.Current.bft.klb();
        if (!b)
        {
            return -1;
        }

        // Handles are tested only when IsSelected() is true, and before the edge band, so a handle wins
        // over the outline. The result is 1 to GetHandleCount() for a handle, 0 for the edge and
        // -1 for a miss.
        if (IsSelected())
        {
            for (int j = 1; j <= GetHandleCount(); j++)
                if (GetHandleSquare(j).Contains(theLocation))
                {
                    return j;
                }
        }

        if (HitTest(theLocation)) return 0;
        return -1;
    }

    public override void Draw(System.Drawing.Graphics theGraphics)
    {
    }

    public override ShapeKind Describe()
    {
        return ShapeKind.Rectangle;
    }
}
