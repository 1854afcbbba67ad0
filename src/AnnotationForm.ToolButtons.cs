/*
 * Runs the annotation overlay's toolbar. Left-clicks on tool buttons pick a drawing shape kind,
 * show that kind's option buttons, or run a command such as undo, save, crop, pin, preview or the
 * recorder. Left-clicks on option buttons change the shared ReportBase defaults (line width,
 * colour, fill, end cap, brush kind, highlight) and push them to the current selection. Each
 * button is identified by comparing its Name with StringTable entries, so every branch depends on
 * those entries matching the designer names. The handlers share the fields fillShapes,
 * highlightMode, isFirstEdit and targetClientRect, along with OverlayState's theme and renderer.
 * The external-recorder path finds or starts another process and then moves its window so its
 * client area covers the captured region.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public sealed partial class AnnotationForm : Form
{
    /// <summary>
    /// Switches to region-select mode. It clears the selection and the tool panels, then sets the
    /// theme and the form's shape kind to RegionSelect. When option 1 is enabled, it also installs
    /// a fresh QuadShape renderer and places a 20x20 box centred on the first pending shape. For
    /// example, bounds (100,50,200,100) give X = 100+100-10 = 190 and Y = 50+50-10 = 90, so the box
    /// is (190,90,20,20).
    /// </summary>
    public void BeginRegionCapture()
    {
        // Selection and tool panels are cleared before the kind changes, so no widgets from the
        // previous tool stay visible.
        GetShapes().DeselectAll();
        DeactivateSelectTool();
        HideFirstTool();
        HideToolOptions();
        ShapeKind kind = ShapeKind.RegionSelect;
        // The overlay theme and the form's shape kind are set to the same value so the overlay and
        // the form agree on the active kind.
        OverlayState.SetTheme(kind);
        SetShapeKind(kind);
        bool enabled = IsEnabled(1);
        if (enabled)
        {
            // The 0,0,1,1 corners are only a placeholder; SetCorners below replaces them with the
            // centred box.
            OverlayState.SetRenderer(new QuadShape(0, 0, 1, 1));
            // Deselects a second time because the renderer has just been replaced; only the shape
            // matching the new renderer is then selected.
            GetShapes().DeselectAll();
            GetShapes().SelectMatching(OverlayState.GetRenderer());
            // Releases mouse capture, so the next press goes through normal hit testing instead of
            // to a control that still held the mouse.
            this.Capture = false;
            OverlayState.GetRenderer().SetSelected(true);
            // Requires a pending shape here; FindFirstPending's result is used without a null
            // check.
            Rectangle bounds = FindFirstPending().GetBounds();
            Rectangle center = new Rectangle(bounds.X + bounds.Width / 2 - 10,
                bounds.Y + bounds.Height / 2 - 10, 20, 20);
            OverlayState.GetRenderer().SetCorners(center);
        }
        // Repaints in both cases, including when option 1 is off and only the mode changed.
        Refresh();
    }

    /// <summary>
    /// Uses the same clearing sequence as BeginRegionCapture but returns to ShapeKind.None and does
    /// not create a renderer.
    /// </summary>
    public void ResetCaptureMode()
    {
        GetShapes().DeselectAll();
        DeactivateSelectTool();
        HideFirstTool();
        HideToolOptions();
        ShapeKind kind = ShapeKind.None;
        OverlayState.SetTheme(kind);
        SetShapeKind(kind);
        Refresh();
    }

    /// <summary>
    /// Handles left-clicks on the main toolbar, with one branch per button Name. Other mouse
    /// buttons are ignored entirely. Names that match no branch still reach the final theme resync.
    /// </summary>
    private void OnToolButtonClick(object sender, MouseEventArgs e)
    {
        bool isLeft = e.Button == MouseButtons.Left;
        if (isLeft)
        {
            // Before any tool change, the first pending region's inflated hit test is turned off.
            ReportBase current = FindFirstPending();
            if (current != null)
            {
                // This cast requires the first pending item to be an EditableSelectionRegion; any
                // other ReportBase subtype throws InvalidCastException.
                EditableSelectionRegion region = (EditableSelectionRegion)current;
                region.SetInflatedHitTest(false);
            }

            // All tool images are reset first, so only the clicked button ends up with the blue
            // icon drawn in its branch.
            ResetToolImages();
            Control button = (Control)sender;
            Color color = ThemeColors.HighlightBlue;
            // A new ShareState is made on each click. Only the preview and pin branches use it, to
            // hold the new form and its Shown handler.
            ShareState state = new ShareState();

            string name = button.Name;
            // This button toggles the capture options panel. A second click hides the panel and
            // unchecks the select button.
            if (name == StringTable.Get(1503818594))
            {
                bool panelVisible = captureOptionsPanel.Visible;
                if (panelVisible)
                {
                    selectButton.SetChecked(false);
                    captureOptionsPanel.Visible = false;
                }
                else
                {
                    // Opening the panel hides the tool options first, so the two panels are never
                    // shown together by this branch.
                    toolOptionsPanel.Visible = false;
                    EnterEditMode();

                    // isFirstEdit is a one-shot flag. Only the first opening starts editing,
                    // replays history when the history position is valid, refreshes the toolbar
                    // and switches to Select. Later openings only enter edit mode and repaint.
                    bool firstEdit = isFirstEdit;
                    if (firstEdit)
                    {
                        isFirstEdit = false;
                        BeginEditing();
                        bool hasChanges = editHistory.IsPositionValid();
                        if (hasChanges)
                        {
                            RestoreEdits();
                        }
                        this.RefreshToolbar();

                        selectButton.SetChecked(true);
                        ShapeKind selectKind = ShapeKind.Select;
                        OverlayState.SetTheme(selectKind);
                        SetShapeKind(selectKind);
                    }

                    Refresh();
                }
            }
            else if (name == StringTable.Get(1503819042))
            {
                // Each shape tool follows the same steps: set the kind, draw its icon in blue,
                // show the options panel with the default tools plus the shape's own fill or cap
                // buttons, and resize the toolbar. UpdateToolbarWidth comes last because it
                // depends on which buttons are visible.
                SetShapeKind(ShapeKind.Rectangle);
                rectangleButton.Image = IconFactory.CreateRectangleIcon(color, false, false);
                toolOptionsPanel.Visible = true;
                ShowDefaultTools();
                rectangleFillButton.Visible = true;
                UpdateToolbarWidth();
            }
            else if (name == StringTable.Get(1503818939))
            {
                // Only enters edit mode; panel visibility and the shape kind are left as they are.
                EnterEditMode();
            }
            else if (name == StringTable.Get(1503818960))
            {
                SetShapeKind(ShapeKind.Ellipse);
                ellipseButton.Image = IconFactory.CreateEllipseIcon(color, false, false);
                toolOptionsPanel.Visible = true;
                ShowDefaultTools();
                ellipseFillButton.Visible = true;
                UpdateToolbarWidth();
            }
            else if (name == StringTable.Get(1503819006))
            {
                SetShapeKind(ShapeKind.Line);
                diagonalButton.Image = IconFactory.CreateDiagonalIcon(color, false, false);
                toolOptionsPanel.Visible = true;
                ShowDefaultTools();
                UpdateToolbarWidth();
            }
            else if (name == StringTable.Get(1503818991))
            {
                SetShapeKind(ShapeKind.Arrow);
                arrowButton.Image = IconFactory.CreateDashedArrowIcon(color, false, false);
                toolOptionsPanel.Visible = true;
                ShowDefaultTools();
                arrowFillButton.Visible = true;
                UpdateToolbarWidth();
            }
            else if (name == StringTable.Get(1503818944))
            {
                // Polyline shows all three end-cap buttons. The matching cap choice is handled in
                // OnColorButtonClick.
                SetShapeKind(ShapeKind.Polyline);
                cornerButton.Image = IconFactory.CreateCornerIcon(color);
                toolOptionsPanel.Visible = true;
                ShowDefaultTools();
                capOutlineButton.Visible = true;
                capLeftButton.Visible = true;
                capPartialButton.Visible = true;
                UpdateToolbarWidth();
            }
            else if (name == StringTable.Get(1503818896))
            {
                // Pen and the tools after it use SetToolsVisibility(true) instead of
                // ShowDefaultTools, then add their own option buttons.
                SetShapeKind(ShapeKind.Pen);
                splitLinesButton.Image = IconFactory.CreateSplitLinesIcon(color);
                toolOptionsPanel.Visible = true;
                SetToolsVisibility(true);
                highlightButton.Visible = true;
                penOptionButton1.Visible = true;
                penOptionButton2.Visible = true;
                UpdateToolbarWidth();
            }
            else if (name == StringTable.Get(1503818880))
            {
                // The kind is set to Shadow and then immediately to Select, so the active kind
                // after this branch is Select. The capture options panel is shown in place of the
                // tool options.
                SetShapeKind(ShapeKind.Shadow);
                shadedShapeButton.Image = IconFactory.CreateShadedShapeIcon(color);
                toolOptionsPanel.Visible = false;
                SetToolsVisibility(true);
                captureOptionsPanel.Visible = true;
                selectButton.SetChecked(true);
                GetShapes().DeselectAll();
                ShapeKind all = ShapeKind.Select;
                OverlayState.SetTheme(all);
                SetShapeKind(all);
                Refresh();

                UpdateToolbarWidth();
            }
            else if (name == StringTable.Get(1503818878))
            {
                // Brush shows the four brush-style buttons; picking one sets ReportBase's default
                // brush kind.
                SetShapeKind(ShapeKind.Brush);
                fillButton.Image = IconFactory.CreateSquareCrossIcon(color);
                toolOptionsPanel.Visible = true;
                SetToolsVisibility(true);
                brushSolidButton.Visible = true;
                brushHalfButton.Visible = true;
                brushCircleButton.Visible = true;
                brushSoftButton.Visible = true;
                UpdateToolbarWidth();
            }
            else if (name == StringTable.Get(1503818631))
            {
                // Number shows only the number style button on top of the general tools.
                SetShapeKind(ShapeKind.Number);
                numberButton.Image = IconFactory.CreateLabeledCircleIcon(color);
                SetToolsVisibility(true);
                numberStyleButton.Visible = true;
                toolOptionsPanel.Visible = true;
                UpdateToolbarWidth();
            }
            else if (name == StringTable.Get(1503818863))
            {
                // Redo and undo hide the options panel, so no tool option stays open over the
                // changed drawing.
                Redo();
                toolOptionsPanel.Visible = false;
            }
            else if (name == StringTable.Get(1503818768))
            {
                Undo();
                toolOptionsPanel.Visible = false;
            }
            else if (name == StringTable.Get(1503818753))
            {
                toolOptionsPanel.Visible = false;
                SaveImageAs();
            }
            else if (name == StringTable.Get(1503818800))
            {
                toolOptionsPanel.Visible = false;
                CloseForm();
            }
            else if (name == StringTable.Get(1503818646))
            {
                toolOptionsPanel.Visible = false;
                // QuickMode chooses between cropping and closing at once and saving to a
                // directory.
                bool quick = IsEnabled(ActionKind.QuickMode);
                if (quick)
                {
                    CropAndClose();
                }
                else
                {
                    SaveImageToDirectory();
                }
            }
            else if (name == StringTable.Get(1503818725))
            {
                toolOptionsPanel.Visible = false;
                CropAndClose();
            }
            else if (name == StringTable.Get(1503818576))
            {
                toolOptionsPanel.Visible = false;
                // Records a path and sets DialogResult to OK; for a form shown with ShowDialog,
                // setting DialogResult closes it.
                SetLastFilePath(StringTable.Get(1503819540));
                DialogResult = DialogResult.OK;
            }
            else if (name == StringTable.Get(1503818698))
            {
                // QuickMode chooses between a floating preview and pinning the image.
                toolOptionsPanel.Visible = false;
                bool quick = IsEnabled(ActionKind.QuickMode);
                if (quick)
                {
                    ShowFloatingPreview();
                }
                else
                {
                    PinImage();
                }
            }
            else if (name == StringTable.Get(1503818714))
            {
                toolOptionsPanel.Visible = false;
                // The overlay bounds are in client coordinates, so they are converted to screen
                // coordinates to open the preview where the capture sits on screen.
                Point location = PointToScreen(OverlayState.Bounds.Location);
                state.PreviewForm = new CapturePreviewForm(GetCapturedImage(), location, false);
                // The Shown handler is attached before Show so it receives the first Shown event.
                state.PreviewForm.Shown += state.OnPreviewShown;
                state.PreviewForm.Show();
                // Only this overlay closes; the preview is a separate form and stays open.
                Close();
            }
            else if (name == StringTable.Get(1503818797))
            {
                toolOptionsPanel.Visible = false;
                Point location = PointToScreen(OverlayState.Bounds.Location);
                state.PinnedForm = new CapturePreviewForm(GetCapturedImage(), location, false);
                state.PinnedForm.Shown += state.OnPinnedShown;
                state.PinnedForm.Show();
                Close();
            }
            else if (name == StringTable.Get(1503818610))
            {
                toolOptionsPanel.Visible = false;
                // Same as the earlier OK branch but with a different path entry.
                SetLastFilePath(StringTable.Get(1503818476));
                DialogResult = DialogResult.OK;
            }
            else if (name == StringTable.Get(1503818657))
            {
                toolOptionsPanel.Visible = false;
                // Recorder handling is delegated to RunRecorderAction, which reads its mode from
                // the configuration.
                RunRecorderAction();
            }

            // Runs after every left-click, whichever branch ran, so the overlay theme matches the
            // kind the branches left active.
            OverlayState.SetTheme(GetActiveKind());
        }
    }

    /// <summary>
    /// Uses the same 20x20 centring as BeginRegionCapture but reuses the existing renderer and
    /// marks it selected after moving it. A pending shape must exist.
    /// </summary>
    public void CenterPointerOnSelection()
    {
        Rectangle bounds = FindFirstPending().GetBounds();
        Rectangle center = new Rectangle(bounds.X + bounds.Width / 2 - 10,
            bounds.Y + bounds.Height / 2 - 10, 20, 20);
        OverlayState.GetRenderer().SetCorners(center);
        OverlayState.GetRenderer().SetSelected(true);
    }

    /// <summary>
    /// The configuration is loaded fresh on each call. The first check is an exact, case-sensitive
    /// match. The second lower-cases the setting, so it matches only if its table entry is itself
    /// lower-case. If neither matches, nothing happens.
    /// </summary>
    public void RunRecorderAction()
    {
        ConfigModels.AppConfiguration config = ConfigFile.LoadConfig();
        bool isDefault = config.Set.Recodermode == StringTable.Get(1503819631);
        if (isDefault)
        {
            StartRecorder();
        }
        else
        {
            bool isExternal = config.Set.Recodermode.ToLower() == StringTable.Get(1503819642);
            if (isExternal)
            {
                ExportCaptureRegion();
            }
        }
    }

    /// <summary>
    /// Converts OverlayState.Bounds to screen coordinates and writes the result back into
    /// OverlayState.Bounds, so each capture should call this only once. It then looks for the
    /// stored file name in the data folder. If the file is missing, it shows a notice; otherwise it
    /// launches and aligns the external window and closes the overlay.
    /// </summary>
    public void ExportCaptureRegion()
    {
        OverlayState.Bounds.Location = PointToScreen(OverlayState.Bounds.Location);
        Rectangle region = DrawingExtensions.Resize(OverlayState.Bounds, 0, 0);
        OverlayState.SetMessage(StringTable.Get(1503819592));
        // Checks the file name just stored through SetMessage.
        bool missing = !FileExistsInOutput(OverlayState.GetMessage());
        if (missing)
        {
            // DefaultDesktopOnly shows the box on the active desktop rather than owning it to this
            // overlay.
            MessageBox.Show(StringTable.Get(1503819610), StringTable.Get(1503818135),
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
        }
        else
        {
            LaunchAndAlignWindow(OverlayState.GetDataFolder() + OverlayState.GetMessage(), region);
            Close();
        }
    }

    /// <summary>
    /// Joins the folder and name by plain concatenation with no separator added, so GetDataFolder
    /// must end with a path separator for the check to look in the right place.
    /// </summary>
    public bool FileExistsInOutput(string fileName)
    {
        bool exists = File.Exists(OverlayState.GetDataFolder() + fileName);
        if (exists)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Callback for EnumChildWindows. For each child handle, it stores that child's client
    /// rectangle in screen coordinates. Returning true continues the enumeration, so
    /// targetClientRect ends up holding the last child visited. With no children, it keeps its
    /// previous value.
    /// </summary>
    private bool CacheWindowHandle(IntPtr handle, IntPtr parameter)
    {
        targetClientRect = WindowNative.GetClientScreenRect(handle);
        return true;
    }

    /// <summary>
    /// Finds a running process by name, or starts the file when none has a main window. It then
    /// moves and resizes the process's window so its child client area lands exactly on region.
    /// Example: window (0,0,800,600) with client (8,31,784,561) gives left 8, top 31, extra width
    /// 16 and extra height 39. Region (100,100,400,300) then becomes (92,69,416,339).
    /// </summary>
    private void LaunchAndAlignWindow(string fileName, Rectangle region)
    {
        IntPtr handle = IntPtr.Zero;
        // The first name match wins. A matching process whose MainWindowHandle is zero leaves
        // handle at zero, so a new instance is launched.
        Process[] processes = Process.GetProcesses();
        foreach (Process process in processes)
        {
            bool matches = process.ProcessName
                .Equals(StringTable.Get(1503819642), StringComparison.OrdinalIgnoreCase);
            if (matches)
            {
                handle = process.MainWindowHandle;
                break;
            }
        }

        bool notRunning = handle == IntPtr.Zero;
        if (notRunning)
        {
            Process launched = new Process();
            launched.StartInfo.FileName = fileName;
            launched.StartInfo.CreateNoWindow = true;
            launched.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            launched.Start();
            // WaitForInputIdle blocks until the started process's message loop is idle, so its
            // main window is ready before MainWindowHandle is read.
            launched.WaitForInputIdle();
            handle = launched.MainWindowHandle;
        }

        // The delegate is held in a local for the duration of the synchronous EnumChildWindows
        // call.
        WindowEnumCallback callback = CacheWindowHandle;
        EnumChildWindows(handle, callback, IntPtr.Zero);

        Rectangle windowRect = WindowNative.GetWindowRect(handle);

        // The top and left offsets are the distance from the window's outer corner to the client
        // area. The extra size is the frame and chrome around the client area.
        int top = targetClientRect.Y - windowRect.Y;
        int extraHeight = windowRect.Height - targetClientRect.Height;
        int left = targetClientRect.X - windowRect.X;
        int extraWidth = windowRect.Width - targetClientRect.Width;

        // The region is shifted up and left by the offsets and grown by the chrome, so the client
        // area, not the frame, covers the captured region.
        region = new Rectangle(region.X - left,
            region.Y - top, region.Width + extraWidth, region.Height + extraHeight);
        MoveWindow(handle, region.X, region.Y, region.Width, region.Height, true);

        // Brings the aligned window to the front.
        SetForegroundWindow(handle);
    }

    /// <summary>
    /// Greys all colour swatches, then draws the given box as the active swatch in the current
    /// default colour.
    /// </summary>
    private void ShowActiveIcon(PictureBox box)
    {
        PictureBox target = box;
        ResetToolIcons();
        target.Image = IconFactory.CreateCircleCrossIcon(ReportBase.GetDefaultColor(), true);
    }

    /// <summary>
    /// Greys the three size buttons, then draws the given box as a blue dot for the current default
    /// line width.
    /// </summary>
    private void ShowColorIcon(PictureBox box)
    {
        PictureBox target = box;
        Color color = ThemeColors.HighlightBlue;
        ResetPictureBorders();
        target.Image = IconFactory.CreateSizedDotIcon(color, ReportBase.GetDefaultLineWidth());
    }

    /// <summary>
    /// Brings the option buttons into line with a shape's kind. It first redraws the fill and
    /// highlight icons from the ReportBase defaults and copies those defaults into fillShapes and
    /// highlightMode. It then sets visibility per kind. Kinds with no case, such as Select, Brush
    /// or Shadow, keep the current visibility.
    /// </summary>
    private void ApplyModeVisibility(ReportBase report)
    {
        Color color = ThemeColors.MediumGray;
        rectangleFillButton.Image = IconFactory.CreateRectangleIcon(color, true, ReportBase.GetFilled());
        // fillShapes must equal ReportBase's fill default because OnColorButtonClick toggles from
        // this field, not from ReportBase.
        fillShapes = ReportBase.GetFilled();
        arrowFillButton.Image = IconFactory.CreateDashedArrowIcon(color, true, ReportBase.GetFilled());
        ellipseFillButton.Image = IconFactory.CreateEllipseIcon(color, true, ReportBase.GetFilled());
        highlightButton.Image = IconFactory.CreateHighlightedPolygonIcon(ReportBase.GetHighlight());
        // highlightMode is synced for the same reason; the highlight toggle flips this field.
        highlightMode = ReportBase.GetHighlight();

        ShapeKind kind = report.Describe();
        switch (kind)
        {
            case ShapeKind.Rectangle:
                captureOptionsPanel.Visible = false;
                numberStyleButton.Visible = false;
                penOptionButton1.Visible = false;
                penOptionButton2.Visible = false;
                arrowFillButton.Visible = false;
                highlightButton.Visible = false;
                ellipseFillButton.Visible = false;
                capOutlineButton.Visible = false;
                sizeButton3.Visible = true;
                sizeButton2.Visible = true;
                sizeButton1.Visible = true;
                rectangleFillButton.Visible = true;
                toolOptionsPanel.Visible = true;
                break;
            case ShapeKind.Arrow:
                captureOptionsPanel.Visible = false;
                numberStyleButton.Visible = false;
                penOptionButton1.Visible = false;
                penOptionButton2.Visible = false;
                highlightButton.Visible = false;
                capOutlineButton.Visible = false;
                rectangleFillButton.Visible = false;
                ellipseFillButton.Visible = false;
                sizeButton3.Visible = true;
                sizeButton2.Visible = true;
                sizeButton1.Visible = true;
                arrowFillButton.Visible = true;
                toolOptionsPanel.Visible = true;
                break;
            case ShapeKind.Line:
                captureOptionsPanel.Visible = false;
                numberStyleButton.Visible = false;
                penOptionButton1.Visible = false;
                penOptionButton2.Visible = false;
                highlightButton.Visible = false;
                capOutlineButton.Visible = false;
                rectangleFillButton.Visible = false;
                ellipseFillButton.Visible = false;
                sizeButton3.Visible = true;
                sizeButton2.Visible = true;
                sizeButton1.Visible = true;
                arrowFillButton.Visible = false;
                toolOptionsPanel.Visible = true;
                break;
            case ShapeKind.Ellipse:
                captureOptionsPanel.Visible = false;
                numberStyleButton.Visible = false;
                penOptionButton1.Visible = false;
                penOptionButton2.Visible = false;
                arrowFillButton.Visible = false;
                highlightButton.Visible = false;
                capOutlineButton.Visible = false;
                rectangleFillButton.Visible = false;
                sizeButton3.Visible = true;
                sizeButton2.Visible = true;
                sizeButton1.Visible = true;
                ellipseFillButton.Visible = true;
                toolOptionsPanel.Visible = true;
                break;
            case ShapeKind.Polyline:
                captureOptionsPanel.Visible = false;
                numberStyleButton.Visible = false;
                penOptionButton1.Visible = false;
                penOptionButton2.Visible = false;
                arrowFillButton.Visible = false;
                highlightButton.Visible = false;
                rectangleFillButton.Visible = false;
                ellipseFillButton.Visible = false;
                sizeButton3.Visible = true;
                sizeButton2.Visible = true;
                sizeButton1.Visible = true;
                capOutlineButton.Visible = true;
                toolOptionsPanel.Visible = true;
                break;
            // Text hides the three size buttons and every shape-specific option; only the general
            // tools in the panel remain.
            case ShapeKind.Text:
                captureOptionsPanel.Visible = false;
                numberStyleButton.Visible = false;
                penOptionButton1.Visible = false;
                penOptionButton2.Visible = false;
                arrowFillButton.Visible = false;
                highlightButton.Visible = false;
                capOutlineButton.Visible = false;
                rectangleFillButton.Visible = false;
                ellipseFillButton.Visible = false;
                sizeButton3.Visible = false;
                sizeButton2.Visible = false;
                sizeButton1.Visible = false;
                toolOptionsPanel.Visible = true;
                break;
            // Number also hides the size buttons and shows only the number style button.
            case ShapeKind.Number:
                captureOptionsPanel.Visible = false;
                penOptionButton1.Visible = false;
                penOptionButton2.Visible = false;
                arrowFillButton.Visible = false;
                highlightButton.Visible = false;
                capOutlineButton.Visible = false;
                rectangleFillButton.Visible = false;
                ellipseFillButton.Visible = false;
                sizeButton3.Visible = false;
                sizeButton2.Visible = false;
                sizeButton1.Visible = false;
                numberStyleButton.Visible = true;
                toolOptionsPanel.Visible = true;
                break;
            // Pen hides the size buttons and shows its two pen options plus the highlight toggle.
            case ShapeKind.Pen:
                captureOptionsPanel.Visible = false;
                numberStyleButton.Visible = false;
                penOptionButton1.Visible = true;
                penOptionButton2.Visible = true;
                arrowFillButton.Visible = false;
                capOutlineButton.Visible = false;
                rectangleFillButton.Visible = false;
                ellipseFillButton.Visible = false;
                sizeButton3.Visible = false;
                sizeButton2.Visible = false;
                sizeButton1.Visible = false;
                highlightButton.Visible = true;
                toolOptionsPanel.Visible = true;
                break;
            // Recorder only swaps the panels and leaves every button's visibility as it was.
            case ShapeKind.Recorder:
                toolOptionsPanel.Visible = false;
                captureOptionsPanel.Visible = true;
                break;
        }
    }

    /// <summary>
    /// One handler serves every option button. The clicked button's name is tested in three
    /// independent chains: line width, colour, then fill, cap, brush and highlight toggles. Each
    /// chain updates icons and a ReportBase default. Afterwards the defaults are published to the
    /// selection, and if that reports a change, the top selected shape is marked modified and the
    /// form repaints.
    /// </summary>
    private void OnColorButtonClick(object sender, MouseEventArgs e)
    {
        bool isLeft = e.Button == MouseButtons.Left;
        if (isLeft)
        {
            ReportBase selected = FindTopSelected(this);
            // A selected Text shape is set active before the defaults change.
            bool isText = selected != null && selected.Describe() == ShapeKind.Text;
            if (isText)
            {
                selected.SetActive(true);
            }

            Color activeColor = ThemeColors.HighlightBlue;
            // The sender must be a PictureBox; the same object is cast again below for the other
            // chains.
            PictureBox sizeBox = (PictureBox)sender;
            string sizeName = sizeBox.Name;
            // Each width branch greys all three size buttons, draws the clicked one blue, and sets
            // the default width to 1, 2 or 3.
            if (sizeName == StringTable.Get(1503819229))
            {
                ResetPictureBorders();
                sizeBox.Image = IconFactory.CreateSizedDotIcon(activeColor, 1);
                ReportBase.SetDefaultLineWidth(1);
            }
            else if (sizeName == StringTable.Get(1503819308))
            {
                ResetPictureBorders();
                sizeBox.Image = IconFactory.CreateSizedDotIcon(activeColor, 2);
                ReportBase.SetDefaultLineWidth(2);
            }
            else if (sizeName == StringTable.Get(1503819323))
            {
                ResetPictureBorders();
                sizeBox.Image = IconFactory.CreateSizedDotIcon(activeColor, 3);
                ReportBase.SetDefaultLineWidth(3);
            }

            PictureBox pic = (PictureBox)sender;

            string colorName = pic.Name;
            if (colorName == StringTable.Get(1503819293))
            {
                // Each colour branch greys every swatch first, then draws the clicked swatch
                // active and makes its colour the new default.
                ResetToolIcons();
                pic.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.AccentRed, true);
                ReportBase.SetDefaultColor(ThemeColors.AccentRed);
            }
            else if (colorName == StringTable.Get(1503819374))
            {
                ResetToolIcons();
                pic.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.AccentOrange, true);
                ReportBase.SetDefaultColor(ThemeColors.AccentOrange);
            }
            else if (colorName == StringTable.Get(1503819391))
            {
                ResetToolIcons();
                pic.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.AccentBlue, true);
                ReportBase.SetDefaultColor(ThemeColors.AccentBlue);
            }
            else if (colorName == StringTable.Get(1503819328))
            {
                ResetToolIcons();
                pic.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.AccentGreen, true);
                ReportBase.SetDefaultColor(ThemeColors.AccentGreen);
            }
            else if (colorName == StringTable.Get(1503819345))
            {
                ResetToolIcons();
                pic.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.AccentPurple, true);
                ReportBase.SetDefaultColor(ThemeColors.AccentPurple);
            }
            else if (colorName == StringTable.Get(1503819426))
            {
                ResetToolIcons();
                pic.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.DarkGray, true);
                ReportBase.SetDefaultColor(ThemeColors.DarkGray);
            }
            else if (colorName == StringTable.Get(1503819274))
            {
                ResetToolIcons();
                pic.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.TransparentColor, true);
                ReportBase.SetDefaultColor(ThemeColors.TransparentColor);
            }
            else if (colorName == StringTable.Get(1503819443))
            {
                ResetToolIcons();
                pic.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.LightGray, true);
                ReportBase.SetDefaultColor(ThemeColors.LightGray);
            }

            // Grey 120,120,120 is the inactive colour for fill and brush icons, matching
            // ResetToolIcons.
            Color color = Color.FromArgb(120, 120, 120);
            string optionName = pic.Name;
            if (optionName == StringTable.Get(1503819062)
                || optionName == StringTable.Get(1503819033)
                || optionName == StringTable.Get(1503819114))
            {
                // The three fill icons are drawn with !fillShapes before the flip, so they already
                // show the new state. For example, with fillShapes false, the icons draw filled,
                // then fillShapes and the ReportBase default both become true.
                rectangleFillButton.Image = IconFactory.CreateRectangleIcon(color, true, !fillShapes);
                ellipseFillButton.Image = IconFactory.CreateEllipseIcon(color, true, !fillShapes);
                arrowFillButton.Image = IconFactory.CreateDashedArrowIcon(color, true, !fillShapes);
                fillShapes = !fillShapes;
                ReportBase.SetFilled(fillShapes);
            }
            else if (optionName == StringTable.Get(1503819081))
            {
                // For each cap choice, all three cap buttons are redrawn inactive, the clicked box
                // is drawn active, and the matching EndCapMode becomes the default.
                capOutlineButton.Image = IconFactory.CreateCornerOutlineIcon(false);
                capPartialButton.Image = IconFactory.CreateCornerPartialIcon(false);
                capLeftButton.Image = IconFactory.CreateCornerLeftIcon(false);
                pic.Image = IconFactory.CreateCornerOutlineIcon(true);
                ReportBase.SetDefaultEndCap(ReportBase.EndCapMode.Double);
            }
            else if (optionName == StringTable.Get(1503819097))
            {
                capOutlineButton.Image = IconFactory.CreateCornerOutlineIcon(false);
                capPartialButton.Image = IconFactory.CreateCornerPartialIcon(false);
                capLeftButton.Image = IconFactory.CreateCornerLeftIcon(false);
                pic.Image = IconFactory.CreateCornerPartialIcon(true);
                ReportBase.SetDefaultEndCap(ReportBase.EndCapMode.Filled);
            }
            else if (optionName == StringTable.Get(1503819128))
            {
                capOutlineButton.Image = IconFactory.CreateCornerOutlineIcon(false);
                capPartialButton.Image = IconFactory.CreateCornerPartialIcon(false);
                capLeftButton.Image = IconFactory.CreateCornerLeftIcon(false);
                pic.Image = IconFactory.CreateCornerLeftIcon(true);
                ReportBase.SetDefaultEndCap(ReportBase.EndCapMode.Single);
            }
            else if (optionName == StringTable.Get(1503819145))
            {
                // Each brush choice redraws the four brush buttons grey, highlights the clicked
                // one and sets the default brush kind. The first three also flag and activate the
                // selected shape.
                ResetBrushButtons(color);
                pic.Image = IconFactory.CreateSquareCrossIcon(ThemeColors.HighlightBlue);
                ReportBase.SetDefaultBrushKind(ReportBase.BrushKind.Solid);
                ActivateBrushOnSelection(selected);
            }
            else if (optionName == StringTable.Get(1503819162))
            {
                ResetBrushButtons(color);
                pic.Image = IconFactory.CreateHalfShadedSquareIcon(ThemeColors.HighlightBlue);
                ReportBase.SetDefaultBrushKind(ReportBase.BrushKind.HalfShade);
                ActivateBrushOnSelection(selected);
            }
            else if (optionName == StringTable.Get(1503819245))
            {
                ResetBrushButtons(color);
                pic.Image = IconFactory.CreateRectangleWithCircleIcon(ThemeColors.HighlightBlue);
                ReportBase.SetDefaultBrushKind(ReportBase.BrushKind.Circle);
                ActivateBrushOnSelection(selected);
            }
            else if (optionName == StringTable.Get(1503819251))
            {
                // The soft brush sets the default kind but does not call ActivateBrushOnSelection,
                // so a selected shape's flags are left as they were.
                ResetBrushButtons(color);
                pic.Image = IconFactory.CreateSoftSquareIcon(ThemeColors.HighlightBlue);
                ReportBase.SetDefaultBrushKind(ReportBase.BrushKind.Soft);
            }
            else if (optionName == StringTable.Get(1503819179))
            {
                // The icon is drawn with the flipped value before highlightMode flips, so it shows
                // the new state.
                pic.Image = IconFactory.CreateHighlightedPolygonIcon(!highlightMode);
                highlightMode = !highlightMode;
                ReportBase.SetHighlight(highlightMode);
            }

            // PublishTo's result decides whether anything changed; without it, the form neither
            // marks a shape modified nor repaints.
            bool applied = GetShapes().PublishTo(this);
            if (applied)
            {
                ReportBase top = FindTopSelected(this);
                bool hasTop = top != null;
                if (hasTop)
                {
                    top.SetModified(true);
                }
                Refresh();
            }
        }
    }

    /// <summary>
    /// Redraws the four brush-style buttons in the given inactive colour.
    /// </summary>
    private void ResetBrushButtons(Color color)
    {
        brushSolidButton.Image = IconFactory.CreateSquareCrossIcon(color);
        brushHalfButton.Image = IconFactory.CreateHalfShadedSquareIcon(color);
        brushCircleButton.Image = IconFactory.CreateRectangleWithCircleIcon(color);
        brushSoftButton.Image = IconFactory.CreateSoftSquareIcon(color);
    }

    /// <summary>
    /// Does nothing when nothing is selected. Otherwise it sets the flagged, padding and active
    /// states on the selected shape.
    /// </summary>
    private static void ActivateBrushOnSelection(ReportBase selected)
    {
        if (selected != null)
        {
            selected.SetFlagged(true);
            selected.SetPaddingEnabled(true);
            selected.SetActive(true);
        }
    }

    /// <summary>
    /// Only the direct children of toolOptionsPanel are visited, and only the three size buttons
    /// are redrawn, as light grey dots of widths 1 to 3.
    /// </summary>
    private void ResetPictureBorders()
    {
        foreach (Control control in toolOptionsPanel.Controls)
        {
            bool isPicture = control is PictureBox;
            if (isPicture)
            {
                PictureBox box = (PictureBox)control;
                string name = control.Name;
                if (name == StringTable.Get(1503819229))
                {
                    box.Image = IconFactory.CreateSizedDotIcon(Color.FromArgb(204, 204, 204), 1);
                }
                else if (name == StringTable.Get(1503819308))
                {
                    box.Image = IconFactory.CreateSizedDotIcon(Color.FromArgb(204, 204, 204), 2);
                }
                else if (name == StringTable.Get(1503819323))
                {
                    box.Image = IconFactory.CreateSizedDotIcon(Color.FromArgb(204, 204, 204), 3);
                }
            }
        }
    }

    /// <summary>
    /// Redraws every colour swatch in toolOptionsPanel's direct children in its inactive form.
    /// </summary>
    private void ResetToolIcons()
    {
        Color inactive = Color.FromArgb(120, 120, 120);
        foreach (Control control in toolOptionsPanel.Controls)
        {
            bool isPicture = control is PictureBox;
            if (isPicture)
            {
                PictureBox box = (PictureBox)control;
                string name = control.Name;
                if (name == StringTable.Get(1503819293))
                {
                    box.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.AccentRed, false);
                }
                else if (name == StringTable.Get(1503819374))
                {
                    box.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.AccentOrange, false);
                }
                else if (name == StringTable.Get(1503819391))
                {
                    box.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.AccentBlue, false);
                }
                else if (name == StringTable.Get(1503819274))
                {
                    // Color's == also compares named-colour identity, so this matches only when
                    // TransparentColor is the named Transparent colour. In that case the swatch is
                    // drawn as a grey shaded circle instead of a cross in that colour.
                    bool isTransparent = ThemeColors.TransparentColor == Color.Transparent;
                    if (isTransparent)
                    {
                        box.Image = IconFactory.CreateShadedCircleIcon(inactive, false);
                    }
                    else
                    {
                        box.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.TransparentColor, false);
                    }
                }
                else if (name == StringTable.Get(1503819328))
                {
                    box.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.AccentGreen, false);
                }
                else if (name == StringTable.Get(1503819345))
                {
                    box.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.AccentPurple, false);
                }
                else if (name == StringTable.Get(1503819426))
                {
                    box.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.DarkGray, false);
                }
                else if (name == StringTable.Get(1503819443))
                {
                    box.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.LightGray, false);
                }
            }
        }
    }

    /// <summary>
    /// Alt+S shows one message. Separately, any key press while QuickMode is enabled shows another,
    /// so one key can produce both.
    /// </summary>
    private void OnKeyDownShowHelp(object sender, KeyEventArgs e)
    {
        bool altS = e.Alt && e.KeyCode == Keys.S;
        if (altS)
        {
            MessageBox.Show(StringTable.Get(1503819753));
        }

        bool quick = IsEnabled(ActionKind.QuickMode);
        if (quick)
        {
            MessageBox.Show(StringTable.Get(1503819766));
        }
    }
}
