/*
 * A ToolStrip renderer that restyles drop-down menus only: a white background, a light gray
 * one-pixel border, a light gray highlight behind the hovered item and accent-colored text for it,
 * optionally centered across the row. The border, background and item-background overrides check
 * whether the strip or item belongs to a drop-down and otherwise draw nothing, since they never
 * call the base renderer. Text is the exception: it always ends in the base renderer, after any
 * drop-down adjustments.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class DropDownRenderer : ToolStripProfessionalRenderer
{
    public DropDownRenderer(bool centerText)
    {
        this.centerText = centerText;
    }

    public DropDownRenderer(bool centerText, bool secondaryOption)
    {
        this.centerText = centerText;
        this.secondaryOption = secondaryOption;
    }

    protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
    {
        ToolStrip toolStrip = e.ToolStrip;
        bool flag = toolStrip is ToolStripDropDown;
        if (flag)
        {
            Pen pen = new Pen(Color.FromArgb(192, 192, 192));
            try
            {
                // Width and Height minus one keep the right and bottom edges inside the strip,
                // because DrawRectangle covers one pixel beyond the width and height it is given.
                e.Graphics.DrawRectangle(pen, 0, 0, e.ToolStrip.Width - 1, e.ToolStrip.Height - 1);
            }
            finally
            {
                ((IDisposable)pen).Dispose();
            }
        }
    }

    protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
    {
        bool isOnDropDown = e.Item.IsOnDropDown;
        if (isOnDropDown)
        {
            // Disabled items get no highlight even while hovered, and unselected items keep the
            // white strip background painted by FillBackground.
            bool flag = e.Item.Selected && e.Item.Enabled;
            if (flag)
            {
                this.FillMenuItemBackground(e);
            }
        }
    }

    protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
    {
        ToolStrip toolStrip = e.ToolStrip;
        bool flag = toolStrip is ToolStripDropDown;
        if (flag)
        {
            this.FillBackground(e);
        }
    }

    private void FillBackground(ToolStripRenderEventArgs e)
    {
        Rectangle rectangle = new Rectangle(Point.Empty, e.ToolStrip.Size);
        Brush brush = new SolidBrush(Color.White);
        try
        {
            e.Graphics.FillRectangle(brush, rectangle);
        }
        finally
        {
            ((IDisposable)brush).Dispose();
        }
    }

    public void FillMenuItemBackground(ToolStripItemRenderEventArgs e)
    {
        // The fill spans the whole strip width rather than the item bounds, and its height comes
        // from the current clip bounds of the graphics.
        Rectangle rect = new Rectangle(0, 0, e.ToolStrip.Size.Width, (int)e.Graphics.VisibleClipBounds.Height);
        e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(240, 240, 240)), rect);
    }

    protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
    {
        bool isOnDropDown = e.Item.IsOnDropDown;
        if (isOnDropDown)
        {
            bool flag = e.Item.Selected && e.Item.Enabled;
            if (flag)
            {
                e.TextColor = OverlayState.GetAccentColor();
            }
            // The text box is widened to the strip width and the clip height so the centering
            // flags below center the text in the whole row, not in its measured box.
            e.TextRectangle = new Rectangle(0, 0, e.ToolStrip.Size.Width, (int)e.Graphics.VisibleClipBounds.Height);
            bool flag2 = this.centerText;
            if (flag2)
            {
                e.TextFormat |= TextFormatFlags.HorizontalCenter;
            }
            e.TextFormat |= TextFormatFlags.VerticalCenter;
        }
        base.OnRenderItemText(e);
    }

    private bool centerText;

    private bool secondaryOption;
}
