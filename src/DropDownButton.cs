using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A button that shows its items in a menu; picking one makes it the button's text and tells the
/// click listeners.
/// </summary>
public sealed class DropDownButton : DSkin.Controls.DSkinButton
{
    public delegate void ClickHandler(object sender, EventArgs e);

    private ClickHandler clicked;

    private readonly ContextMenuStrip menu = new ContextMenuStrip();

    private readonly ToolTip toolTip = new ToolTip();

    private bool showArrow;

    private bool locked;

    private bool isChecked;

    private bool highlighted;

    private bool customColors;

    public DropDownButton()
    {
        base.Click += OnButtonClick;
    }

    /// <summary>
    /// Listeners run only when a menu item is picked, never on a plain press of the button.
    /// </summary>
    public void AddClickListener(ClickHandler handler)
    {
        // Delegate.Combine keeps earlier listeners; a null handler changes nothing, and a handler
        // added twice runs twice.
        clicked = (ClickHandler)Delegate.Combine(clicked, handler);
    }

    public void SetItems(string[] items)
    {
        // Clearing first means a null array leaves an empty menu, so a later press opens nothing.
        menu.Items.Clear();
        if (items == null)
        {
            return;
        }
        foreach (string item in items)
        {
            ToolStripMenuItem menuItem = new ToolStripMenuItem(item);
            menuItem.Click += OnItemClick;
            menu.Items.Add(menuItem);
        }
    }

    public string GetText()
    {
        return base.Text;
    }

    public void SetText(string text)
    {
        base.Text = text;
    }

    /// <summary>
    /// Selects the item with this text without telling the listeners.
    /// </summary>
    public void SetSelection(string text)
    {
        SetText(text);
    }

    public void ButtonWidth(int width)
    {
        base.Width = width;
    }

    public void Hint2(string hint)
    {
        toolTip.SetToolTip(this, hint);
    }

    public void ShowArrow2(bool show)
    {
        showArrow = show;
        Invalidate();
    }

    public void IsLocked2(bool value)
    {
        locked = value;
    }

    public void IsChecked2(bool value)
    {
        isChecked = value;
    }

    public void IsHighlighted2(bool value)
    {
        highlighted = value;
    }

    public void UseCustomColors2(bool value)
    {
        customColors = value;
    }

    private void OnButtonClick(object sender, EventArgs e)
    {
        // A locked button or an empty menu ignores the press.
        if (!locked && menu.Items.Count > 0)
        {
            // Makes the menu at least as wide as the button; the point puts it right under the
            // button.
            menu.MinimumSize = new Size(base.Width, 0);
            menu.Show(this, new Point(0, base.Height));
        }
    }

    private void OnItemClick(object sender, EventArgs e)
    {
        // Text is set before listeners run, so they can read the pick through GetText.
        SetText(((ToolStripMenuItem)sender).Text);
        ClickHandler handler = clicked;
        if (handler != null)
        {
            handler(this, e);
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (showArrow)
        {
            // A 100x30 button gives points (88,13), (95,13) and (91,17): an arrow 7 pixels wide
            // and 4 pixels tall.
            int x = base.Width - 12;
            int y = base.Height / 2 - 2;
            Point[] arrow = new Point[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) };
            using (SolidBrush brush = new SolidBrush(base.ForeColor))
            {
                e.Graphics.FillPolygon(brush, arrow);
            }
        }
    }
}
