using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

/// <summary>
/// Drop-down button that shows Menu under itself on click and raises Selected when a menu item is
/// clicked.
/// </summary>
public sealed class FlatDropDownButton : FlatHoverButton
{
    public DropDownMenu Menu = new DropDownMenu();

    public bool ShowMenu;



    private bool _isActive;

    private bool _isChecked;

    private bool _isHovered;

    private bool _isPressed;

    private string _caption;

    private ConfirmHandler _confirmed;

    private SelectionHandler _selected;

    public DropDownItem[] ItemButtons;

    public string[] ItemNames;

    private bool _autoClose = true;

    public FlatDropDownButton()
    {
        base.BackColor = Color.White;
        this.DialogResult = System.Windows.Forms.DialogResult.None;
        // These defaults hold until a caller sets its own values after construction.
        base.Location = new Point(240, 76);
        base.Name = "btn_jsd";
        base.Size = new Size(100, 30);
        base.TabIndex = 0;
        base.Text = "计数点";
        SetBorder(false);
        base.TextAlign = ContentAlignment.MiddleCenter;
        base.UseCompatibleTextRendering = true;
        base.Font = new Font("宋体", 11f);
        base.Click += btn_Click;

        // Starts checked; the state is passed to ShowUnderButton on each click.
        SetIsChecked(true);
    }

    public int GetMenuWidth()
    {
        Size size = base.Size;
        int width = size.Width;
        return width;
    }

    /// <summary>
    /// A null ItemNames does nothing. The menu is not cleared first, so each further call appends
    /// another full set of items.
    /// </summary>
    public void BuildItemButtons(int x)
    {
        if (ItemNames != null)
        {
            ItemButtons = new DropDownItem[ItemNames.Length];
            int i = 0;
            while (i < ItemButtons.Length)
            {
                ItemButtons[i] = new DropDownItem();
                ItemButtons[i].AutoSize = false;
                // Each item takes the button's width and its height minus 5 before DPI scaling. At
                // the default 100x30 that is 100x25.
                ItemButtons[i].Size = new Size(DpiHelper.ScaleByDpi(this.Size.Width), DpiHelper.ScaleByDpi(this.Size.Height - 5));
                ItemButtons[i].Text = ItemNames[i];
                // SetChild forwards the click to Selected with the clicked item as sender.
                ItemButtons[i].Click += SetChild;
                i++;
            }
            AddMenuItems(ItemButtons);
        }
    }

    public void SetShowMenu(bool has)
    {
        ShowMenu = has;
    }

    public bool GetShowMenu()
    {
        bool result = ShowMenu;
        return result;
    }

    public void AddMenuItems(ToolStripItem[] items)
    {
        Menu.Items.AddRange(items);
    }

    /// <summary>
    /// Items are cast to ToolStripMenuItem as the loop runs, so an item of another type throws. All
    /// items turn black, every match is highlighted, and the last match becomes SelectedMenuItem.
    /// With no match, SelectedMenuItem keeps its value.
    /// </summary>
    public void SelectItem(string name)
    {
        foreach (ToolStripMenuItem current in Menu.Items)
        {
   
                current.ForeColor = Color.Black;
                if (current.Text == name)
                {
                    current.ForeColor = SharedState.HighlightColor;
                    Menu.SelectedMenuItem = current;
                }
            
        }
    }

    public bool GetIsActive()
    {
        return _isActive;
    }

    public void SetIsActive(bool isActive)
    {
        _isActive = isActive;
    }

    public bool GetIsChecked()
    {
        return _isChecked;
    }

    public void SetIsChecked(bool isChecked)
    {
        _isChecked = isChecked;
    }

    public bool GetIsHovered()
    {
        return _isHovered;
    }

    public void SetIsHovered(bool isHovered)
    {
        _isHovered = isHovered;
    }

    public bool GetIsPressed()
    {
        return _isPressed;
    }

    public void SetIsPressed(bool isPressed)
    {
        _isPressed = isPressed;
    }

