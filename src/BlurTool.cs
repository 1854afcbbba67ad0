/*
 * Handles mouse input for cutting a slice out of the edited bitmap. When the form's cursor is
 * CursorTwo, a press starts an ImageSlice and a drag resizes it. The release saves the slice's
 * bounds, commits it, and then either drops it or records it as a command. With any other cursor,
 * a left press switches the form to Text and is handed to the tool at index 3.
 */
using System.Windows.Forms;

/// <summary>
/// 绘制操作
/// </summary>
internal sealed class BlurTool : ShapeTool
{
    /// <summary>
    /// 重写鼠标按下函数
    /// </summary>
    /// <param name="form"></param>
    /// <param name="e"></param>
    public override void OnMouseDown(AnnotationForm form, System.Windows.Forms.MouseEventArgs e)
    {
        // Only a left press is forwarded; other buttons do nothing here.
        if (form.Cursor != CursorSet.CursorTwo)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                //取消全选
                form.GetShapes().DeselectAll();
                //切换
                form.SetShapeKind(ShapeKind.Text);
                form.tools[3].OnMouseDown(form, e);
            }
        }
        else//设置文本框
        {
            // The slice starts as a 1×1 rectangle at the press point and is sized by later mouse
            // moves.
            inp = new ImageSlice(e.X, e.Y, 1, 1);
            //设置图像
            inp.setImg(form.GetEditedBitmap());
            // BeginDrag puts the slice at index 0 of the shape list, and OnMouseUp removes it from
            // there if it ends up too small.
            BeginDrag(form, inp);
        }
    }

    /// <summary>
    /// 文本框对象
    /// </summary>
    ImageSlice inp;

    /// <summary>
    /// 设置文本框
    /// </summary>
    protected void BeginDrag(AnnotationForm form, ReportBase shape)
    {
        //取消绘制
        form.GetShapes().DeselectAll();
        //当前形状
        form.GetShapes().PushFront(shape);
        //设置捕获
        form.Capture = true;
        //标记可绘制
        shape.SetSelected(true);
        //刷新
        form.Refresh();
    }

    /// <summary>
    /// 重写鼠标移动函数
    /// </summary>
    /// <param name="form"></param>
    /// <param name="e"></param>
    public override void OnMouseMove(AnnotationForm form, MouseEventArgs e)
    {
        //更新光标
        UpdateCursor(form, e);

        if (e.Button == MouseButtons.Left)
        {
            if (inp == null)
            {
                form.SetShapeKind(ShapeKind.Label);
            }
            else
            {
                //刷新
                inp.SetSelected(true);

                using (RegionScope scope = new RegionScope(form, () => inp.GetPaddedBounds()))
                {
                    // Handle 5 follows the pointer, and the aspect ratio is kept while the
                    // KeepRatio action is active.
                    inp.MoveHandle(e.Location, 5,
                        form.IsActionActive(ActionKind.KeepRatio));
                }
            }
        }
    }

    public override void OnMouseUp(AnnotationForm form, System.Windows.Forms.MouseEventArgs e)
    {
        // A release before any slice exists has nothing to save or commit.
        if (inp == null)
        {
            return;
        }

        //保存区域
        OverlayState.SetSavedBounds(inp.GetBounds());

        //标记完成
        inp.SetCommitted(true);

        //判断是否无效
        if (!(DrawingExtensions.IsSizable(inp.GetBounds())))
        {
            //重置选择
            form.GetShapes().RemoveAt(0);
        }
        else
        {
            using (RegionScope scope = new RegionScope(form, () => inp.GetPaddedBounds()))
            {
                string str = inp.Label;
                form.AddCommand(new SourceVisitor(inp));
            }
        }
    }
}
