using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// The annotation form's fields and controls, its constructor and the members its callers use.
/// </summary>
public sealed partial class AnnotationForm : Form
{
    private Panel panelNavigator;
    private PictureBox rectangleButton;
    private PictureBox ellipseButton;
    private PictureBox arrowButton;
    private PictureBox cornerButton;
    private PictureBox diagonalButton;
    private PictureBox splitLinesButton;
    private PictureBox fillButton;
    private PictureBox numberButton;
    private PictureBox toolButton9;
    private PictureBox toolButton10;
    private PictureBox saveToDirectoryButton;
    private PictureBox toolButton11;
    private IconPictureBox toolIcon1;
    private IconPictureBox selectButton;
    private PictureBox shadedShapeButton;
    private PictureBox toolButton13;
    private PictureBox toolButton14;
    private PictureBox toolButton15;
    private PictureBox toolButton16;
    private PictureBox toolButton17;
    private PictureBox toolButton18;
    private PictureBox toolButton19;
    private PictureBox toolButton20;
    private SaveFileDialog saveFileDialog;
    private Panel toolOptionsPanel;
    private SpacerBox colorSpacer;
    private FlatButton2 colorPanelButton1;
    private FlatButton2 colorPanelButton2;
    private PictureBox rectangleFillButton;
    private PictureBox ellipseFillButton;
    private PictureBox arrowFillButton;
    private PictureBox capLeftButton;
    private PictureBox capPartialButton;
    private PictureBox capOutlineButton;
    private PictureBox brushSolidButton;
    private PictureBox brushHalfButton;
    private PictureBox brushCircleButton;
    private PictureBox brushSoftButton;
    private PictureBox highlightButton;
    private PictureBox sizeButton1;
    private PictureBox sizeButton2;
    private PictureBox sizeButton3;
    private PictureBox penOptionButton1;
    private PictureBox customColorButton;
    private PictureBox redColorButton;
    private PictureBox orangeColorButton;
    private PictureBox blueColorButton;
    private PictureBox greenColorButton;
    private PictureBox extraColorButton;
    private PictureBox darkGrayColorButton;
    private PictureBox lightGrayColorButton;
    private Panel sidePanel;
    private PictureBox actionButton1;
    private PictureBox actionButton2;
    private PictureBox actionButton3;
    private Panel dropDownPanel;
    private FlatButton2 dropDownButton1;
    private FlatButton2 dropDownButton2;
    private FlatButton2 dropDownButton3;
    private FlatButton2 dropDownButton4;
    private FlatButton2 dropDownButton5;
    private Panel captureOptionsPanel;
    private IconPictureBox optionIcon1;
    private IconPictureBox optionIcon2;
    private IconPictureBox optionIcon3;
    private IconPictureBox optionIcon4;
    private IconPictureBox optionIcon5;
    private IconPictureBox optionIcon6;
    private IconPictureBox optionIcon7;
    private IconPictureBox closeButton;
    private IconPictureBox saveAsButton;
    private DSkin.Controls.DSkinTrackBar trackBar1;
    private FlatButton2 trackBarButton1;
    private DSkin.Controls.DSkinTrackBar trackBar2;
    private FlatButton2 trackBarButton2;

    private ToolTip tooltip;
    private PictureBox selectOptionsButton;
    private PictureBox numberStyleButton;
    private PictureBox penOptionButton2;
    internal NumberBox numberBox;
    private TextBox defaultTextBox;
    private Label intervalLabel;
    private TextBox textEditor;