    public string GetCaption()
    {
        return _caption;
    }

    public void SetCaption(string caption)
    {
        _caption = caption;
    }

    /// <summary>
    /// Compare-and-swap loop: if another thread changed the handler between the read and the swap,
    /// it retries with the new value, so no subscription is lost. The other Add and Remove methods
    /// work the same way.
    /// </summary>
    public void AddConfirmed(ConfirmHandler value)
    {
        ConfirmHandler eventHandler = this._confirmed;
        ConfirmHandler eventHandler2;
        do
        {
            eventHandler2 = eventHandler;
            ConfirmHandler value2 = (ConfirmHandler)Delegate.Combine(eventHandler2, value);
            eventHandler = Interlocked.CompareExchange<ConfirmHandler>(ref this._confirmed, value2, eventHandler2);
        }
        while (eventHandler != eventHandler2);
    }

    public void RemoveConfirmed(ConfirmHandler value)
    {
        ConfirmHandler eventHandler = this._confirmed;
        ConfirmHandler eventHandler2;
        do
        {
            eventHandler2 = eventHandler;
            ConfirmHandler value2 = (ConfirmHandler)Delegate.Remove(eventHandler2, value);
            eventHandler = Interlocked.CompareExchange<ConfirmHandler>(ref this._confirmed, value2, eventHandler2);
        }
        while (eventHandler != eventHandler2);
    }

    

    /// <summary>
    /// Handlers always receive a null sender and empty arguments.
    /// </summary>
    public void RaiseConfirmed()
    {
        bool flag = this._confirmed != null;
        if (flag)
        {
            this._confirmed(null, EventArgs.Empty);
        }
    }

    public void AddSelected(SelectionHandler value)
    {
        SelectionHandler eventHandler = this._selected;
        SelectionHandler eventHandler2;
        do
        {
            eventHandler2 = eventHandler;
            SelectionHandler value2 = (SelectionHandler)Delegate.Combine(eventHandler2, value);
            eventHandler = Interlocked.CompareExchange<SelectionHandler>(ref this._selected, value2, eventHandler2);
        }
        while (eventHandler != eventHandler2);
    }

    public void RemoveSelected(SelectionHandler value)
    {
        SelectionHandler eventHandler = this._selected;
        SelectionHandler eventHandler2;
        do
        {
            eventHandler2 = eventHandler;
            SelectionHandler value2 = (SelectionHandler)Delegate.Remove(eventHandler2, value);
            eventHandler = Interlocked.CompareExchange<SelectionHandler>(ref this._selected, value2, eventHandler2);
        }
        while (eventHandler != eventHandler2);
    }

    public void RaiseSelected(object sender, EventArgs e)
    {
        bool flag = this._selected != null;
        if (flag)
        {
            this._selected(sender, e);
        }
    }

    public bool GetAutoClose()
    {
        return _autoClose;
    }

    public void SetAutoClose(bool autoClose)
    {
        _autoClose = autoClose;
    }

    /// <summary>
    /// Nothing happens when AutoClose is off or Menu was set to null. Confirmed is raised before
    /// the menu opens. sender is this button, the only source wired to this handler.
    /// </summary>
    private void btn_Click(object sender, EventArgs e)
    {
        bool flag = this.Menu != null && GetAutoClose();
        if (flag)
        {
            RaiseConfirmed();
            FlatHoverButton button = (FlatHoverButton)sender;

            this.Menu.ShowUnderButton(button, GetIsActive(), GetIsPressed(), GetIsChecked());
        }
    }

    public string[] GetItemNames()
    {
        string[] result = ItemNames;
        return result;
    }

    public void SetItemNames(string[] items)
    {
        ItemNames = items;
    }
    private void SetChild(object sender, EventArgs e)
    {
        RaiseSelected(sender, e);
    }

    public delegate void SelectionHandler(object sender, EventArgs e);

    public delegate void ConfirmHandler(object sender, EventArgs e);

}
