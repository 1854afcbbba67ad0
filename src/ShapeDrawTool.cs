/*
 * Mouse tool that draws a selection region on an AnnotationForm. A press creates a one-pixel
 * region, dragging grows it from the press point, and release records it in the form's history and
 * selects it. The region, the press point, the drawing flag and the first-move flag persist across
 * events, so the tool expects a down, move and up sequence on the same form. Once a region exists,
 * a left press while the cursor is not CursorTwo switches the form to control-point moving and
 * hands the press to another tool. A release without real movement replaces the region with one
 * built from the whole overlay.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 区域绘制工具类
/// </summary>
internal sealed class ShapeDrawTool : ShapeTool
{
    #region 属性
    /// <summary>
    /// The region being drawn or last drawn. It is null until the first press, and whether it is
    /// set decides if the next press edits it or starts a new one.
    /// </summary>
    EditableSelectionRegion region;
    
    /// <summary>
    /// 鼠标按下的点
    /// </summary>
    Point m_mouseDownPoint;
    
    /// <summary>
    /// 是否是操作（用于解决绘图时，绘图状态到移动状态鼠标松开时对绘图结果的影晌问题）
    /// </summary>
    bool bOperation = false;

    /// <summary>
    /// 是否为首次移动
    /// </summary>
    bool isFirstMove = true;
    #endregion

    #region 构造函数

    /// <summary>
    /// 构造函数
    /// </summary>
    public ShapeDrawTool()
    {
    }
    #endregion

    #region 鼠标单击事件
    /// <summary>
    /// Configuration loaded once when the tool is constructed.
    /// </summary>
    private ConfigModels.AppConfiguration mouseButtonSide = ConfigFile.LoadConfig();

    /// <summary>
    /// 鼠标单击事件
    /// </summary>
    /// <param name="paintArea"></param>
    /// <param name="e"></param>
    public override void OnMouseDown(AnnotationForm paintArea, MouseEventArgs e)
    {
        m_mouseDownPoint = e.Location;
        // With a region present and the cursor not CursorTwo, only a left press acts: the theme
        // and form switch to MoveControlPoint and the event goes to tools[3]. Other buttons do
        // nothing beyond recording the press point.
        if (paintArea.Cursor != CursorSet.CursorTwo && region != null)
        {
            if (e.Button == MouseButtons.Left)
            {
                OverlayState.SetTheme(ShapeKind.MoveControlPoint);
                paintArea.SetShapeKind(ShapeKind.MoveControlPoint);
                paintArea.tools[3].OnMouseDown(paintArea, e);
            }
        }
        else
        {
            //新建区域，并把鼠标状态设为“绘图状态”
            region = new EditableSelectionRegion(e.X, e.Y, 1, 1);

            // The new region becomes the active element and goes to the front of the shape list
            // before its bounds are set. bOperation marks that drawing has started.
            paintArea.SetActiveElement(region);
            this.AddShape(paintArea, region);
            region.SetBoundsValues(e.X, e.Y, 1, 1);
            bOperation = true; //标记状态已改变
            paintArea.Refresh(); //刷新窗口状态
        }

    }
     

    /// <summary>
    /// 增加该图元在Form上的监视
    /// </summary>
    protected void AddShape(AnnotationForm paintArea, ReportBase element)
    {
        //画之前就注册到当前绘图页的集合中
        paintArea.GetShapes().DeselectAll();
        // Inserted at index 0, ahead of existing shapes, after everything else is deselected;
        // capturing the mouse keeps move and up events coming to the form while the drag leaves
        // it.
        paintArea.GetShapes().Shapes.Insert(0, element);

        //设置当前绘制区域为独占
        paintArea.Capture = true;

        element.SetSelected(true);
    }

    #endregion

    #region 鼠标移动事件
    /// <summary>
    /// 鼠标移动事件
    /// </summary>
    /// <param name="paintArea"></param>
    /// <param name="e"></param>
    public override void OnMouseMove(AnnotationForm paintArea, MouseEventArgs e)
    {
        // The cursor updates on every move, whether or not a button is pressed.
        UpdateCursor(paintArea, e);

        // Distances are measured from the press point, not from the previous move.
        int changeX = Math.Abs(e.X - m_mouseDownPoint.X);
        int changeY = Math.Abs(e.Y - m_mouseDownPoint.Y);

        if (e.Button == MouseButtons.Left)
        {
            if (region != null)
            {
                region.SetPaddingEnabled(true);

                //至少移动了一定的距离
                bool isMove = changeX > 6 || changeY > 6 && bOperation;

                // The resize runs when horizontal movement exceeds 6 pixels, or when vertical
                // movement exceeds 6 while bOperation is set. Because && binds before ||, the
                // horizontal test alone is enough.
                if (isMove)
                {
                    paintArea.IsSaved = false; //表示图形已发生变化

                    // The popup appears only while the form is capturing, not editing text, not
                    // pinned and with picking disabled.
                    bool isActiveStatus = paintArea.IsCapturing() && paintArea.IsTextEditing() == false && paintArea.IsPinned() == false;
                    if (isActiveStatus)
                    {
                        bool isHistory = paintArea.IsPickingEnabled();
                        if (isHistory == false)
                        {
                            paintArea.ShowPopupAtCursor();
                        }
                    }


                    // ResizeHandle with handle 5 runs inside both scopes, which take the region's
                    // bounds getters; they are disposed inner first after it returns.
                    using (RegionScope br = new RegionScope(paintArea, new Func<Rectangle>(region.GetInflatedBounds)))
                    {
                        using (RegionScope bs = new RegionScope(paintArea, new Func<Rectangle>(region.GetPaddedBounds)))
                        {
                            region.ResizeHandle(e.Location, 5); //计算终点
                        }
                    }

                    // Only the first qualifying move in this tool's lifetime sets needsClear and
                    // forces a full refresh, because isFirstMove is set false here and nowhere
                    // else in the class.
                    bool PS = isFirstMove;
                    if (PS)
                    {
                        region.needsClear = true;
                        paintArea.Refresh();
                        isFirstMove = false;
                    }
                }
            }
        }
    }

    #endregion

    #region 鼠标双击事件

    /// <summary>
    /// 鼠标双击事件
    /// </summary>
    /// <param name="paintArea"></param>
    /// <param name="e"></param>
    public override void OnDoubleClick(AnnotationForm paintArea, MouseEventArgs e)
    {
        // A double-click saves. The region is finished on release.
        paintArea.SaveImageToDirectory();
    }

    #endregion

    #region 鼠标松开事件

    /// <summary>
    /// 鼠标松开事件
    /// </summary>
    /// <param name="paintArea"></param>
    /// <param name="e"></param>
    public override void OnMouseUp(AnnotationForm paintArea, MouseEventArgs e)
    {
        // A release with no region, such as one after no press on this tool, is ignored.
        bool isEmpty = this.region == null;
        if (isEmpty)
        {
            return;
        }

        bOperation = false;  //重置状态变量
        paintArea.IsSaved = false; //表示图形已发生变化

        //重置默认值
        paintArea.SetDragging(false);
        paintArea.SetResizing(false);

        // The region's bounds are recorded first; if the click turns out to be stationary, they
        // are replaced by the full overlay bounds below.
        OverlayState.SetSavedBounds(this.region.GetBounds());

        this.region.GetBounds().Contains(e.Location);

        {
            //如果没有移动，则使用整个区域
            if (Math.Abs(e.X - m_mouseDownPoint.X) < 6 && Math.Abs(e.Y - m_mouseDownPoint.Y) < 6)
            {
                // A press and release within 6 pixels on both axes counts as a click. For example,
                // press (100,100) and release (103,104) give 3 and 4, both under 6, so the region
                // is rebuilt from the overlay bounds passed through Expand with -1, given no
                // outline, and appended at the end of the shape list.
                region = new EditableSelectionRegion(DrawingExtensions.Expand(paintArea.GetOverlayBounds(), -1));
                OverlayState.SetSavedBounds(paintArea.GetOverlayBounds());
                this.region.SetLineWidth(0);// 当前正描绘的图元样式：无线条
                paintArea.GetShapes().Shapes.Add(region); //在尾部插入
            }

            this.region.GetHandleCount();   //设置序号点

            //注册历史记录
            paintArea.AddCommand(new SourceVisitor(this.region));

            //设置显示
            this.region.SetInflatedHitTest(true);

            //设置为默认状态
            paintArea.SelectElement(this.region);

            // This refresh runs while inflated hit testing is on; it is turned off right after.
            paintArea.Refresh();

            this.region.SetInflatedHitTest(false);
        }


    }
    #endregion

}