    private Pen pen3;
    private Pen pen5White;
    private Stopwatch stopWatch;
    private string lastFilePath;
    private Bitmap editedBitmap;
    private string savedFileName;
    /// <summary>
    /// Cleared on the first click of the edit button, so the first-edit setup runs at most once per
    /// form.
    /// </summary>
    private bool isFirstEdit = true;
    private ActionHistory editHistory;
    private bool fillShapes;
    private bool highlightMode;
    private Rectangle targetClientRect;
    private bool autoDetectWindows = true;
    private bool redrawAllScreens = true;
    private Rectangle lastScreenBounds;
    private Rectangle overlayBounds;
    private Rectangle popupBounds;
    private bool pickingEnabled;
    private string colorText;
    internal int nextNumber;
    internal Tool[] tools;
    private ShapeKind currentTool;
    private ReportCollection shapes;
    private ReportBase activeElement;
    private bool editMode;
    private bool showCrosshair;
    private bool zoomHidden;
    private bool showInfo;
    private bool continuous;
    private bool batchMode;
    private bool colorPickActive;
    private bool dragging;
    private bool resizing;
    private bool pinned;
    private string actionMode;
    private ActionKind actions;
    /// <summary>
    /// GetCapturedImages and GetImageBatch both return this list itself, so callers share and can
    /// change it.
    /// </summary>
    private List<Image> capturedImages = new List<Image>();

    /// <summary>
    /// Set to false whenever a shape changes after the last save.
    /// </summary>
    public bool IsSaved;

    /// <summary>
    /// Labels of the numbered regions, "第1区" to "第99区".
    /// </summary>
    internal int[] regionNumbers = new int[99];

    public enum CopyFormat
    {
        Hex,
        Rgb,
        Decimal
    }

    /// <summary>
    /// Counter box of the number tool.
    /// </summary>
    internal sealed class NumberBox : NumericUpDown
    {
        public void SetValue(int value)
        {
            // Maximum is raised first because NumericUpDown throws ArgumentOutOfRangeException for
            // a Value above it. Minimum is never lowered, so a value below it still throws.
            Maximum = Math.Max(Maximum, value);
            Value = value;
        }
    }

    public AnnotationForm()
    {
        InitializeComponent();
        // Registers this form as the shared current overlay. OnFormClosing sets it back to null.
        OverlayState.Current = this;
        tooltip = new ToolTip();
        selectOptionsButton = new PictureBox();
        numberStyleButton = new PictureBox();
        penOptionButton2 = new PictureBox();
        numberBox = new NumberBox();
        defaultTextBox = new TextBox();
        intervalLabel = new Label();
        textEditor = new TextBox();
        // Fills 1 to 99, so index i holds the label number i + 1.
        for (int i = 0; i < regionNumbers.Length; i++)
        {
            regionNumbers[i] = i + 1;
        }
        // The history wraps this same collection, so undo and redo act on the shapes this form
        // draws.
        shapes = new ReportCollection(this);
        editHistory = new ActionHistory(shapes);
        // The tools in ShapeKind order. Every kind that only hands over to moving and resizing
        // shares the select tool; the capture region is drawn by SelectionRegionTool (confirm on
        // release) until SetEditMode(true) puts the editable region tool in its place.
        Tool select = new MoveResizeTool();
        // One slot per ShapeKind value, indexed by the cast kind. This works only while the kinds
        // run from 0 with no gaps.
        tools = new Tool[Enum.GetValues(typeof(ShapeKind)).Length];
        for (int i = 0; i < tools.Length; i++)
        {
            tools[i] = select;
        }
        tools[(int)ShapeKind.Rectangle] = new SelectionRegionTool();
        tools[(int)ShapeKind.Free] = new ShapeDrawTool();
        tools[(int)ShapeKind.Ellipse] = new SelectionTool();
        tools[(int)ShapeKind.Arrow] = new ConnectorTool();
        tools[(int)ShapeKind.Line] = new ConnectorTool();
        tools[(int)ShapeKind.Polyline] = new ConnectorTool();
        tools[(int)ShapeKind.Pen] = new SelectTool();
        tools[(int)ShapeKind.Brush] = new DrawTool();
        tools[(int)ShapeKind.Mosaic] = new DrawTool();
        tools[(int)ShapeKind.Blur] = new BlurTool();
        tools[(int)ShapeKind.Highlight] = new DrawingTool();
        tools[(int)ShapeKind.Effect] = new EffectTool();
        tools[(int)ShapeKind.FilledRectangle] = new RegionSelectTool();
        tools[(int)ShapeKind.Number] = new DragSelectTool();
        // Region gets the same tool instance as Number, so any state that tool holds is shared by
        // both kinds.
        tools[(int)ShapeKind.Region] = tools[(int)ShapeKind.Number];
    }

