/*
 * Paints menus and drop-downs flat. Drop-down strips get a white fill and a thin light-grey frame,
 * and a hovered, enabled drop-down item gets a grey outline instead of the stock highlight.
 * Drop-down item text is either centred or set at a fixed indent, as chosen in the constructor.
 * The border and background overrides never call the base renderer, so strips that are not
 * drop-downs get no border or background from this class.
 */
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// 平面化菜单和工具栏呈现。
/// </summary>
public sealed class BorderedDropDownRenderer : ToolStripProfessionalRenderer
{
    /// <summary>
    /// 实现了ToolStrip项目背景的演示
    /// </summary>
    /// <param name="e"></param>
    protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
    {
        ToolStrip ts = e.ToolStrip;
        //弹出菜单背景框
        if (ts is ToolStripDropDown)
        {
            using (Pen pen = new Pen(Color.FromArgb(192, 192, 192)))
            {
                // DrawRectangle covers width+1 by height+1 pixels, so the -1 keeps the right and
                // bottom edges inside the strip.
                e.Graphics.DrawRectangle(pen, 0, 0, e.ToolStrip.Width - 1, e.ToolStrip.Height - 1);
            }
        }
    }
    /// <summary>
    /// 实现菜单背景
    /// </summary>
    /// <param name="e"></param>
    protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
    {
        if (e.Item.IsOnDropDown)
        {
            // Items that are unselected or disabled paint nothing here, so the white fill from
            // RenderMenuItemBackground shows through.
            if (e.Item.Selected == true && e.Item.Enabled == true)
            {
                DrawMenuItemBorder(e);
            }
        }
    }
    /// <summary>
    /// 实现CooStrip背景
    /// </summary>
    /// <param name="e"></param>
    protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
    {
        ToolStrip ts = e.ToolStrip;
        if (ts is ToolStripDropDown)
        {
            RenderMenuItemBackground(e);
        }
    }
    /// <summary>
    /// 菜单背景实现
    /// </summary>
    /// <param name="e"></param>
    void RenderMenuItemBackground(ToolStripRenderEventArgs e)
    {
        Rectangle boundsrec = new Rectangle(Point.Empty, e.ToolStrip.Size);
        using (Brush brush = new SolidBrush(Color.White))
        {
            e.Graphics.FillRectangle(brush, boundsrec);
        }
    }
    /// <summary>
    /// 在客户区绘制菜单项被选中时的背景样式
    /// </summary>
    /// <param name="e"></param>
    public void DrawMenuItemBorder(ToolStripItemRenderEventArgs e)
    {
        Rectangle rec = new Rectangle(1, 1, e.ToolStrip.Size.Width - 1, (int)e.Graphics.VisibleClipBounds.Height - 1);
        using (Pen pen = new Pen(Color.Gray))
        using (Brush brush = new SolidBrush(Color.WhiteSmoke))
        {
            e.Graphics.DrawRectangle(pen, rec);
        }
    }
    /// <summary>
    /// 文本是否水平居中
    /// </summary>
    bool _IsRes;
    /// <summary>
    /// 创造一个菜单渲染
    /// </summary>
    /// <param name="res"></param>
    public BorderedDropDownRenderer(bool res)
    {
        _IsRes = res;
    }


    protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
    {
        if (e.Item.IsOnDropDown)
        {
            // The text area spans the whole strip width and the clip height, so horizontal
            // centring is measured across the full drop-down rather than the item's default text
            // area.
            e.TextRectangle = new Rectangle(0, 0, e.ToolStrip.Size.Width, (int)e.Graphics.VisibleClipBounds.Height);
            if (this._IsRes == true)
            {
                e.TextFormat |= TextFormatFlags.HorizontalCenter;
            }
            else
            {
                // Left-aligned text is shifted right by the DPI-scaled value of 12, and the area
                // is narrowed by the same amount so it still ends at the strip edge.
                int toolWidth = DpiHelper.ScaleByDpi(12);
                e.TextRectangle = new Rectangle(toolWidth, 0, e.ToolStrip.Size.Width - toolWidth, (int)e.Graphics.VisibleClipBounds.Height);
            }
            // This applies in both branches, so text is always vertically centred within the clip
            // height.
            e.TextFormat |= TextFormatFlags.VerticalCenter;
        }
        base.OnRenderItemText(e);
    }

}
