/*
 * Implements a borderless, always-on-top toolbar of picture-box buttons that the user drags around
 * the desktop and that slides almost fully off screen when it rests against the left, top or right
 * edge of the combined monitor area. The constructor sets icons, hover colours and DPI scaling.
 * Load then picks a horizontal or vertical layout from the stored configuration, fills the menus,
 * restores or centres the position and starts dockTimer. Each move recomputes dockAnchor, and each
 * timer tick either pulls the bar back while the pointer is over it or hides it, switching layout
 * to suit the edge. Choice menus show the current pick by a text suffix; clicking an entry moves
 * that mark, writes the bare label into the configuration and asks an open settings window to
 * reload.
 */
using DSkin.Common;
using DSkin.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public sealed partial class FloatingToolbarForm : Form
{
    /// <summary>
    /// Bounding rectangle of all monitors, read once in the constructor. UpdateDockAnchor and
    /// DockTimer_Tick measure edges against it, so display changes made later are not seen.
    /// </summary>
    private Rectangle virtualScreen;
    /// <summary>
    /// Holds every button and dragHandle; the two layout methods re-dock its children to turn the
    /// bar into a row or a column.
    /// </summary>
    private DSkinPanel toolPanel;
    private DSkinPictureBox toolButton1;
    private DSkinPictureBox toolButton2;
    private DSkinPictureBox toolButton4;
    private DSkinPictureBox toolButton5;
    private DSkinPictureBox toolButton6;
    private DSkinPictureBox toolButton7;
    private DSkinPictureBox toolButton9;
    private DSkinPictureBox toolButton8;
    private DSkinContextMenuStrip settingsMenu;
    private ToolStripMenuItem mainCommandItem;
    private ToolStripMenuItem coverItem;
    private ToolStripMenuItem autoShowItem;
    private ToolStripMenuItem autoCopyItem;
    /// <summary>
    /// The five choice menus that RebuildChoiceMenus clears and refills; searchMenu and hotkeyMenu
    /// are filled only once, in Load.
    /// </summary>
    private DSkinContextMenuStrip textOcrMenu;
    private DSkinContextMenuStrip tableOcrMenu;
    private DSkinContextMenuStrip mathOcrMenu;
    private DSkinContextMenuStrip translateMenu;
    private DSkinContextMenuStrip searchMenu;
    private ToolStripMenuItem exitItem;
    private DSkinContextMenuStrip hotkeyMenu;
    /// <summary>
    /// Drives the slide-in and slide-out. It is started at the end of Load, and since no Interval
    /// is set it ticks at the Windows Forms default of 100 ms.
    /// </summary>
    private System.Windows.Forms.Timer dockTimer;
    /// <summary>
    /// The grip: a mouse-down on it drags the bar or restores the main window, and both layouts
    /// force it visible.
    /// </summary>
    private DSkinPictureBox dragHandle;
    private DSkinPictureBox toolButton3;
    private DSkinContextMenuStrip columnOcrMenu;
    /// <summary>
    /// Parent of the two column-guide sub-items; it has no Click handler, only its sub-items do.
    /// </summary>
    private ToolStripMenuItem columnGuideItem;
    private ToolStripMenuItem columnGuideFirstItem;
    private ToolStripMenuItem columnGuideSecondItem;

    /// <summary>
    /// Frees the mouse capture held by the control that received the mouse-down, just before the
    /// drag message is sent.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
    public static extern bool ReleaseCapture();

    /// <summary>
    /// Used only by BeginWindowDrag, which ignores the returned value.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SendMessage")]
    public static extern bool SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

    /// <summary>
    /// Edge the bar sits against, or None. Only UpdateDockAnchor writes it and DockTimer_Tick reads
    /// it to decide where to slide.
    /// </summary>
    internal AnchorStyles dockAnchor = AnchorStyles.None;

    /// <summary>
    /// Current layout as one of two mode strings. The value set here, also tested in Load, goes
    /// with LayoutLeftStack's row; the other one used in DockTimer_Tick goes with LayoutTopStack's
    /// column. The tick compares against it so a layout is rebuilt only when it changes.
    /// </summary>
    public string toolsMode = StringTable.ays(1503846502);

    /// <summary>
    /// Labels for tableOcrMenu; TableOcrMenu_Opening replaces them with SharedState.GetTableItems
    /// each time that menu opens.
    /// </summary>
    private string[] tableItems = new string[]
    {
        StringTable.ays(1503796387),
        StringTable.ays(1503795510),
        StringTable.ays(1503796979),
        StringTable.ays(1503796930),
        StringTable.ays(1503796949),
        StringTable.ays(1503796461),
        StringTable.ays(1503796994)
    };
    /// <summary>
    /// Labels for mathOcrMenu, replaced by SharedState.GetMathItems when that menu opens.
    /// </summary>
    private string[] mathItems = new string[]
    {
        StringTable.ays(1503796221),
        StringTable.ays(1503797175),
        StringTable.ays(1503796461),
        StringTable.ays(1503796387)
    };
    /// <summary>
    /// Labels for columnOcrMenu, replaced by SharedState.GetColumnItems when that menu opens.
    /// </summary>
    private string[] columnItems = new string[]
    {
        StringTable.ays(1503796461),
        StringTable.ays(1503796534)
    };
    /// <summary>
    /// Labels for translateMenu, replaced by SharedState.GetTransItems when that menu opens.
    /// </summary>
    private string[] transItems = new string[]
    {
        StringTable.ays(1503789389),
        StringTable.ays(1503789404),
        StringTable.ays(1503789483),
        StringTable.ays(1503789498),
        StringTable.ays(1503789449),
        StringTable.ays(1503789516)
    };
    /// <summary>
    /// Labels for searchMenu, added once in Load and never rebuilt.
    /// </summary>
    private string[] searchItems = new string[]
    {
        StringTable.ays(1503885404),
        StringTable.ays(1503885483),
        StringTable.ays(1503885498)
    };
    /// <summary>
    /// Labels for hotkeyMenu; the first one is also the fallback HotkeyMenu_Opening marks when
    /// PlusAuto is empty.
    /// </summary>
    private string[] hotkeyItems = new string[]
    {
        StringTable.ays(1503800617),
        StringTable.ays(1503800632)
    };

    /// <summary>
    /// Labels for textOcrMenu. Being static it is shared by every instance, and TextOcrMenu_Opening
    /// overwrites it with SharedState.GetTextItems.
    /// </summary>
    public static string[] menuLabelsStatic = new string[]
    {
        StringTable.ays(1503796221),
        StringTable.ays(1503796185),
        StringTable.ays(1503796387),
        StringTable.ays(1503795510),
        StringTable.ays(1503796461),
        StringTable.ays(1503796231),
        StringTable.ays(1503796519),
        StringTable.ays(1503796534),
        StringTable.ays(1503796590),
        StringTable.ays(1503796382)
    };
    /// <summary>
    /// One tooltip component serves the grip and every button; Load configures it.
    /// </summary>
    private ToolTip toolTip = new ToolTip();

    /// <summary>
    /// Container that owns dockTimer, disposed in Dispose.
    /// </summary>
    private IContainer components = null;

    public FloatingToolbarForm()
    {
        InitializeComponent();
        // Scaling is off while icons and handlers are set up and is switched back to font scaling
        // further down.
        AutoScaleMode = AutoScaleMode.None;
        Shown += new EventHandler(FloatingToolbarForm_Shown);
        dragHandle.MouseDown += new MouseEventHandler(DragHandle_MouseDown);
        // Light and dark greys. toolButton6 and toolButton7 draw their icons in the darker one and
        // the rest in the lighter; AttachHoverEffect reuses the same two values as hover and
        // normal backgrounds.
        Color hoverColor = Color.FromArgb(167, 167, 167);
        Color normalColor = Color.FromArgb(100, 100, 100);
        toolButton1.Image = IconFactory2.ToggleIcon(hoverColor, false);
        AttachHoverEffect(toolButton1);
        toolButton2.Image = IconFactory2.ColumnsLinesIcon(hoverColor, false);
        AttachHoverEffect(toolButton2);
        toolButton4.Image = IconFactory2.ColumnsToggleIcon(hoverColor, false);
        AttachHoverEffect(toolButton4);
        toolButton5.Image = IconFactory2.TextRectangleIcon(hoverColor, false);
        AttachHoverEffect(toolButton5);
        toolButton6.Image = IconFactory2.CircleToggleIcon(normalColor, false);
        AttachHoverEffect(toolButton6);
        toolButton7.Image = IconFactory2.CrossDotsIcon(normalColor, false);
        AttachHoverEffect(toolButton7);
        toolButton9.Image = IconFactory2.CrossFillToggleIcon(hoverColor, false);
        AttachHoverEffect(toolButton9);
        toolButton8.Image = IconFactory2.LinesToggleIcon(hoverColor, false);
        AttachHoverEffect(toolButton8);
        toolButton3.Image = IconFactory2.ColumnsFillIcon(hoverColor, false);
        AttachHoverEffect(toolButton3);
        Font = new Font(StringTable.ays(1503818032), 10f);
        AutoScaleMode = AutoScaleMode.Font;
        AutoScaleDimensions = new SizeF(8f, 19f);
        Padding = new Padding(0);
        // Rescales the designer size by the DPI factor; the layout methods called from Load
        // replace it again.
        Size = new Size(DpiHelper.ScaleByDpi(Size.Width), DpiHelper.ScaleByDpi(Size.Height));
        // Each button is scaled once here; LayoutTopStack and LayoutLeftStack later overwrite
        // these sizes with scaled 30 by 30 cells.
        ScalePanelButtons(toolPanel);
        virtualScreen = SystemInformation.VirtualScreen;
        try
        {
            // A stored ToolsMode replaces the default. A null value, or any exception while
            // loading, leaves the field's initial value.
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            bool flag = config.Set.ToolsMode != null;
            if (flag)
            {
                toolsMode = config.Set.ToolsMode;
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Tests run in a fixed order and the first match wins: top-left corner gives None, then the
    /// top, left, right and bottom edges. With a virtual screen at 0,0 sized 1920 by 1080 and a bar
    /// 38 wide, Left of 1882 or more gives Right. A bar hidden at Left -36 still gives Left, so
    /// hiding keeps its anchor.
    /// </summary>
    private void UpdateDockAnchor()
    {
        // Checked first, so a bar pushed into the top-left corner neither docks nor hides.
        bool flag = Top <= virtualScreen.Y && Left <= virtualScreen.X;
        if (flag)
        {
            dockAnchor = AnchorStyles.None;
        }
        else
        {
            bool flag2 = Top <= virtualScreen.Y;
            if (flag2)
            {
                dockAnchor = AnchorStyles.Top;
            }
            else
            {
                bool flag3 = Left <= virtualScreen.X;
                if (flag3)
                {
                    dockAnchor = AnchorStyles.Left;
                }
                else
                {
                    // Uses the current Width, which a layout switch in DockTimer_Tick may just
                    // have changed.
                    bool flag4 = Left >= virtualScreen.X + virtualScreen.Width - Width;
                    if (flag4)
                    {
                        dockAnchor = AnchorStyles.Right;
                    }
                    else
                    {
                        bool flag5 = Top >= virtualScreen.Y + virtualScreen.Height - Height;
                        if (flag5)
                        {
                            dockAnchor = AnchorStyles.Bottom;
                        }
                        else
                        {
                            dockAnchor = AnchorStyles.None;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fires on every move, including those DockTimer_Tick makes, so dockAnchor follows the sliding
    /// as well as user drags.
    /// </summary>
    private void FloatingToolbarForm_LocationChanged(object sender, EventArgs e)
    {
        UpdateDockAnchor();
    }

    /// <summary>
    /// Pointer inside Bounds pulls the bar fully on screen at its docked edge; otherwise it is
    /// pushed out until only 2 pixels remain. That strip is still inside Bounds, so hovering it
    /// brings the bar back. Bottom and None are neither revealed nor hidden.
    /// </summary>
    private void DockTimer_Tick(object sender, EventArgs e)
    {
        AnchorStyles anchorStyles = AnchorStyles.None;
        // Bounds and MousePosition are both screen coordinates, since this is a top-level form.
        bool flag = Bounds.Contains(MousePosition);
        if (flag)
        {
            anchorStyles = dockAnchor;
            if (anchorStyles != AnchorStyles.Left)
            {
                if (anchorStyles != AnchorStyles.Top)
                {
                    if (anchorStyles == AnchorStyles.Right)
                    {
                        // On the 1920-wide example: 0 + 1920 - 38 = 1882, the bar's right side
                        // flush with the edge.
                        int x = virtualScreen.X + virtualScreen.Width - Width;
                        Point location = Location;
                        Location = new Point(x, location.Y);
                    }
                }
                else
                {
                    // Puts the bar's top on the top edge of the virtual screen; x is kept.
                    Point location = Location;
                    Location = new Point(location.X, virtualScreen.Y);
                }
            }
            else
            {
                // Puts the bar's left side on the left edge; y is kept.
                int x2 = virtualScreen.X;
                Point location = Location;
                Location = new Point(x2, location.Y);
            }
        }
        else
        {
            // Any exception from layout or positioning is swallowed and the next tick tries again.
            try
            {
                anchorStyles = dockAnchor;
                switch (anchorStyles)
                {
                    case AnchorStyles.Left:
                        {
                            string text = StringTable.ays(1503848458);
                            bool flag2 = toolsMode != text;
                            if (flag2)
                            {
                                // Left and right edges get the vertical column. The switch runs
                                // before x is computed, so Width already has the column's scaled
                                // 38.
                                LayoutTopStack();
                                toolsMode = text;
                            }
                            // With X 0 and Width 38 this is 0 - 38 + 2 = -36, leaving 2 pixels on
                            // screen.
                            int x3 = virtualScreen.X - Width + 2;
                            Point location = Location;
                            Location = new Point(x3, location.Y);
                            break;
                        }
                    case AnchorStyles.Top:
                        {
                            string text2 = StringTable.ays(1503846502);
                            bool flag3 = toolsMode != text2;
                            if (flag3)
                            {
                                // The top edge gets the horizontal row; its new Height is set
                                // before the y below uses it.
                                LayoutLeftStack();
                                toolsMode = text2;
                            }
                            Point location = Location;
                            // For Y 0 and Height 38 this is -36, so 2 pixels stay visible.
                            Location = new Point(location.X, virtualScreen.Y - Height + 2);
                            break;
                        }
                    case AnchorStyles.Right:
                        {
                            string text3 = StringTable.ays(1503848458);
                            bool flag4 = toolsMode != text3;
                            if (flag4)
                            {
                                LayoutTopStack();
                                toolsMode = text3;
                            }
                            // Left side goes 2 pixels inside the right edge, 1918 on a 1920-wide
                            // screen, independent of Width; UpdateDockAnchor still reads that as
                            // Right.
                            int x4 = virtualScreen.X + virtualScreen.Width - 2;
                            Point location = Location;
                            Location = new Point(x4, location.Y);
                            break;
                        }
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// On each activation it re-applies a DWM window attribute and extends the frame one unit into
    /// the client area at the top and none on the other sides. The 4 is the byte size of the int
    /// value passed.
    /// </summary>
    protected override void OnActivated(EventArgs e)
    {
        base.OnActivated(e);
        int policy = 2;
        DwmNative.DwmSetWindowAttribute(Handle, 2, ref policy, 4);
        DwmNative.CompositionAttributeData data = new DwmNative.CompositionAttributeData();
        data.topHeight = 1;
        data.left = 0;
        data.right = 0;
        data.bottom = 0;
        DwmNative.DwmExtendFrameIntoClientArea(Handle, ref data);
    }

    /// <summary>
    /// If user32 or the ReleaseCapture entry point cannot be found, the error is ignored and the
    /// message is still sent; its result is not checked.
    /// </summary>
    protected void BeginWindowDrag()
    {
        try { ReleaseCapture(); }
        catch (DllNotFoundException) { }
        catch (EntryPointNotFoundException) { }
        SendMessage(Handle, 274, 61458, 0);
    }

    private void HandleDragMouseDown(MouseEventArgs e)
    {
        // A single left click starts a window drag. A left double click (Clicks = 2) brings the main
        // window back instead. Other buttons do nothing.
        bool flag = e.Button == MouseButtons.Left && e.Clicks == 1;
        if (flag)
        {
            BeginWindowDrag();
        }
        else
        {
            bool flag2 = e.Button == MouseButtons.Left;
            if (flag2)
            {
                // A double click reaches here on its second press; the first press, with Clicks 1,
                // has already started a drag.
                SharedState.GetMainForm().RestoreMainWindow();
            }
        }
    }

    /// <summary>
    /// Only DSkinPictureBox children are resized; other controls in the panel are skipped.
    /// </summary>
    private void ScalePanelButtons(DSkinPanel panel)
    {
        foreach (object obj in panel.Controls)
        {
            bool flag = obj is DSkinPictureBox;
            if (flag)
            {
                DSkinPictureBox pictureBox = (DSkinPictureBox)obj;
                pictureBox.Size = new Size(DpiHelper.ScaleByDpi(pictureBox.Size.Width), DpiHelper.ScaleByDpi(pictureBox.Size.Height));
            }
        }
    }

    /// <summary>
    /// Each call makes its own state object, kept alive by the delegates, so every button has its
    /// own colours. MouseHover and MouseUp set the lighter grey background and MouseLeave the
    /// darker. The grip's crosshair image is also assigned here, again on every call.
    /// </summary>
    private void AttachHoverEffect(DSkinPictureBox pictureBox)
    {
        HoverTargetState state = new HoverTargetState();
        state.pictureBox = pictureBox;
        state.owner = this;
        dragHandle.Image = IconFactory.CreateCrosshairIcon();
        state.hoverColor = Color.FromArgb(167, 167, 167);
        state.normalColor = Color.FromArgb(100, 100, 100);
        state.pictureBox.MouseHover += new EventHandler(state.ShowHoverColor);
        state.pictureBox.MouseUp += new MouseEventHandler(state.ShowHoverColor);
        state.pictureBox.MouseLeave += new EventHandler(state.ShowNormalColor);
    }

    /// <summary>
    /// Removes the marker suffix from every item so no entry stays marked; UpdateMenuItemText then
    /// marks one. Each item must be a ToolStripMenuItem, as the cast throws for any other type.
    /// </summary>
    public static void RemoveMenuSuffixes(DSkinContextMenuStrip menu)
    {
        for (int i = 0; i < menu.Items.Count; i++)
        {
            ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)menu.Items[i];
            toolStripMenuItem.Text = toolStripMenuItem.Text.Replace(StringTable.ays(1503800579), string.Empty);
        }
    }

    /// <summary>
    /// Every item made here shares ChoiceItem_Click, which tells the menus apart by the item's
    /// parent.
    /// </summary>
    public ToolStripMenuItem CreateMenuItem(string text)
    {
        ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();
        toolStripMenuItem.BackColor = SystemColors.Control;
        toolStripMenuItem.Size = new Size(180, 22);
        toolStripMenuItem.Text = text;
        toolStripMenuItem.Click += new EventHandler(ChoiceItem_Click);
        ToolStripMenuItem result = toolStripMenuItem;
        return result;
    }

    /// <summary>
    /// Linear scan with an exact, case-sensitive == comparison. The first match wins if labels
    /// repeat, and null comes back when no item has that text, so a still-marked item is not found
    /// by its bare label.
    /// </summary>
    private static ToolStripMenuItem FindMenuItem(string text, DSkinContextMenuStrip menu)
    {
        int i = 0;
        while (i < menu.Items.Count)
        {
            bool flag = menu.Items[i].Text == text;
            if (flag)
            {
                return (ToolStripMenuItem)menu.Items[i];
            }
            i++;
        }
        return null;
    }

    /// <summary>
    /// Strips the marker from e, finds the item with that bare text and sets its text: bare if e
    /// contains a second key string, otherwise with the marker appended. For items A and B and e of
    /// B, item B becomes B plus the marker. No match leaves the menu unchanged, which is why
    /// callers run RemoveMenuSuffixes first.
    /// </summary>
    public static void UpdateMenuItemText(string e, DSkinContextMenuStrip menu)
    {
        string plain = e.Replace(StringTable.ays(1503800579), string.Empty);
        ToolStripMenuItem toolStripMenuItem = FindMenuItem(plain, menu);
        bool flag = toolStripMenuItem == null;
        if (flag)
        {
        }
        else
        {
            bool flag2 = e.Contains(StringTable.ays(1503800606));
            if (flag2)
            {
                toolStripMenuItem.Text = plain;
            }
            else
            {
                toolStripMenuItem.Text = plain + StringTable.ays(1503800579);
            }
        }
    }

    /// <summary>
    /// Stacks every panel control vertically as 30 by 30 cells scaled by DpiHelper.ScaleByDpi. Height is
    /// the sum of the visible heights plus 10; toolButton5 starts hidden and adds nothing. If ScaleByDpi
    /// returned its input, nine visible controls would give 270 + 10 = 280.
    /// </summary>
    public void LayoutTopStack()
    {
        // The grip is forced visible in both layouts.
        dragHandle.Visible = true;
        // Narrows the panel to one cell; its height is left alone.
        toolPanel.Size = new Size(DpiHelper.ScaleByDpi(30), toolPanel.Height);
        int num = 0;
        foreach (Control control in toolPanel.Controls)
        {
            control.Size = new Size(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
            control.Dock = DockStyle.Top;
            bool flag = control.Visible;
            if (flag)
            {
                num += control.Height;
            }
        }
        Width = DpiHelper.ScaleByDpi(38);
        this.Height = num + DpiHelper.ScaleByDpi(10);
    }

    /// <summary>
    /// Row counterpart of LayoutTopStack: every control is docked Left as a scaled 30 by 30 cell,
    /// and the form becomes a scaled 38 high and as wide as the visible cells plus a scaled 10.
    /// With ScaleByDpi returning its input and toolButton5 hidden, nine cells give 270 + 10 = 280.
    /// </summary>
    public void LayoutLeftStack()
    {
        dragHandle.Visible = true;
        // Panel height becomes one cell; its width is untouched.
        toolPanel.Size = new Size(toolPanel.Width, DpiHelper.ScaleByDpi(30));
        int num = 0;
        foreach (Control control in toolPanel.Controls)
        {
            control.Size = new Size(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
            control.Dock = DockStyle.Left;
            bool flag = control.Visible;
            if (flag)
            {
                num += control.Width;
            }
        }
        this.Height = DpiHelper.ScaleByDpi(38);
        Width = num + DpiHelper.ScaleByDpi(10);
    }

    /// <summary>
    /// Clears and refills all five choice menus from the current arrays, so any marker is lost and
    /// the calling Opening handler must mark the stored choice again. searchMenu and hotkeyMenu are
    /// left as they are.
    /// </summary>
    private void RebuildChoiceMenus()
    {
        textOcrMenu.Items.Clear();
        tableOcrMenu.Items.Clear();
        mathOcrMenu.Items.Clear();
        translateMenu.Items.Clear();
        columnOcrMenu.Items.Clear();
        for (int i = 0; i < menuLabelsStatic.Length; i++)
        {
            ToolStripMenuItem value = CreateMenuItem(menuLabelsStatic[i]);
            textOcrMenu.Items.Add(value);
        }
        for (int j = 0; j < tableItems.Length; j++)
        {
            ToolStripMenuItem value2 = CreateMenuItem(tableItems[j]);
            tableOcrMenu.Items.Add(value2);
        }
        for (int k = 0; k < mathItems.Length; k++)
        {
            ToolStripMenuItem value3 = CreateMenuItem(mathItems[k]);
            mathOcrMenu.Items.Add(value3);
        }
        for (int l = 0; l < transItems.Length; l++)
        {
            ToolStripMenuItem value4 = CreateMenuItem(transItems[l]);
            translateMenu.Items.Add(value4);
        }
        for (int m = 0; m < columnItems.Length; m++)
        {
            ToolStripMenuItem value5 = CreateMenuItem(columnItems[m]);
            columnOcrMenu.Items.Add(value5);
        }
    }

    /// <summary>
    /// Order matters: the layout comes first so Width is final before the centred position is
    /// computed; menus and tooltips follow; Opening handlers are attached once the menus exist;
    /// dockTimer starts last, after the bar is placed.
    /// </summary>
    private void FloatingToolbarForm_Load(object sender, EventArgs e)
    {
        // Added on top of the constructor's Shown handler; both run when the form is first shown.
        Shown += new EventHandler(FloatingToolbarForm_ShownPadding);
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        // A stored ToolsMode equal to the default mode string picks the row; any other value, null
        // included, picks the column.
        bool flag2 = config.Set.ToolsMode == StringTable.ays(1503846502);
        if (flag2)
        {
            LayoutLeftStack();
        }
        else
        {
            LayoutTopStack();
        }
        // Search and hotkey items are added only here, so they are not duplicated by the Opening
        // handlers' rebuilds.
        RebuildChoiceMenus();
        for (int i = 0; i < searchItems.Length; i++)
        {
            ToolStripMenuItem value = CreateMenuItem(searchItems[i]);
            searchMenu.Items.Add(value);
        }
        for (int j = 0; j < hotkeyItems.Length; j++)
        {
            ToolStripMenuItem value2 = CreateMenuItem(hotkeyItems[j]);
            hotkeyMenu.Items.Add(value2);
        }
        Screen screen = Screen.FromHandle(Handle);
        ConfigModels.AppConfiguration config2 = UserDataStore.LoadOrCreateConfig();
        // An all-zero point counts as no saved position. With a working area 1920 wide and a bar
        // 280 wide, x is 960 - 140 = 820 and y is a scaled 60.
        bool flag3 = config2.Set.PanelLocation == default(Point);
        if (flag3)
        {
            Rectangle workingArea = screen.WorkingArea;
            Location = new Point(workingArea.Width / 2 - Width / 2, DpiHelper.ScaleByDpi(60));
        }
        else
        {
            Rectangle bounds = screen.Bounds;
            // A saved point is used only if it lies inside the bounds of the screen this window is
            // on; otherwise the bar is centred as above.
            bool flag4 = bounds.Contains(config2.Set.PanelLocation);
            if (flag4)
            {
                Location = config2.Set.PanelLocation;
            }
            else
            {
                Rectangle workingArea = screen.WorkingArea;
                Location = new Point(workingArea.Width / 2 - Width / 2, DpiHelper.ScaleByDpi(60));
            }
        }
        MaximizedBounds = screen.WorkingArea;
        // Delays are in milliseconds: a tip appears after 300, hides after 5000 and waits 500
        // between tips. ShowAlways lets tips appear even when this form is not the active window.
        toolTip.AutoPopDelay = 5000;
        toolTip.InitialDelay = 300;
        toolTip.ReshowDelay = 500;
        toolTip.ShowAlways = true;
        toolTip.SetToolTip(dragHandle, StringTable.ays(1503885449));
        // Tips are chosen by each box's Name. dragHandle is one of these boxes and its Name
        // matches the last key, so the tip set just above is replaced; a box whose Name matches no
        // key gets none.
        foreach (object obj in toolPanel.Controls)
        {
            bool flag5 = obj is DSkinPictureBox;
            if (flag5)
            {
                DSkinPictureBox pictureBox = (DSkinPictureBox)obj;
                string name = pictureBox.Name;
                if (name == StringTable.ays(1503885197))
                {
                    toolTip.SetToolTip(pictureBox, StringTable.ays(1503819875));
                }
                else if (name == StringTable.ays(1503885215))
                {
                    toolTip.SetToolTip(pictureBox, StringTable.ays(1503818210));
                }
                else if (name == StringTable.ays(1503885384))
                {
                    toolTip.SetToolTip(pictureBox, StringTable.ays(1503819841));
                }
                else if (name == StringTable.ays(1503885282))
                {
                    toolTip.SetToolTip(pictureBox, StringTable.ays(1503819890));
                }
                else if (name == StringTable.ays(1503885301))
                {
                    toolTip.SetToolTip(pictureBox, StringTable.ays(1503819856));
                }
                else if (name == StringTable.ays(1503885255))
                {
                    toolTip.SetToolTip(pictureBox, StringTable.ays(1503790420));
                }
                else if (name == StringTable.ays(1503885354))
                {
                    toolTip.SetToolTip(pictureBox, StringTable.ays(1503790499));
                }
                else if (name == StringTable.ays(1503885375))
                {
                    toolTip.SetToolTip(pictureBox, StringTable.ays(1503789978));
                }
                else if (name == StringTable.ays(1503885414))
                {
                    toolTip.SetToolTip(pictureBox, StringTable.ays(1503818225));
                }
                else if (name == StringTable.ays(1503885243))
                {
                    toolTip.SetToolTip(dragHandle, StringTable.ays(1503885460));
                }
            }
        }
        searchMenu.Opening += new CancelEventHandler(SearchMenu_Opening);
        settingsMenu.Opening += new CancelEventHandler(SettingsMenu_Opening);
        textOcrMenu.Opening += new CancelEventHandler(TextOcrMenu_Opening);
        columnOcrMenu.Opening += new CancelEventHandler(ColumnOcrMenu_Opening);
        tableOcrMenu.Opening += new CancelEventHandler(TableOcrMenu_Opening);
        mathOcrMenu.Opening += new CancelEventHandler(MathOcrMenu_Opening);
        translateMenu.Opening += new CancelEventHandler(TranslateMenu_Opening);
        hotkeyMenu.Opening += new CancelEventHandler(HotkeyMenu_Opening);
        dockTimer.Start();
    }

    /// <summary>
    /// Makes an open settings window reload the stored configuration so it shows what this toolbar
    /// just saved; without one it does nothing.
    /// </summary>
    private void RefreshClient()
    {
        bool flag = SharedState.GetMainForm().SettingsWindow != null;
        if (flag)
        {
            SharedState.GetMainForm().SettingsWindow.LoadSettings();
        }
    }

    /// <summary>
    /// Each toggle item shows one of two texts; the current text picks a branch that swaps the text
    /// and sets the matching flag. Clicking an unmarked column-guide entry stores that entry's own
    /// label in ColumnGuid. Afterwards the sub-items return to their plain labels, which
    /// SettingsMenu_Opening marks again, and the configuration is applied and the settings window
    /// refreshed, even after the exit branch.
    /// </summary>
    private void SettingsItem_Click(object sender, EventArgs e)
    {
        // Loaded before the branches so every branch edits one object, applied once at the end.
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
        string text = toolStripMenuItem.Text;
        if (text == StringTable.ays(1503795708))
        {
            SharedState.GetMainForm().ClearWorkspace();
        }
        else if (text == StringTable.ays(1503885539))
        {
            toolStripMenuItem.Text = StringTable.ays(1503885554);
            config.Set.IsCover = true;
        }
        else if (text == StringTable.ays(1503885554))
        {
            toolStripMenuItem.Text = StringTable.ays(1503885539);
            config.Set.IsCover = false;
        }
        else if (text == StringTable.ays(1503789918))
        {
            toolStripMenuItem.Text = StringTable.ays(1503885509);
            config.Set.AfterShow = true;
        }
        else if (text == StringTable.ays(1503885509))
        {
            toolStripMenuItem.Text = StringTable.ays(1503789918);
            config.Set.AfterShow = false;
        }
        else if (text == StringTable.ays(1503885608))
        {
            toolStripMenuItem.Text = StringTable.ays(1503885607);
            config.Set.AfterCopy = true;
        }
        else if (text == StringTable.ays(1503885607))
        {
            toolStripMenuItem.Text = StringTable.ays(1503885608);
            config.Set.AfterCopy = false;
        }
        else if (text == StringTable.ays(1503885578))
        {
            toolStripMenuItem.Text = StringTable.ays(1503885593);
            config.Set.AfterMsg = true;
        }
        else if (text == StringTable.ays(1503885593))
        {
            toolStripMenuItem.Text = StringTable.ays(1503885578);
            config.Set.AfterMsg = false;
        }
        else if (text == StringTable.ays(1503885676))
        {
            toolStripMenuItem.Text = StringTable.ays(1503797161);
            config.Set.ColumnGuid = StringTable.ays(1503848392);
        }
        else if (text == StringTable.ays(1503797161))
        {
            toolStripMenuItem.Text = StringTable.ays(1503885676);
            config.Set.ColumnGuid = StringTable.ays(1503797161);
        }
        else if (text == StringTable.ays(1503885695))
        {
            toolStripMenuItem.Text = StringTable.ays(1503848392);
            config.Set.ColumnGuid = StringTable.ays(1503797161);
        }
        else if (text == StringTable.ays(1503848392))
        {
            toolStripMenuItem.Text = StringTable.ays(1503885695);
            config.Set.ColumnGuid = StringTable.ays(1503848392);
        }
        else if (text == StringTable.ays(1503885634))
        {
            SharedState.GetMainForm().ExitApplication(false);
        }
        ToolStripMenuItem guideItem = columnGuideItem;
        // Sub-items go back to their plain labels whichever item was clicked.
        columnGuideFirstItem.Text = StringTable.ays(1503848392);
        columnGuideSecondItem.Text = StringTable.ays(1503797161);
        string guideText = guideItem.Text;
        if (guideText == StringTable.ays(1503797161))
        {
            guideItem.Text = StringTable.ays(1503885676);
            config.Set.ColumnGuid = StringTable.ays(1503797161);
        }
        else if (guideText == StringTable.ays(1503848392))
        {
            guideItem.Text = StringTable.ays(1503885695);
            config.Set.ColumnGuid = StringTable.ays(1503848392);
        }
        UserDataStore.ApplyOnUiThread(config);
        RefreshClient();
    }

    /// <summary>
    /// Sets the cover, auto-show and auto-copy items to the text matching each stored flag, the
    /// same pairs SettingsItem_Click swaps between.
    /// </summary>
    private void UpdateSettingsTexts()
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        bool isCover = config.Set.IsCover;
        if (isCover)
        {
            coverItem.Text = StringTable.ays(1503885554);
        }
        else
        {
            coverItem.Text = StringTable.ays(1503885539);
        }
        bool afterShow = config.Set.AfterShow;
        if (afterShow)
        {
            autoShowItem.Text = StringTable.ays(1503885509);
        }
        else
        {
            autoShowItem.Text = StringTable.ays(1503789918);
        }
        bool afterCopy = config.Set.AfterCopy;
        if (afterCopy)
        {
            autoCopyItem.Text = StringTable.ays(1503885607);
        }
        else
        {
            autoCopyItem.Text = StringTable.ays(1503885608);
        }
    }

    /// <summary>
    /// -262145 is the complement of 0x40000, so the first line clears only that extended-style bit;
    /// the second sets the 0x80 bit. These values take effect when the window handle is created.
    /// </summary>
    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams createParams = base.CreateParams;
            createParams.ExStyle &= -262145;
            createParams.ExStyle |= 128;
            CreateParams result = createParams;
            return result;
        }
    }

    private void FloatingToolbarForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        // Clears the main window's reference, so it no longer points at this closed form.
        SharedState.GetMainForm().FloatingPanel = null;
    }

    /// <summary>
    /// components owns dockTimer, created with it as container, so disposing it also disposes the
    /// timer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        bool flag = disposing && components != null;
        if (flag)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. The sizes, positions and 681 by 57 client area are design values that the
    /// constructor rescales and the layout methods replace. The panel shows its children in reverse
    /// of the Add order, dragHandle at x 2 and toolButton9 at x 431, as their Location values show.
    /// TopMost, no taskbar button and a manual start position keep the bar above other windows and
    /// let Load place it.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(FloatingToolbarForm));
        toolButton8 = new DSkinPictureBox();
        toolButton9 = new DSkinPictureBox();
        toolPanel = new DSkinPanel();
        toolButton7 = new DSkinPictureBox();
        toolButton6 = new DSkinPictureBox();
        toolButton5 = new DSkinPictureBox();
        toolButton4 = new DSkinPictureBox();
        toolButton3 = new DSkinPictureBox();
        toolButton2 = new DSkinPictureBox();
        toolButton1 = new DSkinPictureBox();
        dragHandle = new DSkinPictureBox();
        settingsMenu = new DSkinContextMenuStrip();
        mainCommandItem = new ToolStripMenuItem();
        coverItem = new ToolStripMenuItem();
        columnGuideItem = new ToolStripMenuItem();
        columnGuideFirstItem = new ToolStripMenuItem();
        columnGuideSecondItem = new ToolStripMenuItem();
        autoShowItem = new ToolStripMenuItem();
        autoCopyItem = new ToolStripMenuItem();
        exitItem = new ToolStripMenuItem();
        textOcrMenu = new DSkinContextMenuStrip();
        tableOcrMenu = new DSkinContextMenuStrip();
        mathOcrMenu = new DSkinContextMenuStrip();
        translateMenu = new DSkinContextMenuStrip();
        searchMenu = new DSkinContextMenuStrip();
        hotkeyMenu = new DSkinContextMenuStrip();
        dockTimer = new System.Windows.Forms.Timer(components);
        columnOcrMenu = new DSkinContextMenuStrip();
        toolPanel.SuspendLayout();
        settingsMenu.SuspendLayout();
        SuspendLayout();
        // 
        // toolButton8
        // 
        toolButton8.BackColor = Color.White;
        toolButton8.Dock = DockStyle.Left;
        toolButton8.Font = new Font(StringTable.ays(1503818032), 10f);
        toolButton8.Image = null;
        toolButton8.Images = null;
        toolButton8.Location = new Point(386, 2);
        toolButton8.Margin = new Padding(0);
        toolButton8.Name = StringTable.ays(1503885333);
        toolButton8.Size = new Size(45, 53);
        toolButton8.SizeMode = PictureBoxSizeMode.CenterImage;
        toolButton8.TabIndex = 0;
        toolButton8.TabStop = false;
        toolButton8.Text = StringTable.ays(1503804030);
        // 
        // toolButton9
        // 
        toolButton9.BackgroundImageLayout = ImageLayout.Center;
        toolButton9.Dock = DockStyle.Left;
        toolButton9.Image = null;
        toolButton9.Images = null;
        toolButton9.Location = new Point(431, 2);
        toolButton9.Margin = new Padding(4, 4, 4, 4);
        toolButton9.Name = StringTable.ays(1503885314);
        toolButton9.Size = new Size(48, 53);
        toolButton9.SizeMode = PictureBoxSizeMode.CenterImage;
        toolButton9.TabIndex = 47;
        toolButton9.Text = StringTable.ays(1503885314);
        // 
        // toolPanel
        // 
        toolPanel.BackColor = Color.White;
        toolPanel.Borders.AllColor = Color.Gainsboro;
        toolPanel.Borders.BottomColor = Color.Gainsboro;
        toolPanel.Borders.LeftColor = Color.Gainsboro;
        toolPanel.Borders.RightColor = Color.Gainsboro;
        toolPanel.Borders.TopColor = Color.Gainsboro;
        toolPanel.Controls.Add(toolButton9);
        toolPanel.Controls.Add(toolButton8);
        toolPanel.Controls.Add(toolButton7);
        toolPanel.Controls.Add(toolButton6);
        toolPanel.Controls.Add(toolButton5);
        toolPanel.Controls.Add(toolButton4);
        toolPanel.Controls.Add(toolButton3);
        toolPanel.Controls.Add(toolButton2);
        toolPanel.Controls.Add(toolButton1);
        toolPanel.Controls.Add(dragHandle);
        toolPanel.Dock = DockStyle.Fill;
        toolPanel.Location = new Point(0, 0);
        toolPanel.Margin = new Padding(0);
        toolPanel.Name = StringTable.ays(1503799313);
        toolPanel.Padding = new Padding(2, 2, 2, 2);
        toolPanel.RightBottom = (Image)resources.GetObject(StringTable.ays(1503799395));
        toolPanel.Size = new Size(681, 57);
        toolPanel.TabIndex = 5;
        toolPanel.Text = StringTable.ays(1503799313);
        // 
        // toolButton7
        // 
        toolButton7.BackgroundImageLayout = ImageLayout.Center;
        toolButton7.Dock = DockStyle.Left;
        toolButton7.Image = null;
        toolButton7.Images = null;
        toolButton7.Location = new Point(338, 2);
        toolButton7.Margin = new Padding(4, 4, 4, 4);
        toolButton7.Name = StringTable.ays(1503885375);
        toolButton7.Size = new Size(48, 53);
        toolButton7.SizeMode = PictureBoxSizeMode.CenterImage;
        toolButton7.TabIndex = 46;
        toolButton7.Text = StringTable.ays(1503885375);
        // 
        // toolButton6
        // 
        toolButton6.BackgroundImageLayout = ImageLayout.Center;
        toolButton6.Dock = DockStyle.Left;
        toolButton6.Image = null;
        toolButton6.Images = null;
        toolButton6.Location = new Point(290, 2);
        toolButton6.Margin = new Padding(4, 4, 4, 4);
        toolButton6.Name = StringTable.ays(1503885354);
        toolButton6.Size = new Size(48, 53);
        toolButton6.SizeMode = PictureBoxSizeMode.CenterImage;
        toolButton6.TabIndex = 45;
        toolButton6.Text = StringTable.ays(1503885354);
        // 
        // toolButton5
        // 
        toolButton5.BackgroundImageLayout = ImageLayout.Center;
        toolButton5.Dock = DockStyle.Left;
        toolButton5.Image = null;
        toolButton5.Images = null;
        toolButton5.Location = new Point(242, 2);
        toolButton5.Margin = new Padding(4, 4, 4, 4);
        toolButton5.Name = StringTable.ays(1503885255);
        toolButton5.Size = new Size(48, 53);
        toolButton5.SizeMode = PictureBoxSizeMode.CenterImage;
        toolButton5.TabIndex = 44;
        toolButton5.Text = StringTable.ays(1503885255);
        toolButton5.Visible = false;
        // 
        // toolButton4
        // 
        toolButton4.BackgroundImageLayout = ImageLayout.Center;
        toolButton4.Dock = DockStyle.Left;
        toolButton4.Image = null;
        toolButton4.Images = null;
        toolButton4.Location = new Point(194, 2);
        toolButton4.Margin = new Padding(4, 4, 4, 4);
        toolButton4.Name = StringTable.ays(1503885301);
        toolButton4.Size = new Size(48, 53);
        toolButton4.SizeMode = PictureBoxSizeMode.CenterImage;
        toolButton4.TabIndex = 43;
        toolButton4.Text = StringTable.ays(1503885301);
        // 
        // toolButton3
        // 
        toolButton3.BackgroundImageLayout = ImageLayout.Center;
        toolButton3.Dock = DockStyle.Left;
        toolButton3.Image = null;
        toolButton3.Images = null;
        toolButton3.Location = new Point(146, 2);
        toolButton3.Margin = new Padding(4, 4, 4, 4);
        toolButton3.Name = StringTable.ays(1503885384);
        toolButton3.Size = new Size(48, 53);
        toolButton3.SizeMode = PictureBoxSizeMode.CenterImage;
        toolButton3.TabIndex = 52;
        toolButton3.Text = StringTable.ays(1503885649);
        // 
        // toolButton2
        // 
        toolButton2.BackgroundImageLayout = ImageLayout.Center;
        toolButton2.BitmapCache = true;
        toolButton2.Dock = DockStyle.Left;
        toolButton2.Image = null;
        toolButton2.Images = null;
        toolButton2.Location = new Point(98, 2);
        toolButton2.Margin = new Padding(4, 4, 4, 4);
        toolButton2.Name = StringTable.ays(1503885282);
        toolButton2.Size = new Size(48, 53);
        toolButton2.SizeMode = PictureBoxSizeMode.CenterImage;
        toolButton2.TabIndex = 42;
        toolButton2.Text = StringTable.ays(1503885282);
        // 
        // toolButton1
        // 
        toolButton1.BackgroundImageLayout = ImageLayout.Center;
        toolButton1.Dock = DockStyle.Left;
        toolButton1.Image = null;
        toolButton1.Images = null;
        toolButton1.Location = new Point(50, 2);
        toolButton1.Margin = new Padding(4, 4, 4, 4);
        toolButton1.Name = StringTable.ays(1503885197);
        toolButton1.Size = new Size(48, 53);
        toolButton1.SizeMode = PictureBoxSizeMode.CenterImage;
        toolButton1.TabIndex = 40;
        toolButton1.Text = StringTable.ays(1503885197);
        // 
        // dragHandle
        // 
        dragHandle.BackgroundImageLayout = ImageLayout.Center;
        dragHandle.Dock = DockStyle.Left;
        dragHandle.Image = null;
        dragHandle.Images = null;
        dragHandle.Location = new Point(2, 2);
        dragHandle.Margin = new Padding(4, 4, 4, 4);
        dragHandle.Name = StringTable.ays(1503885243);
        dragHandle.Size = new Size(48, 53);
        dragHandle.SizeMode = PictureBoxSizeMode.CenterImage;
        dragHandle.TabIndex = 50;
        dragHandle.Tag = StringTable.ays(1503885752);
        dragHandle.Text = StringTable.ays(1503885649);
        // 
        // settingsMenu
        // 
        settingsMenu.Arrow = Color.Black;
        settingsMenu.Back = Color.White;
        settingsMenu.BackColor = Color.White;
        settingsMenu.BackRadius = 4;
        settingsMenu.Base = Color.White;
        settingsMenu.CheckedImage = null;
        settingsMenu.DropDownImageSeparator = Color.FromArgb(197, 197, 197);
        settingsMenu.Fore = Color.Black;
        settingsMenu.HoverFore = Color.Black;
        settingsMenu.ImageScalingSize = new Size(24, 24);
        settingsMenu.ItemAnamorphosis = false;
        settingsMenu.ItemBorder = Color.FromArgb(200, 220, 220, 220);
        settingsMenu.ItemBorderShow = false;
        settingsMenu.ItemHover = Color.FromArgb(200, 220, 220, 220);
        settingsMenu.ItemPressed = Color.Transparent;
        settingsMenu.ItemRadius = 4;
        settingsMenu.ItemRadiusStyle = RoundStyle.None;
        settingsMenu.Items.AddRange(new ToolStripItem[] { mainCommandItem, coverItem, columnGuideItem, autoShowItem, autoCopyItem, exitItem });
        settingsMenu.ItemSplitter = Color.Transparent;
        settingsMenu.Name = StringTable.ays(1503885747);
        settingsMenu.RadiusStyle = RoundStyle.None;
        settingsMenu.Size = new Size(153, 184);
        settingsMenu.SkinAllColor = true;
        settingsMenu.TitleAnamorphosis = false;
        settingsMenu.TitleColor = Color.WhiteSmoke;
        settingsMenu.TitleRadius = 4;
        settingsMenu.TitleRadiusStyle = RoundStyle.None;
        // 
        // mainCommandItem
        // 
        mainCommandItem.BackColor = SystemColors.Control;
        mainCommandItem.Name = StringTable.ays(1503885712);
        mainCommandItem.Size = new Size(152, 30);
        mainCommandItem.Text = StringTable.ays(1503795708);
        mainCommandItem.Click += new EventHandler(SettingsItem_Click);
        // 
        // coverItem
        // 
        coverItem.Name = StringTable.ays(1503885761);
        coverItem.Size = new Size(152, 30);
        coverItem.Text = StringTable.ays(1503885539);
        coverItem.Click += new EventHandler(SettingsItem_Click);
        // 
        // columnGuideItem
        // 
        columnGuideItem.DropDownItems.AddRange(new ToolStripItem[] { columnGuideFirstItem, columnGuideSecondItem });
        columnGuideItem.Name = StringTable.ays(1503885874);
        columnGuideItem.Size = new Size(152, 30);
        columnGuideItem.Text = StringTable.ays(1503848507);
        // 
        // columnGuideFirstItem
        // 
        columnGuideFirstItem.Name = StringTable.ays(1503885923);
        columnGuideFirstItem.Size = new Size(182, 34);
        columnGuideFirstItem.Text = StringTable.ays(1503848392);
        columnGuideFirstItem.Click += new EventHandler(SettingsItem_Click);
        // 
        // columnGuideSecondItem
        // 
        columnGuideSecondItem.Name = StringTable.ays(1503885908);
        columnGuideSecondItem.Size = new Size(182, 34);
        columnGuideSecondItem.Text = StringTable.ays(1503797161);
        columnGuideSecondItem.Click += new EventHandler(SettingsItem_Click);
        // 
        // autoShowItem
        // 
        autoShowItem.Name = StringTable.ays(1503885957);
        autoShowItem.Size = new Size(152, 30);
        autoShowItem.Text = StringTable.ays(1503789918);
        autoShowItem.Click += new EventHandler(SettingsItem_Click);
        // 
        // autoCopyItem
        // 
        autoCopyItem.BackColor = Color.White;
        autoCopyItem.Name = StringTable.ays(1503886070);
        autoCopyItem.Size = new Size(152, 30);
        autoCopyItem.Text = StringTable.ays(1503885608);
        autoCopyItem.Click += new EventHandler(SettingsItem_Click);
        // 
        // exitItem
        // 
        exitItem.Name = StringTable.ays(1503886119);
        exitItem.Size = new Size(152, 30);
        exitItem.Text = StringTable.ays(1503885634);
        exitItem.Click += new EventHandler(SettingsItem_Click);
        // 
        // textOcrMenu
        // 
        textOcrMenu.Arrow = Color.Black;
        textOcrMenu.Back = Color.White;
        textOcrMenu.BackColor = Color.White;
        textOcrMenu.BackRadius = 4;
        textOcrMenu.Base = Color.White;
        textOcrMenu.CheckedImage = null;
        textOcrMenu.DropDownImageSeparator = Color.FromArgb(197, 197, 197);
        textOcrMenu.Fore = Color.Black;
        textOcrMenu.HoverFore = Color.Black;
        textOcrMenu.ImageScalingSize = new Size(24, 24);
        textOcrMenu.ItemAnamorphosis = false;
        textOcrMenu.ItemBorder = Color.FromArgb(200, 220, 220, 220);
        textOcrMenu.ItemBorderShow = false;
        textOcrMenu.ItemHover = Color.FromArgb(200, 220, 220, 220);
        textOcrMenu.ItemPressed = Color.Transparent;
        textOcrMenu.ItemRadius = 4;
        textOcrMenu.ItemRadiusStyle = RoundStyle.None;
        textOcrMenu.ItemSplitter = Color.Transparent;
        textOcrMenu.Name = StringTable.ays(1503885747);
        textOcrMenu.RadiusStyle = RoundStyle.None;
        textOcrMenu.Size = new Size(61, 4);
        textOcrMenu.SkinAllColor = true;
        textOcrMenu.TitleAnamorphosis = false;
        textOcrMenu.TitleColor = Color.WhiteSmoke;
        textOcrMenu.TitleRadius = 4;
        textOcrMenu.TitleRadiusStyle = RoundStyle.None;
        // 
        // tableOcrMenu
        // 
        tableOcrMenu.Arrow = Color.Black;
        tableOcrMenu.Back = Color.White;
        tableOcrMenu.BackColor = Color.White;
        tableOcrMenu.BackRadius = 4;
        tableOcrMenu.Base = Color.White;
        tableOcrMenu.CheckedImage = null;
        tableOcrMenu.DropDownImageSeparator = Color.FromArgb(197, 197, 197);
        tableOcrMenu.Fore = Color.Black;
        tableOcrMenu.HoverFore = Color.Black;
        tableOcrMenu.ImageScalingSize = new Size(24, 24);
        tableOcrMenu.ItemAnamorphosis = false;
        tableOcrMenu.ItemBorder = Color.FromArgb(200, 220, 220, 220);
        tableOcrMenu.ItemBorderShow = false;
        tableOcrMenu.ItemHover = Color.FromArgb(200, 220, 220, 220);
        tableOcrMenu.ItemPressed = Color.Transparent;
        tableOcrMenu.ItemRadius = 4;
        tableOcrMenu.ItemRadiusStyle = RoundStyle.None;
        tableOcrMenu.ItemSplitter = Color.Transparent;
        tableOcrMenu.Name = StringTable.ays(1503885747);
        tableOcrMenu.RadiusStyle = RoundStyle.None;
        tableOcrMenu.Size = new Size(61, 4);
        tableOcrMenu.SkinAllColor = true;
        tableOcrMenu.TitleAnamorphosis = false;
        tableOcrMenu.TitleColor = Color.WhiteSmoke;
        tableOcrMenu.TitleRadius = 4;
        tableOcrMenu.TitleRadiusStyle = RoundStyle.None;
        // 
        // mathOcrMenu
        // 
        mathOcrMenu.Arrow = Color.Black;
        mathOcrMenu.Back = Color.White;
        mathOcrMenu.BackColor = Color.White;
        mathOcrMenu.BackRadius = 4;
        mathOcrMenu.Base = Color.White;
        mathOcrMenu.CheckedImage = null;
        mathOcrMenu.DropDownImageSeparator = Color.FromArgb(197, 197, 197);
        mathOcrMenu.Fore = Color.Black;
        mathOcrMenu.HoverFore = Color.Black;
        mathOcrMenu.ImageScalingSize = new Size(24, 24);
        mathOcrMenu.ItemAnamorphosis = false;
        mathOcrMenu.ItemBorder = Color.FromArgb(200, 220, 220, 220);
        mathOcrMenu.ItemBorderShow = false;
        mathOcrMenu.ItemHover = Color.FromArgb(200, 220, 220, 220);
        mathOcrMenu.ItemPressed = Color.Transparent;
        mathOcrMenu.ItemRadius = 4;
        mathOcrMenu.ItemRadiusStyle = RoundStyle.None;
        mathOcrMenu.ItemSplitter = Color.Transparent;
        mathOcrMenu.Name = StringTable.ays(1503885747);
        mathOcrMenu.RadiusStyle = RoundStyle.None;
        mathOcrMenu.Size = new Size(61, 4);
        mathOcrMenu.SkinAllColor = true;
        mathOcrMenu.TitleAnamorphosis = false;
        mathOcrMenu.TitleColor = Color.WhiteSmoke;
        mathOcrMenu.TitleRadius = 4;
        mathOcrMenu.TitleRadiusStyle = RoundStyle.None;
        // 
        // translateMenu
        // 
        translateMenu.Arrow = Color.Black;
        translateMenu.Back = Color.White;
        translateMenu.BackColor = Color.White;
        translateMenu.BackRadius = 4;
        translateMenu.Base = Color.White;
        translateMenu.CheckedImage = null;
        translateMenu.DropDownImageSeparator = Color.FromArgb(197, 197, 197);
        translateMenu.Fore = Color.Black;
        translateMenu.HoverFore = Color.Black;
        translateMenu.ImageScalingSize = new Size(24, 24);
        translateMenu.ItemAnamorphosis = false;
        translateMenu.ItemBorder = Color.FromArgb(200, 220, 220, 220);
        translateMenu.ItemBorderShow = false;
        translateMenu.ItemHover = Color.FromArgb(200, 220, 220, 220);
        translateMenu.ItemPressed = Color.Transparent;
        translateMenu.ItemRadius = 4;
        translateMenu.ItemRadiusStyle = RoundStyle.None;
        translateMenu.ItemSplitter = Color.Transparent;
        translateMenu.Name = StringTable.ays(1503885747);
        translateMenu.RadiusStyle = RoundStyle.None;
        translateMenu.Size = new Size(61, 4);
        translateMenu.SkinAllColor = true;
        translateMenu.TitleAnamorphosis = false;
        translateMenu.TitleColor = Color.WhiteSmoke;
        translateMenu.TitleRadius = 4;
        translateMenu.TitleRadiusStyle = RoundStyle.None;
        // 
        // searchMenu
        // 
        searchMenu.Arrow = Color.Black;
        searchMenu.Back = Color.White;
        searchMenu.BackColor = Color.White;
        searchMenu.BackRadius = 4;
        searchMenu.Base = Color.White;
        searchMenu.CheckedImage = null;
        searchMenu.DropDownImageSeparator = Color.FromArgb(197, 197, 197);
        searchMenu.Fore = Color.Black;
        searchMenu.HoverFore = Color.Black;
        searchMenu.ImageScalingSize = new Size(24, 24);
        searchMenu.ItemAnamorphosis = false;
        searchMenu.ItemBorder = Color.FromArgb(200, 220, 220, 220);
        searchMenu.ItemBorderShow = false;
        searchMenu.ItemHover = Color.FromArgb(200, 220, 220, 220);
        searchMenu.ItemPressed = Color.Transparent;
        searchMenu.ItemRadius = 4;
        searchMenu.ItemRadiusStyle = RoundStyle.None;
        searchMenu.ItemSplitter = Color.Transparent;
        searchMenu.Name = StringTable.ays(1503885747);
        searchMenu.RadiusStyle = RoundStyle.None;
        searchMenu.Size = new Size(61, 4);
        searchMenu.SkinAllColor = true;
        searchMenu.TitleAnamorphosis = false;
        searchMenu.TitleColor = Color.WhiteSmoke;
        searchMenu.TitleRadius = 4;
        searchMenu.TitleRadiusStyle = RoundStyle.None;
        // 
        // hotkeyMenu
        // 
        hotkeyMenu.Arrow = Color.Black;
        hotkeyMenu.Back = Color.White;
        hotkeyMenu.BackColor = Color.White;
        hotkeyMenu.BackRadius = 4;
        hotkeyMenu.Base = Color.White;
        hotkeyMenu.CheckedImage = null;
        hotkeyMenu.DropDownImageSeparator = Color.FromArgb(197, 197, 197);
        hotkeyMenu.Fore = Color.Black;
        hotkeyMenu.HoverFore = Color.Black;
        hotkeyMenu.ImageScalingSize = new Size(24, 24);
        hotkeyMenu.ItemAnamorphosis = false;
        hotkeyMenu.ItemBorder = Color.FromArgb(200, 220, 220, 220);
        hotkeyMenu.ItemBorderShow = false;
        hotkeyMenu.ItemHover = Color.FromArgb(200, 220, 220, 220);
        hotkeyMenu.ItemPressed = Color.Transparent;
        hotkeyMenu.ItemRadius = 4;
        hotkeyMenu.ItemRadiusStyle = RoundStyle.None;
        hotkeyMenu.ItemSplitter = Color.Transparent;
        hotkeyMenu.Name = StringTable.ays(1503885747);
        hotkeyMenu.RadiusStyle = RoundStyle.None;
        hotkeyMenu.Size = new Size(61, 4);
        hotkeyMenu.SkinAllColor = true;
        hotkeyMenu.TitleAnamorphosis = false;
        hotkeyMenu.TitleColor = Color.WhiteSmoke;
        hotkeyMenu.TitleRadius = 4;
        hotkeyMenu.TitleRadiusStyle = RoundStyle.None;
        // 
        // dockTimer
        // 
        dockTimer.Tick += new EventHandler(DockTimer_Tick);
        // 
        // columnOcrMenu
        // 
        columnOcrMenu.Arrow = Color.Black;
        columnOcrMenu.Back = Color.White;
        columnOcrMenu.BackColor = Color.White;
        columnOcrMenu.BackRadius = 4;
        columnOcrMenu.Base = Color.White;
        columnOcrMenu.CheckedImage = null;
        columnOcrMenu.DropDownImageSeparator = Color.FromArgb(197, 197, 197);
        columnOcrMenu.Fore = Color.Black;
        columnOcrMenu.HoverFore = Color.Black;
        columnOcrMenu.ImageScalingSize = new Size(24, 24);
        columnOcrMenu.ItemAnamorphosis = false;
        columnOcrMenu.ItemBorder = Color.FromArgb(200, 220, 220, 220);
        columnOcrMenu.ItemBorderShow = false;
        columnOcrMenu.ItemHover = Color.FromArgb(200, 220, 220, 220);
        columnOcrMenu.ItemPressed = Color.Transparent;
        columnOcrMenu.ItemRadius = 4;
        columnOcrMenu.ItemRadiusStyle = RoundStyle.None;
        columnOcrMenu.ItemSplitter = Color.Transparent;
        columnOcrMenu.Name = StringTable.ays(1503885747);
        columnOcrMenu.RadiusStyle = RoundStyle.None;
        columnOcrMenu.Size = new Size(61, 4);
        columnOcrMenu.SkinAllColor = true;
        columnOcrMenu.TitleAnamorphosis = false;
        columnOcrMenu.TitleColor = Color.WhiteSmoke;
        columnOcrMenu.TitleRadius = 4;
        columnOcrMenu.TitleRadiusStyle = RoundStyle.None;
        // 
        // FloatingToolbarForm
        // 
        AutoScaleDimensions = new SizeF(9f, 18f);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.White;
        ClientSize = new Size(681, 57);
        ControlBox = false;
        Controls.Add(toolPanel);
        ForeColor = Color.FromArgb(130, 130, 130);
        FormBorderStyle = FormBorderStyle.None;
        Icon = (Icon)resources.GetObject(StringTable.ays(1503815088));
        Margin = new Padding(4, 6, 4, 6);
        MaximizeBox = false;
        MinimizeBox = false;
        MinimumSize = new Size(45, 45);
        Name = StringTable.ays(1503886184);
        ShowIcon = false;
        ShowInTaskbar = false;
        SizeGripStyle = SizeGripStyle.Hide;
        StartPosition = FormStartPosition.Manual;
        Text = StringTable.ays(1503795609);
        TopMost = true;
        FormClosed += new FormClosedEventHandler(FloatingToolbarForm_FormClosed);
        Load += new EventHandler(FloatingToolbarForm_Load);
        LocationChanged += new EventHandler(FloatingToolbarForm_LocationChanged);
        toolPanel.ResumeLayout(false);
        settingsMenu.ResumeLayout(false);
        ResumeLayout(false);
    }

    /// <summary>
    /// Runs on first show, after Load, so the toggle texts match the stored flags.
    /// </summary>
    private void FloatingToolbarForm_Shown(object sender, EventArgs e)
    {
        UpdateSettingsTexts();
    }

    private void DragHandle_MouseDown(object sender, MouseEventArgs e)
    {
        HandleDragMouseDown(e);
    }

    /// <summary>
    /// The parent menu picks which setting is written. Each branch removes every marker, marks the
    /// clicked item and stores its label with the marker stripped again, since UpdateMenuItemText
    /// has just appended it to Text. The translate branch also passes the label to an open settings
    /// window and the main form. The search branch strips the suffix SearchMenu_Opening adds.
    /// RefreshClient runs after every click.
    /// </summary>
    private void ChoiceItem_Click(object sender, EventArgs e)
    {
        ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
        bool flag = toolStripMenuItem.GetCurrentParent() == textOcrMenu;
        if (flag)
        {
            RemoveMenuSuffixes(textOcrMenu);
            UpdateMenuItemText(toolStripMenuItem.Text, textOcrMenu);
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            config.Interface.TxtOCR = toolStripMenuItem.Text.Replace(StringTable.ays(1503800579), string.Empty);
            UserDataStore.ApplyOnUiThread(config);
        }
        else
        {
            bool flag2 = toolStripMenuItem.GetCurrentParent() == tableOcrMenu;
            if (flag2)
            {
                RemoveMenuSuffixes(tableOcrMenu);
                UpdateMenuItemText(toolStripMenuItem.Text, tableOcrMenu);
                ConfigModels.AppConfiguration config2 = UserDataStore.LoadOrCreateConfig();
                config2.Interface.TableOCR = toolStripMenuItem.Text.Replace(StringTable.ays(1503800579), string.Empty);
                UserDataStore.ApplyOnUiThread(config2);
            }
            else
            {
                bool flag3 = toolStripMenuItem.GetCurrentParent() == mathOcrMenu;
                if (flag3)
                {
                    RemoveMenuSuffixes(mathOcrMenu);
                    UpdateMenuItemText(toolStripMenuItem.Text, mathOcrMenu);
                    ConfigModels.AppConfiguration config3 = UserDataStore.LoadOrCreateConfig();
                    config3.Interface.MathOCR = toolStripMenuItem.Text.Replace(StringTable.ays(1503800579), string.Empty);
                    UserDataStore.ApplyOnUiThread(config3);
                }
                else
                {
                    bool flag4 = toolStripMenuItem.GetCurrentParent() == columnOcrMenu;
                    if (flag4)
                    {
                        RemoveMenuSuffixes(columnOcrMenu);
                        UpdateMenuItemText(toolStripMenuItem.Text, columnOcrMenu);
                        ConfigModels.AppConfiguration config4 = UserDataStore.LoadOrCreateConfig();
                        config4.Interface.ColumnOCR = toolStripMenuItem.Text.Replace(StringTable.ays(1503800579), string.Empty);
                        UserDataStore.ApplyOnUiThread(config4);
                    }
                    else
                    {
                        bool flag5 = toolStripMenuItem.GetCurrentParent() == translateMenu;
                        if (flag5)
                        {
                            RemoveMenuSuffixes(translateMenu);
                            UpdateMenuItemText(toolStripMenuItem.Text, translateMenu);
                            ConfigModels.AppConfiguration config5 = UserDataStore.LoadOrCreateConfig();
                            MainForm mainForm = SharedState.GetMainForm();
                            // The stripped label is stored and reused for both calls below.
                            string text = config5.Interface.Trans = toolStripMenuItem.Text.Replace(StringTable.ays(1503800579), string.Empty);
                            SharedState.GetMainForm().SettingsWindow?.AppIdBox.SetSelection(text);
                            mainForm.ApplyTranslationInterface(text);
                            UserDataStore.ApplyOnUiThread(config5);
                        }
                        else
                        {
                            bool flag6 = toolStripMenuItem.GetCurrentParent() == searchMenu;
                            if (flag6)
                            {
                                RemoveMenuSuffixes(searchMenu);
                                UpdateMenuItemText(toolStripMenuItem.Text, searchMenu);
                                ConfigModels.AppConfiguration config6 = UserDataStore.LoadOrCreateConfig();
                                // Both the marker and the search suffix are removed, so SearchApi
                                // holds only the bare label.
                                config6.Set.SearchApi = toolStripMenuItem.Text.Replace(StringTable.ays(1503800579), string.Empty).Replace(StringTable.ays(1503794335), string.Empty);
                                UserDataStore.ApplyOnUiThread(config6);
                            }
                            else
                            {
                                bool flag7 = toolStripMenuItem.GetCurrentParent() == hotkeyMenu;
                                if (flag7)
                                {
                                    RemoveMenuSuffixes(hotkeyMenu);
                                    UpdateMenuItemText(toolStripMenuItem.Text, hotkeyMenu);
                                    ConfigModels.AppConfiguration config7 = UserDataStore.LoadOrCreateConfig();
                                    config7.Set.PlusAuto = toolStripMenuItem.Text.Replace(StringTable.ays(1503800579), string.Empty);
                                    UserDataStore.ApplyOnUiThread(config7);
                                }
                            }
                        }
                    }
                }
            }
        }
        RefreshClient();
    }

    /// <summary>
    /// Gives the form 4 pixels of padding once shown; the constructor had set 0.
    /// </summary>
    private void FloatingToolbarForm_ShownPadding(object sender, EventArgs e)
    {
        Padding = new Padding(4);
    }

    /// <summary>
    /// The search suffix is appended to the stored SearchApi so it matches the menu labels before
    /// being marked.
    /// </summary>
    private void SearchMenu_Opening(object sender, CancelEventArgs e)
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        RemoveMenuSuffixes(searchMenu);
        UpdateMenuItemText(config.Set.SearchApi + StringTable.ays(1503794335), searchMenu);
    }

    /// <summary>
    /// Clears markers, then for each flag that is on passes the text its item shows when that flag
    /// is off, so an item is marked only while it shows that text. Column-guide sub-items are reset
    /// and the one equal to ColumnGuid gets its marked text; any other ColumnGuid value marks
    /// neither.
    /// </summary>
    private void SettingsMenu_Opening(object sender, CancelEventArgs e)
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        RemoveMenuSuffixes(settingsMenu);
        bool afterCopy = config.Set.AfterCopy;
        if (afterCopy)
        {
            UpdateMenuItemText(StringTable.ays(1503885608), settingsMenu);
        }
        bool afterShow = config.Set.AfterShow;
        if (afterShow)
        {
            UpdateMenuItemText(StringTable.ays(1503789918), settingsMenu);
        }
        bool isCover = config.Set.IsCover;
        if (isCover)
        {
            UpdateMenuItemText(StringTable.ays(1503885539), settingsMenu);
        }
        bool afterMsg = config.Set.AfterMsg;
        if (afterMsg)
        {
            UpdateMenuItemText(StringTable.ays(1503885578), settingsMenu);
        }
        columnGuideFirstItem.Text = StringTable.ays(1503848392);
        columnGuideSecondItem.Text = StringTable.ays(1503797161);
        bool flag = config.Set.ColumnGuid == StringTable.ays(1503797161);
        if (flag)
        {
            columnGuideSecondItem.Text = StringTable.ays(1503885676);
        }
        else
        {
            bool flag2 = config.Set.ColumnGuid == StringTable.ays(1503848392);
            if (flag2)
            {
                columnGuideFirstItem.Text = StringTable.ays(1503885695);
            }
        }
    }

    /// <summary>
    /// Fetches fresh labels and rebuilds all five choice menus, not just this one. If
    /// ShellExtensions.IsActivated returns false the menu is cancelled and stays closed; otherwise
    /// the stored TxtOCR choice is marked.
    /// </summary>
    private void TextOcrMenu_Opening(object sender, CancelEventArgs e)
    {
        menuLabelsStatic = SharedState.GetTextItems();
        RebuildChoiceMenus();
        bool flag = ShellExtensions.IsActivated();
        if (flag)
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            RemoveMenuSuffixes(textOcrMenu);
            UpdateMenuItemText(config.Interface.TxtOCR, textOcrMenu);
        }
        else
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Same steps as TextOcrMenu_Opening, for the column labels and the ColumnOCR choice.
    /// </summary>
    private void ColumnOcrMenu_Opening(object sender, CancelEventArgs e)
    {
        columnItems = SharedState.GetColumnItems();
        RebuildChoiceMenus();
        bool flag = ShellExtensions.IsActivated();
        if (flag)
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            RemoveMenuSuffixes(columnOcrMenu);
            UpdateMenuItemText(config.Interface.ColumnOCR, columnOcrMenu);
        }
        else
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Same steps as TextOcrMenu_Opening, for the table labels and the TableOCR choice.
    /// </summary>
    private void TableOcrMenu_Opening(object sender, CancelEventArgs e)
    {
        tableItems = SharedState.GetTableItems();
        RebuildChoiceMenus();
        bool flag = ShellExtensions.IsActivated();
        if (flag)
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            RemoveMenuSuffixes(tableOcrMenu);
            UpdateMenuItemText(config.Interface.TableOCR, tableOcrMenu);
        }
        else
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Same steps as TextOcrMenu_Opening, for the math labels and the MathOCR choice.
    /// </summary>
    private void MathOcrMenu_Opening(object sender, CancelEventArgs e)
    {
        mathItems = SharedState.GetMathItems();
        RebuildChoiceMenus();
        bool flag = ShellExtensions.IsActivated();
        if (flag)
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            RemoveMenuSuffixes(mathOcrMenu);
            UpdateMenuItemText(config.Interface.MathOCR, mathOcrMenu);
        }
        else
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Same steps as TextOcrMenu_Opening, for the translation labels and the Trans choice.
    /// </summary>
    private void TranslateMenu_Opening(object sender, CancelEventArgs e)
    {
        transItems = SharedState.GetTransItems();
        RebuildChoiceMenus();
        bool flag = ShellExtensions.IsActivated();
        if (flag)
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            RemoveMenuSuffixes(translateMenu);
            UpdateMenuItemText(config.Interface.Trans, translateMenu);
        }
        else
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// No rebuild here, as hotkeyMenu was filled once in Load. An empty PlusAuto falls back to the
    /// first hotkey label for marking only; that fallback is not saved.
    /// </summary>
    private void HotkeyMenu_Opening(object sender, CancelEventArgs e)
    {
        bool flag = ShellExtensions.IsActivated();
        if (flag)
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            RemoveMenuSuffixes(hotkeyMenu);
            bool flag2 = string.IsNullOrEmpty(config.Set.PlusAuto);
            if (flag2)
            {
                config.Set.PlusAuto = StringTable.ays(1503800617);
            }
            UpdateMenuItemText(config.Set.PlusAuto, hotkeyMenu);
        }
        else
        {
            e.Cancel = true;
        }
    }

    private sealed partial class HoverTargetState
    {
        /// <summary>
        /// Per-button state captured by the hover delegates; AttachHoverEffect sets owner to the
        /// toolbar.
        /// </summary>
        public DSkinPictureBox pictureBox;
        public Color hoverColor;
        public Color normalColor;
        public FloatingToolbarForm owner;

        /// <summary>
        /// The button is drawn in the hover colour while the pointer rests on it or after a click.
        /// </summary>
        internal void ShowHoverColor(object sender, EventArgs e)
        {
            this.pictureBox.BackColor = this.hoverColor;
        }

        /// <summary>
        /// Restores the darker grey background when the pointer leaves the button.
        /// </summary>
        internal void ShowNormalColor(object sender, EventArgs e)
        {
            this.pictureBox.BackColor = this.normalColor;
        }
    }
}