    /// <summary>
    /// Grabs the whole virtual screen into the bitmap the form shows and edits, and lays the form
    /// over it.
    /// </summary>
    public void InitializeCapture()
    {
        Rectangle screen = SystemInformation.VirtualScreen;
        // Sized to the whole virtual screen, which spans every monitor.
        Bitmap bitmap = new Bitmap(screen.Width, screen.Height);
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            // Copies from the virtual screen's top-left corner to bitmap (0,0). That corner is
            // negative when a monitor lies left of or above the primary one.
            graphics.CopyFromScreen(screen.Location, Point.Empty, screen.Size);
        }
        SetEditedBitmap(bitmap);
        // Manual placement, so the Bounds set below puts the form exactly over the virtual screen.
        StartPosition = FormStartPosition.Manual;
        Bounds = screen;
        // Overlay bounds and client area are in form coordinates starting at (0,0), not at the
        // screen location.
        SetOverlayBounds(new Rectangle(Point.Empty, screen.Size));
        OverlayState.SetClientArea(new Rectangle(Point.Empty, screen.Size));
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        // Before InitializeCapture there is no bitmap, so only the base paint runs.
        if (GetEditedBitmap() == null)
        {
            return;
        }
        DrawBaseLayer(e.Graphics);
        // The dimming is drawn only while the collection holds no shapes.
        if (GetShapes().CountShapes() == 0)
        {
            DrawOverlay(e.Graphics);
        }
        // Order matters: shapes go over the base and the dimming, and the crosshair and loupe are
        // drawn after them so they stay on top.
        GetShapes().DrawWithSelection(e.Graphics, true);
        if (IsCrosshairVisible())
        {
            // Black under white dashes, so the crosshair shows on any background.
            using (System.Drawing.Drawing2D.GraphicsPath path = CreateCrosshairPath())
            {
                e.Graphics.DrawPath(pen3, path);
                e.Graphics.DrawPath(pen5White, path);
            }
        }
        // The loupe shows while picking a colour, or with the crosshair unless the zoom is hidden.
        if (IsColorPickActive() || (IsCrosshairVisible() && !zoomHidden))
        {
            DrawLoupeAtCursor(e.Graphics);
        }
    }

    /// <summary>
    /// The captured screen, under everything else.
    /// </summary>
    private void DrawBaseLayer(Graphics g)
    {
        // Drawn at the form origin at the bitmap's own size, so one bitmap pixel maps to one form
        // pixel.
        g.DrawImage(GetEditedBitmap(), 0, 0, GetEditedBitmap().Width, GetEditedBitmap().Height);
    }

    /// <summary>
    /// Dims the whole form while no region is chosen.
    /// </summary>
    public void DrawOverlay(Graphics g)
    {
        // A new brush is made for each paint and disposed straight after the fill.
        using (Brush brush = CreateOverlayBrush())
        {
            g.FillRectangle(brush, OverlayState.GetClientArea());
        }
    }

    public ReportCollection GetShapes()
    {
        return shapes;
    }

    public ShapeKind GetActiveKind()
    {
        return currentTool;
    }

    public void SetShapeKind(ShapeKind kind)
    {
        currentTool = kind;
    }

    internal void AddCommand(ICommand command)
    {
        editHistory.RecordAction(command);
    }

    /// <summary>
    /// The toolbar's left-arrow button: steps the shapes back one recorded change.
    /// </summary>
    public void Undo()
    {
        editHistory.Undo();
        Refresh();
    }

    /// <summary>
    /// The toolbar's right-arrow button: applies the next undone change again.
    /// </summary>
    public void Redo()
    {
        editHistory.Redo();
        Refresh();
    }

    public bool IsActionActive(ActionKind kind)
    {
        // True if any one of the requested modifiers is held, not only if all of them are.
        bool result = false;
        if ((kind & ActionKind.Shift) != 0)
        {
            result |= (ModifierKeys & Keys.Shift) != 0;
        }
        if ((kind & ActionKind.Alt) != 0)
        {
            result |= (ModifierKeys & Keys.Alt) != 0;
        }
        // Proportional and KeepRatio are read from the Control key, the same as Control.
        if ((kind & ActionKind.Control) != 0 || (kind & ActionKind.Proportional) != 0 || (kind & ActionKind.KeepRatio) != 0)
        {
            // ModifierKeys gives the keyboard state at the moment of the call, not the state saved
            // with the event being handled.
            result |= (ModifierKeys & Keys.Control) != 0;
        }
        return result;
    }

    public bool IsEnabled(int flags)
    {
        // True when any bit of flags is set in actions, so a flags value of zero always gives
        // false.
        return ((int)actions & flags) != 0;
    }

    public bool IsEnabled(ActionKind kind)
    {
        return (actions & kind) != 0;
    }

    public bool HasAction(ActionKind kind)
    {
        return (actions & kind) != 0;
    }

    public void SetMode(string mode)
    {
        actionMode = mode;
    }

    public string GetActionMode()
    {
        return actionMode;
    }

    /// <summary>
    /// The result the form closed with: the action chosen on it, else the mode it was opened in.
    /// </summary>
    public string GetResultMode()
    {
        // Uses ??, so only a null path falls back to the action mode.
        return GetLastFilePath() ?? GetActionMode();
    }

    /// <summary>
    /// True once a region was chosen in a form that offers the editing toolbar; the region is then
    /// drawn by the editable region tool.
    /// </summary>
    public void SetEditMode(bool value)
    {
        editMode = value;
        // Each call builds a new tool and drops the old one with any state it held. BeginEditing
        // also writes this slot, so whichever runs last decides the Rectangle tool.
        tools[(int)ShapeKind.Rectangle] = value ? (Tool)new ShapeDrawTool() : new SelectionRegionTool();
    }

    /// <summary>
    /// True while the inline text editor is shown.
    /// </summary>
    public bool IsEditMode()
    {
        return OverlayState.GetVisible();
    }

    public bool IsTextEditing()
    {
        return OverlayState.GetVisible();
    }

    public void SetShowCrosshair(bool value)
    {
        showCrosshair = value;
    }

    public bool IsCrosshairVisible()
    {
        return showCrosshair;
    }

    public void SetZoomHidden(bool value)
    {
        zoomHidden = value;
    }

    /// <summary>
    /// The crosshair view always shows the zoom.
    /// </summary>
    public bool IsFixedZoom()
    {
        return showCrosshair;
    }

    public void SetShowInfo(bool value)
    {
        showInfo = value;
    }

    public void SetContinuous(bool value)
    {
        continuous = value;
    }

    public void SetBatchMode(bool value)
    {
        batchMode = value;
    }

    public void SetColorPickActive(bool value)
    {
        colorPickActive = value;
    }

    public bool IsColorPickActive()
    {
        return colorPickActive;
    }

    public bool IsCapturing()
    {
        return GetEditedBitmap() != null;
    }

    public bool IsPinned()
    {
        return pinned;
    }

    public void SetDragging(bool value)
    {
        dragging = value;
    }

    public void SetResizing(bool value)
    {
        resizing = value;
    }

    public void SetActiveElement(ReportBase element)
    {
        activeElement = element;
    }

    /// <summary>
    /// Selects the finished region alone and brings the toolbar to it.
    /// </summary>
    public void SelectElement(ReportBase element)
    {
        GetShapes().DeselectAll();
        // A null element leaves nothing selected, but the toolbar is still repositioned.
        if (element != null)
        {
            element.SetSelected(true);
        }
        RefreshToolbarPosition();
    }

    public QuadShape GetActiveQuad()
    {
        return OverlayState.GetRenderer();
    }

    public void ShowOptions()
    {
        captureOptionsPanel.Visible = true;
    }

    public void HideToolOptions()
    {
        toolOptionsPanel.Visible = false;
        captureOptionsPanel.Visible = false;
    }

    public void ShowPrimaryOptions()
    {
        toolOptionsPanel.Visible = true;
    }

    public void ShowSecondaryOptions()
    {
        toolOptionsPanel.Visible = true;
    }

    public void ApplyPrimaryOptions(ReportBase shape)
    {
        ApplyModeVisibility(shape);
    }

    public void ApplySecondaryOptions(ReportBase shape)
    {
        ApplyModeVisibility(shape);
    }

    /// <summary>
    /// In a form with the editing toolbar, puts the toolbar under the capture region (above it
    /// when there is no room below) and shows it.
    /// </summary>
    public void RefreshToolbarPosition()
    {
        ReportBase region = FindFirstPending();
        if (!editMode || region == null)
        {
            return;
        }
        Rectangle bounds = DrawingExtensions.Normalized(region.GetBounds());
        // Right-aligns the toolbar with the region, clamped at 0. A region right edge of 500 and a
        // toolbar width of 300 give x=200; a right edge of 200 gives 0.
        int x = Math.Max(0, bounds.Right - panelNavigator.Width);
        int y = bounds.Bottom + DpiHelper.ScaleByDpi(6);
        // The check counts the options panel, which sits under the toolbar. With a region bottom
        // of 700, a gap of 6, a toolbar of 40, options of 50 and a client height of 780, 706+90 >
        // 780, so the toolbar moves above the region.
        if (y + panelNavigator.Height + toolOptionsPanel.Height > ClientSize.Height)
        {
            y = Math.Max(0, bounds.Top - panelNavigator.Height - DpiHelper.ScaleByDpi(6));
        }
        panelNavigator.Location = new Point(x, y);
        // The options panel always sits directly under the toolbar, in either position.
        toolOptionsPanel.Location = new Point(x, y + panelNavigator.Height);
        panelNavigator.Visible = true;
    }

    public void RefreshToolbar()
    {
        ResetToolImages();
        RefreshToolbarPosition();
    }

    /// <summary>
    /// The first edit turns the Rectangle kind from the region tool into the rectangle drawing
    /// tool.
    /// </summary>
    public void BeginEditing()
    {
        // Each call replaces the tool, so state held by the old Rectangle tool is dropped.
        // SetEditMode also writes this slot.
        tools[(int)ShapeKind.Rectangle] = new RectangleTool();
    }

    public void RestoreEdits()
    {
        // Replays every undone change, up to the newest one recorded.
        while (editHistory.CanRedo())
        {
            editHistory.Redo();
        }
    }

    /// <summary>
    /// The region with everything drawn on it, without the region's own frame and without
    /// selection handles.
    /// </summary>
    public Image GetCompositeImage()
    {
        GetShapes().DeselectAll();
        OverlayState.SetTopmost(true);
        Bitmap screenshot = CaptureScreenshot();
        OverlayState.SetTopmost(false);
        Rectangle region = DrawingExtensions.Normalized(OverlayState.Bounds);
        // Cropped to the normalized overlay bounds. The full screenshot is disposed here, and the
        // caller owns the returned crop.
        Bitmap result = CropImage(screenshot, region);
        screenshot.Dispose();
        return result;
    }

    public Image GetCapturedImage()
    {
        return GetCompositeImage();
    }

    public List<Image> GetCapturedImages()
    {
        return capturedImages;
    }

    public List<Image> GetImageBatch()
    {
        return capturedImages;
    }

    public string FormatColor(Color color, CopyFormat format)
    {
        if (format == CopyFormat.Hex)
        {
            // Two upper-case hex digits per channel, with no prefix and no alpha. (255,128,0)
            // gives "FF8000".
            return color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
        }
        if (format == CopyFormat.Rgb)
        {
            // (255,128,0) gives "255,128,0".
            return color.R + "," + color.G + "," + color.B;
        }
        // The signed 32-bit ARGB value. Opaque colours come out negative, and opaque white gives
        // -1.
        return color.ToArgb().ToString();
    }

    public string FormatPickedColor(Color color)
    {
        return FormatColor(color, CopyFormat.Rgb);
    }

    public void PinImage()
    {
        Point location = PointToScreen(OverlayState.Bounds.Location);
        CapturePreviewForm preview = new CapturePreviewForm(GetCapturedImage(), location, true);
        // Set before Close, so anything that checks IsPinned while the form closes sees true.
        pinned = true;
        preview.Show();
        Close();
    }

    public void StartRecorder()
    {
        SetLastFilePath(StringTable.Get(1503819631));
        // On a form shown modally, setting DialogResult closes it. GetResultMode then returns the
        // stored path value.
        DialogResult = DialogResult.OK;
    }

    private void OnFormShown(object sender, EventArgs e)
    {
        // Takes focus once shown, so key presses reach this form.
        Activate();
    }

    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        OverlayState.Current = null;
    }

    private void OnFormMouseUp(object sender, MouseEventArgs e)
    {
        HandleMouseUp(sender, e);
    }

    private void OnFormMouseDown(object sender, MouseEventArgs e)
    {
        // Hands the press to the tool in the active kind's slot. A kind outside the array's range
        // throws.
        tools[(int)currentTool].OnMouseDown(this, e);
    }

    private void OnSaveToDirectoryButtonClick(object sender, EventArgs e)
    {
        SaveImageToDirectory();
    }

    private void OnSaveAsButtonClick(object sender, EventArgs e)
    {
        SaveImageAs();
    }

    private void OnCloseButtonClick(object sender, EventArgs e)
    {
        CloseForm();
    }

    private void OnSpecialColorButtonMouseDown(object sender, MouseEventArgs e)
    {
        OnColorButtonClick(sender, e);
    }

    private void OnSideButtonMouseDown(object sender, MouseEventArgs e)
    {
        OnToolButtonClick(sender, e);
    }

    private void OnDropDownButton1Click(object sender, EventArgs e)
    {
        dropDownPanel.Visible = false;
    }

    private void OnDropDownButton2Click(object sender, EventArgs e)
    {
        dropDownPanel.Visible = false;
    }

    private void OnDropDownButton3Click(object sender, EventArgs e)
    {
        dropDownPanel.Visible = false;
    }

    private void OnDropDownButton4Click(object sender, EventArgs e)
    {
        dropDownPanel.Visible = false;
    }

    private void OnDropDownButton5Click(object sender, EventArgs e)
    {
        dropDownPanel.Visible = false;
    }

    private void OnOptionIcon1Click(object sender, EventArgs e)
    {
        captureOptionsPanel.Visible = false;
    }

    private void OnOptionIcon7Click(object sender, EventArgs e)
    {
        captureOptionsPanel.Visible = false;
    }

    private void OnTrackBar1MouseUp(object sender, MouseEventArgs e)
    {
        Refresh();
    }

    private void OnTrackBar2MouseUp(object sender, MouseEventArgs e)
    {
        Refresh();
    }

    [DllImport("user32.dll")]
    private static extern IntPtr GetCapture();

    [DllImport("user32.dll")]
    private static extern IntPtr SetCapture(IntPtr hWnd);

    [DllImport("user32.dll", EntryPoint = "PostMessage")]
    private static extern bool PostMessageNative(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

    [DllImport("user32.dll", EntryPoint = "EnumChildWindows")]
    private static extern bool EnumChildWindowsNative(IntPtr hWndParent, WindowEnumCallback callback, IntPtr lParam);

    [DllImport("user32.dll", EntryPoint = "EnumWindows")]
    private static extern bool EnumWindowsNative(WindowEnumCallback callback, IntPtr lParam);

    [DllImport("user32.dll", EntryPoint = "IsWindowVisible")]
    private static extern bool IsWindowVisibleNative(IntPtr hWnd);

    [DllImport("user32.dll", EntryPoint = "MoveWindow")]
    private static extern bool MoveWindowNative(IntPtr hWnd, int x, int y, int width, int height, bool repaint);

    [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
    private static extern bool SetForegroundWindowNative(IntPtr hWnd);

    /// <summary>
    /// Each native wrapper catches only the two errors raised when user32 or the entry point cannot
    /// be loaded, and returns a neutral value. Any other exception still propagates.
    /// </summary>
    public IntPtr GetCaptureWindow()
    {
        try
        {
            return GetCapture();
        }
        catch (DllNotFoundException)
        {
            return IntPtr.Zero;
        }
        catch (EntryPointNotFoundException)
        {
            return IntPtr.Zero;
        }
    }

    public void CaptureMouse(IntPtr handle)
    {
        try
        {
            SetCapture(handle);
        }
        catch (DllNotFoundException)
        {
        }
        catch (EntryPointNotFoundException)
        {
        }
    }

    public bool PostWindowMessage(IntPtr handle, int message, int parameter)
    {
        try
        {
            // The int is widened to wParam and lParam is zero. PostMessage returns false when the
            // message could not be posted.
            return PostMessageNative(handle, message, (IntPtr)parameter, IntPtr.Zero);
        }
        catch (DllNotFoundException)
        {
            return false;
        }
        catch (EntryPointNotFoundException)
        {
            return false;
        }
    }

    private bool EnumChildWindows(IntPtr handle, WindowEnumCallback callback, IntPtr parameter)
    {
        try
        {
            return EnumChildWindowsNative(handle, callback, parameter);
        }
        catch (DllNotFoundException)
        {
            return false;
        }
        catch (EntryPointNotFoundException)
        {
            return false;
        }
    }

    private bool MoveWindow(IntPtr handle, int x, int y, int width, int height, bool repaint)
    {
        try
        {
            return MoveWindowNative(handle, x, y, width, height, repaint);
        }
        catch (DllNotFoundException)
        {
            return false;
        }
        catch (EntryPointNotFoundException)
        {
            return false;
        }
    }

    private bool SetForegroundWindow(IntPtr handle)
    {
        try
        {
            return SetForegroundWindowNative(handle);
        }
        catch (DllNotFoundException)
        {
            return false;
        }
        catch (EntryPointNotFoundException)
        {
            return false;
        }
    }

    /// <summary>
    /// The visible top-level windows, top first, as capture targets under the cursor; null where
    /// the window list cannot be read.
    /// </summary>
    public List<HitArea> GetHitAreas()
    {
        List<HitArea> areas = new List<HitArea>();
        try
        {
            // EnumWindows calls back only during this synchronous call, so the anonymous delegate
            // stays reachable for as long as user32 uses it.
            EnumWindowsNative(delegate (IntPtr handle, IntPtr parameter)
            {
                // Skips this form's own window and windows that are not visible.
                if (handle != Handle && IsWindowVisibleNative(handle))
                {
                    areas.Add(new HitArea(WindowNative.GetWindowRect(handle)));
                }
                // Returning true keeps the enumeration going through every window.
                return true;
            }, IntPtr.Zero);
        }
        catch (DllNotFoundException)
        {
            return null;
        }
        catch (EntryPointNotFoundException)
        {
            return null;
        }
        // An empty list means no visible window other than this form was found. Null means the
        // window list could not be read.
        return areas;
    }
}
