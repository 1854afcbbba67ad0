/*
 * Represents a filled rectangle element that reuses OutlineRectangle's bounds handling and
 * replaces cloning, hit testing, drawing and the kind. Its geometry is the stored bounds, written
 * through SetBounds in construction and Clone and read back through GetBounds. Drawing fills the
 * normalized bounds in the element's colour. Hit testing reports a point inside those bounds only
 * when the element is selected or flagged.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>
/// 填充矩形图元类
/// </summary>
internal sealed class FilledRectangle : OutlineRectangle
{
    #region 初始化


    /// <summary>
    /// 构造函数
    /// </summary>
    public FilledRectangle()
        : this(0, 0, 1, 1)
    {
    }

    /// <summary>
    /// 构造函数
    /// </summary> 
    public FilledRectangle(int x, int y, int width, int height)
    {
        // Bounds are stored before ApplyDefaults runs; the default constructor gives a 1 by 1
        // rectangle at the origin.
        SetBounds(new Rectangle(x, y, width, height));

        ApplyDefaults();
    }

    #endregion
      
    #region 复制
     

    /// <summary>
    /// 复制元素
    /// </summary>
    /// <returns></returns>
    public override ReportBase Clone()
    {
        FilledRectangle el = new FilledRectangle();
        // The bounds are copied first, then CopyTo transfers the remaining properties onto the new
        // element.
        el.SetBounds(this.GetBounds());

        //复制属性
        this.CopyTo(el);

        return el;
    }
     

    #endregion

    #region 鼠标点是否选中当前元素

    /// <summary>
    /// 鼠标点是否选中当前元素
    /// </summary> 
    public override bool HitTest(Point p)
    {
        // A point inside the rectangle counts only when the element is selected or flagged; an
        // unselected, unflagged rectangle returns false even for a point inside it.
        Rectangle rect = DrawingExtensions.Normalized(this.GetBounds());

        if (rect.Contains(p) && this.IsSelected())
        {
            return true;
        }
        else if (rect.Contains(p) && this.IsFlagged())
        {
            return true;
        }
        else
        {
            return false;
        }

    }
    #endregion

    #region 绘图

    /// <summary>
    /// 实现绘图功能
    /// </summary> 
    /// <param name="g"></param>
    public override void Draw(Graphics g)
    {
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;

        Rectangle rect = OutlineRectangle.Normalized(this.GetBounds());

        // Nothing is drawn when IsSizable rejects the normalized rectangle.
        bool isPrint = DrawingExtensions.IsSizable(rect);

        if (isPrint)
        {
            // A light grey fill is painted white; the stored color stays light grey.
            Color fill = this.GetColor();
            bool isBottom = fill == ThemeColors.LightGray;

            if (isBottom)
            {
                fill = Color.White;
            }

            // The brush is disposed in finally, so it is released even if FillRectangle throws.
            Brush brush = new SolidBrush(fill);
            try
            {
                g.FillRectangle(brush, rect);
            }
            finally
            {
                brush.Dispose();
            }
        }
    }
     

    #endregion
     
    #region 图元类型

    /// <summary>
    /// 图元类型
    /// </summary>
    public override ShapeKind Describe()
    {
        return ShapeKind.FilledRectangle;

    }
    #endregion
}
