/*
 * Handles mouse input on the annotation overlay and draws the colour-picking magnifiers. Mouse
 * moves take the mouse capture, refresh the auto-detected window rectangle, repaint monitors and
 * set cursors, while the active entry in tools receives move and up events. On mouse-up, the
 * selected shape's style is copied into the ReportBase defaults and shown on the toolbar buttons.
 * Pixel colours come either from CaptureScreenshot, which draws the shapes over a clone of the
 * edited bitmap, or from the edited bitmap itself in DrawLoupe. DrawLoupe stores the formatted
 * colour in colorText, which DrawInfoPanel later prints, so the panel shows the value from the
 * last loupe drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DSkin.Forms;


public sealed partial class AnnotationForm : Form
{

    /// <summary>
    /// Returns a rectangle around the crosshair through the cursor. Both lines run edge to edge, so
    /// the bounds span the form's full width and height. Growing them by one pixel and rounding up
    /// with Ceiling makes pixels drawn along the outer edges fall inside the area.
    /// </summary>
    public  Rectangle GetOutlineBounds()
    {
        using (GraphicsPath path = CreateCrosshairPath())
        {
            RectangleF bounds = path.GetBounds();
            bounds.Inflate(1, 1);
            return Rectangle.Ceiling(bounds);
        }
    }
    /// <summary>
    /// Builds, in one figure, a horizontal line at the cursor's Y across the full width and a
    /// vertical line at its X across the full height. The caller owns the path and must dispose it,
    /// as GetOutlineBounds does with using.
    /// </summary>
    private GraphicsPath CreateCrosshairPath()
    {
        GraphicsPath path = new GraphicsPath();
        path.AddLine(new Point(0, GetCursorPosition().Y), new Point(Width, GetCursorPosition().Y));
        path.AddLine(new Point(GetCursorPosition().X, 0), new Point(GetCursorPosition().X, Height));
        return path;
    }


    /// <summary>
    /// On each move the handler takes the mouse capture and updates the auto-detected target. It
    /// then either shows the colour-pick popup and stops, or repaints and sets the cursor from the
    /// current tool and the handles under the pointer.
    /// </summary>
    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        // Capture is taken back whenever another window holds it, so moves keep arriving at this
        // form even when the pointer leaves its client area.
        if (GetCaptureWindow() != Handle)
        {
            CaptureMouse(Handle);
        }
        if (autoDetectWindows && !IsEditMode())
        {
            RefreshTargetBounds();
        }
        // In colour-pick mode nothing below runs: no tool receives the move and no handle cursor
        // is set.
        if (this.IsColorPickActive())
        {
            this.ShowPopupAtCursor();
            this.Cursor = CursorSet.CursorTwo;
            return;
        }
        // Fetched before the button check, but used only at the end, for hover cursors over the
        // capture region's handles.
        ReportBase darg = FindFirstPending();
        // MouseButtons.None covers plain hovering, so tools see both hover moves and left-drag
        // moves. Right or middle drags skip everything below.
        if (e.Button == MouseButtons.Left || e.Button == System.Windows.Forms.MouseButtons.None)
        {
            if (autoDetectWindows)
            {
                if (!IsCrosshairVisible() && this.redrawAllScreens)
                {
                    // Picks the first monitor whose bounds contain the cursor.
                    Screen screen = System.Linq.Enumerable.FirstOrDefault(Screen.AllScreens, m => m.Bounds.Contains(GetCursorPosition()));
                    // On the first move, when lastScreenBounds is still default, or when the
                    // cursor has entered a different monitor, every monitor is invalidated so the
                    // previous one is repainted as well. Otherwise only the current monitor is
                    // repainted.
                    if (lastScreenBounds == default(Rectangle) || lastScreenBounds != screen.Bounds)
                    {
                        Rectangle rectangle;
                        int num;
                        lastScreenBounds = screen.Bounds;
                        num = 0;
                        while (num < Screen.AllScreens.Length)
                        {
                            rectangle = Screen.AllScreens[num].Bounds;
                            Invalidate(rectangle);
                            num++;
                        }
                    }
                    else
                    {
                        Invalidate(screen.Bounds);//only write in this screen
                    }
                }
            }
            // While OverlayState is visible, the move goes to no tool and only the cursor changes.
            if (OverlayState.GetVisible())
            {
                this.Cursor = CursorSet.CursorTwo;
            }
            else
            {
                // The current tool is picked by casting currentTool to an index into tools.
                this.tools[(int)this.currentTool].OnMouseMove(this, e);
                if (this.IsCrosshairVisible())
                {
                    // The using body is empty, so all of the RegionScope's effect comes from its
                    // constructor and Dispose, with GetOutlineBounds supplying the rectangle.
                    using (RegionScope _ = new RegionScope(this, new Func<Rectangle>(this.GetOutlineBounds)))
                    {
                    }
                }
                int count = this.GetShapes().CountShapes();
                for (int i = 0; i < count; i++)
                {
                    // The cursor switches to CursorFour only when it is currently CursorTwo, the
                    // pointer is over a handle of some shape (index above zero), and the left
                    // button is not held. The check runs for every shape, so a match on any one of
                    // them is enough.
                    if (this.GetShapes()[i].GetHandleIndexAt(e.Location) > 0 && (this.Cursor == CursorSet.CursorTwo && e.Button != MouseButtons.Left))
                    {
                        this.Cursor = CursorSet.CursorFour;
                    }
                }
                Point key = new Point(e.X, e.Y);
                // Handle cursors from the capture region apply only while hovering with no button
                // pressed, and they override whatever the shape loop above set.
                if (darg != null && e.Button == MouseButtons.None)
                {
                    int arg2 = darg.HitTestHandle(key);
                    if (arg2 > 0)
                    {
                        this.Cursor = darg.GetHandleCursor(arg2);
                    }
                }
            }
        }
    }



    /// <summary>
    /// Handles left-clicks only. A click on the top selected shape goes to tools[0] when the shape
    /// is rectangle-kind and the click is inside OverlayState.Bounds. It goes to tools[7] when the
    /// shape is sizable and the overlay theme is Text. A click anywhere else, outside edit mode,
    /// saves the image instead.
    /// </summary>
    private void HandleLeftClick(object _, MouseEventArgs ecm)
    {
        if (System.Windows.Forms.MouseButtons.Left == ecm.Button)
        {
            ReportBase element = FindTopSelected(this);
            if (element != null && element.GetBounds().Contains(ecm.Location))
            {
                if (element.Describe() == ShapeKind.Rectangle)
                {
                    if (OverlayState.Bounds.Contains(ecm.Location))
                    {
                        tools[0].OnMouseDown(this, ecm);
                    }
                }
                else if (DrawingExtensions.IsSizable(element.GetBounds()))
                {
                    if (OverlayState.GetTheme() == ShapeKind.Text)
                    {
                        tools[7].OnMouseDown(this, ecm);
                    }
                }
            }
            else if (!IsEditMode())
            {
                // Reached when nothing is selected or when the click falls outside the selected
                // shape's bounds.
                this.SaveImageToDirectory();
            }
        }
    }


    /// <summary>
    /// Reads the colour of the composited image at the cursor and applies it to every selected
    /// shape, walking from the highest index down. The same colour becomes
    /// ThemeColors.TransparentColor, the custom colour button's icon and the ReportBase default.
    /// Outside the bitmap the colour read is Color.Empty, and that value is applied unchanged.
    /// </summary>
    private void ApplyColorToSelected()
    {
        Color c = GetRenderedPixelColor();
        int count = this.GetShapes().CountShapes();
        for (int i = count - 1; i >= 0; i--)
        {
            ReportBase element = GetShapes()[i];
            if (element.IsSelected())
            {
                element.SetColor(c);
                // Marked modified so each recoloured shape is redrawn and counted as changed.
                element.SetModified(true);
            }
        }
        Refresh();
        ResetToolIcons();
        ThemeColors.TransparentColor = c;
        this.customColorButton.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.TransparentColor, true);

        #region 自动更新默认色


        // Makes the picked colour the default for shapes drawn from now on.
        ReportBase.SetDefaultColor(ThemeColors.TransparentColor);


        #endregion
    }




    /// <summary>
    /// Runs on every mouse button release, and the order of its steps matters. Finishing a colour
    /// pick returns early. After that, an open text editor is committed to the selected shape, and
    /// the current tool completes a left-button drag. Last, the selected shape's style is copied
    /// into the ReportBase defaults and shown on the toolbar.
    /// </summary>
    private void HandleMouseUp(object _, MouseEventArgs ecm)
    {
        try
        {
            // In edit mode the shape kind is reset to Text on every release, before anything else
            // happens.
            if (IsEditMode())
            {
                this.SetShapeKind(ShapeKind.Text);
            }
            ReportBase element = this.FindTopSelected(this);
            // The return leaves the method, so it also skips the reset of autoDetectWindows after
            // the catch. In colour-pick mode, a release of any button other than left changes
            // nothing.
            if (IsColorPickActive() && element != null)
            {
                if (ecm.Button == MouseButtons.Left)
                {
                    ApplyColorToSelected();
                }
                return;
            }
            Point activeFormMouseLocation = ecm.Location;
            ReportBase icCurrentElementBeforeColorPicking = FindFirstPending();
            if (icCurrentElementBeforeColorPicking != null)
            {
                icCurrentElementBeforeColorPicking.GetHandleIndexAt(activeFormMouseLocation);
            }
            ReportBase icCurrentElement1 = this.FindTopSelected(this);
            // Commits the inline editor: its text and font move onto the top selected shape, the
            // overlay is hidden, the form repaints, and the editor is removed from Controls.
            // Nothing happens when no shape is selected.
            if (icCurrentElement1 != null && OverlayState.GetVisible())
            {
                OverlayState.SetVisible(false);
                icCurrentElement1.Label = textEditor.Text;
                icCurrentElement1.Font = textEditor.Font;
                base.Refresh();
                base.Controls.Remove(this.textEditor);
            }
            if (System.Windows.Forms.MouseButtons.Left == ecm.Button)//鼠标左键按下
            {
                // Only the left button reaches the current tool's OnMouseUp. The selection is
                // looked up again after that call instead of reusing element.
                this.tools[(int)this.currentTool].OnMouseUp(this, ecm);
                ReportBase icCurrentElement5 = this.FindTopSelected(this);
                if (icCurrentElement5 != null)
                {
                    // For a Number shape, its GetHandleCount value is stored as nextNumber and
                    // shown in numberBox.
                    if (icCurrentElement5.Describe() == ShapeKind.Number)
                    {
                        nextNumber = icCurrentElement5.GetHandleCount();
                        numberBox.SetValue(icCurrentElement5.GetHandleCount());
                    }
                    this.UpdateToolImages(icCurrentElement5);
                }
            }
            ReportBase icSelectedElement = this.FindTopSelected(this);
            if (icSelectedElement != null)
            {
                // Entries must stay in the order of the button chain below.
                Color[] array = new Color[]
                {
                    ThemeColors.AccentRed,
                    ThemeColors.AccentOrange,
                    ThemeColors.AccentBlue,
                    ThemeColors.AccentGreen,
                    ThemeColors.AccentPurple,
                    ThemeColors.DarkGray,
                    ThemeColors.LightGray
                };
                // The selected shape's colour, line width, dash, fill, opacity, end cap, shadow,
                // outline and rounding become the ReportBase defaults.
                ReportBase.SetDefaultColor(icSelectedElement.GetColor());
                ReportBase.SetDefaultLineWidth(icSelectedElement.GetLineWidth());
                ReportBase.SetDefaultDashed(icSelectedElement.IsDashed());
                ReportBase.SetFilled(icSelectedElement.IsFlagged());
                ReportBase.SetDefaultOpacity(icSelectedElement.GetOpacity());
                ReportBase.SetDefaultEndCap(icSelectedElement.GetEndCap());
                ReportBase.SetDefaultShadow(icSelectedElement.IsShadowVisible());
                ReportBase.SetDefaultOutlined(icSelectedElement.IsOutlined());
                ReportBase.SetDefaultRounded(icSelectedElement.IsRounded());
                defaultTextBox.Text = ReportBase.GetDefaultText();
                this.intervalLabel.Text = (ReportBase.GetDefaultInterval() + "ms");
                // All three cap icons are first drawn unhighlighted, then at most one is redrawn
                // highlighted. Filled lights capPartialButton, Double lights capOutlineButton and
                // Single lights capLeftButton. Any other mode leaves all three plain.
                capOutlineButton.Image = IconFactory.CreateCornerOutlineIcon(false);
                capPartialButton.Image = IconFactory.CreateCornerPartialIcon(false);
                capLeftButton.Image = IconFactory.CreateCornerLeftIcon(false);
                if (ReportBase.GetDefaultEndCap() == ReportBase.EndCapMode.Filled)
                {
                    capPartialButton.Image = IconFactory.CreateCornerPartialIcon(true);
                }
                else
                {
                    if (ReportBase.GetDefaultEndCap() == ReportBase.EndCapMode.Double)
                    {
                        capOutlineButton.Image = IconFactory.CreateCornerOutlineIcon(true);
                    }
                    else
                    {
                        if (ReportBase.GetDefaultEndCap() == ReportBase.EndCapMode.Single)
                        {
                            capLeftButton.Image = IconFactory.CreateCornerLeftIcon(true);
                        }
                    }
                }
                this.ApplyModeVisibility(icSelectedElement);
                // Line widths 1, 2 and 3 map to sizeButton1, sizeButton2 and sizeButton3; any
                // other width highlights none of them.
                int sizeLevel = icSelectedElement.GetLineWidth();
                if (sizeLevel != 1)
                {
                    if (sizeLevel != 2)
                    {
                        if (sizeLevel == 3)
                        {
                            this.ShowColorIcon(this.sizeButton3);
                        }
                    }
                    else
                    {
                        this.ShowColorIcon(this.sizeButton2);
                    }
                }
                else
                {
                    this.ShowColorIcon(this.sizeButton1);
                }
                // The colour is compared against the palette in order; array[4], the purple
                // accent, maps to extraColorButton. A colour matching no palette entry highlights
                // customColorButton only if it equals ThemeColors.TransparentColor; otherwise no
                // colour button is highlighted. Color equality also compares how the colour was
                // made, so a named colour and the same ARGB value built from numbers do not match.
                Color color = icSelectedElement.GetColor();
                if (color == array[0])
                {
                    this.ShowActiveIcon(this.redColorButton);
                }
                else
                {
                    if (color == array[1])
                    {
                        this.ShowActiveIcon(this.orangeColorButton);
                    }
                    else
                    {
                        if (color == array[2])
                        {
                            this.ShowActiveIcon(this.blueColorButton);
                        }
                        else
                        {
                            if (color == array[3])
                            {
                                this.ShowActiveIcon(this.greenColorButton);
                            }
                            else
                            {
                                if (color == array[4])
                                {
                                    this.ShowActiveIcon(this.extraColorButton);
                                }
                                else
                                {
                                    if (color == array[5])
                                    {
                                        this.ShowActiveIcon(this.darkGrayColorButton);
                                    }
                                    else
                                    {
                                        if (color == array[6])
                                        {
                                            this.ShowActiveIcon(this.lightGrayColorButton);
                                        }
                                        else
                                        {
                                            if (color == ThemeColors.TransparentColor)
                                            {
                                                this.ShowActiveIcon(this.customColorButton);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The toolbar width is recalculated only outside edit mode.
            if (!IsEditMode())
            {
                UpdateToolbarWidth();
            }
        }
        catch
        {
        }
        // The empty catch discards any exception thrown above, and this line still runs
        // afterwards. So, unless the handler returned early, window auto-detection stops after the
        // first release.
        this.autoDetectWindows = false;
    }
    /// <summary>
    /// Grows the rectangle by one pixel on every side before invalidating it; (10, 10, 50, 20)
    /// becomes (9, 9, 52, 22).
    /// </summary>
    public void InvalidateRegion(Rectangle r)
    {
        r.Inflate(1, 1);
        Invalidate(r);
    }
    /// <summary>
    /// Scans the given form's shapes from the highest index down and returns the first selected
    /// one. Returns null when none is selected or the list is empty.
    /// </summary>
    public ReportBase FindTopSelected(AnnotationForm f)
    {
        int num = f.GetShapes().CountShapes();
        for (int i = num - 1; i >= 0; i--)
        {
            if (f.GetShapes()[i].IsSelected())
            {
                return f.GetShapes()[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Returns the highest-index capture region whether or not it is selected, or null when there
    /// is none.
    /// </summary>
    public ReportBase FindFirstPending()
    {
        int num = GetShapes().CountShapes();
        for (int i = num - 1; i >= 0; i--)
        {
            if (GetShapes()[i] is EditableSelectionRegion)
            {
                return GetShapes()[i];
            }
        }
        return null;
    }
    private void OnEmptyMouseDown(object _, MouseEventArgs kcm)
    {
    }
    /// <summary>
    /// Returns the first hit area whose rectangle contains the point. Returns null when GetHitAreas
    /// returns null or nothing matches. Where areas overlap, their order in the list decides which
    /// one wins.
    /// </summary>
    public HitArea FindItemAt(Point arg)
    {
        return GetHitAreas() != null ? System.Linq.Enumerable.FirstOrDefault<HitArea>(GetHitAreas(), new Func<HitArea, bool>(m => m.GetRectangle().Contains(arg))) : null;
    }
    /// <summary>
    /// Moves the overlay onto the hit area under the cursor, DPI-adjusted and clipped to the
    /// virtual screen. If there is no hit area, or it is empty, the previous overlay bounds stay.
    /// The client area is set to the virtual screen in every case.
    /// </summary>
    public void RefreshTargetBounds()
    {
        HitArea command = this.FindItemAt(this.GetCursorPosition());
        if (command != null && !command.GetRectangle().IsEmpty)
        {
            Rectangle rectangle = WindowNative.AdjustForDpi(command.GetRectangle());
            // Intersect yields Rectangle.Empty when the area lies entirely off the virtual screen.
            SetOverlayBounds(Rectangle.Intersect(this.GetVirtualScreenBounds(), rectangle));
            OverlayState.Bounds = GetOverlayBounds();
        }
        OverlayState.SetClientArea(GetVirtualScreenBounds());
    }
    /// <summary>
    /// SystemInformation.VirtualScreen covers all monitors, so X and Y can be negative when a
    /// monitor sits left of or above the primary one.
    /// </summary>
    public Rectangle GetVirtualScreenBounds()
    {
        return WindowNative.AdjustForDpi(SystemInformation.VirtualScreen);
    }
    public Rectangle GetOverlayBounds()
    {
        return this.overlayBounds;
    }
    public void SetOverlayBounds(Rectangle arg)
    {
        this.overlayBounds = arg;
    }

    /// <summary>
    /// Each call returns a new brush, which the caller must dispose. The colour is a near-black
    /// grey with alpha 80 of 255, so it dims whatever lies beneath.
    /// </summary>
    protected Brush CreateOverlayBrush()
    {
        return new SolidBrush(Color.FromArgb(80, 20, 20, 20));
    }
    /// <summary>
    /// Control.MousePosition is in screen coordinates. The result of AdjustForDpi is the point that
    /// the hit tests, magnifiers and pixel reads here work from.
    /// </summary>
    public Point GetCursorPosition()
    {
        return WindowNative.AdjustForDpi(Control.MousePosition);
    }

    /// <summary>
    /// The cursor is checked against the edited bitmap's size, but the pixel is read from a fresh
    /// composite, so drawn shapes count. ReadPixelAndDispose disposes that temporary composite.
    /// Outside the bitmap the result is Color.Empty.
    /// </summary>
    public Color GetPixelColorAtCursor()
    {
        Point point = GetCursorPosition();
        return DrawingExtensions.IsInRange(point.X, 0, GetEditedBitmap().Width - 1) && DrawingExtensions.IsInRange(point.Y, 0, GetEditedBitmap().Height - 1) ? ReadPixelAndDispose(CaptureScreenshot(), point.X, point.Y) : Color.Empty;
    }

    /// <summary>
    /// Disposes the bitmap it is given, so callers must pass one they no longer need.
    /// </summary>
    private static Color ReadPixelAndDispose(Bitmap bitmap, int x, int y)
    {
        using (bitmap)
        {
            return bitmap.GetPixel(x, y);
        }
    }

    public void SetPickingEnabled(bool arg)
    {
        pickingEnabled = arg;
    }

    public bool IsPickingEnabled()
    {
        return pickingEnabled;
    }
    /// <summary>
    /// Prefixes "#" and lower-cases whatever FormatColor returns for the Hex format.
    /// </summary>
    private string ColorToHexLabel(Color arg)
    {
        return "#" + FormatColor(arg, AnnotationForm.CopyFormat.Hex).ToLower();
    }
    /// <summary>
    /// Crops a window around center from image and enlarges it zoom times with nearest-neighbour
    /// sampling. It then marks the centre pixel with translucent bands and a box. Both crop sizes
    /// are made odd with |1 so a single pixel sits at the centre, then clamped to 1..101; zoom is
    /// clamped to 1..1000.
    /// </summary>
    private Bitmap BuildMagnifier(Image image, Point center, int cropWidth, int cropHeight, int zoom)
    {
        cropWidth = DrawingExtensions.Clamp(cropWidth | 1, 1, 101);
        cropHeight = DrawingExtensions.Clamp(cropHeight | 1, 1, 101);
        zoom = DrawingExtensions.Clamp(zoom, 1, 1000);
        // If the enlarged result would be wider or taller than the virtual screen, a fixed 15 by
        // 15 crop at 10x is used instead.
        if (cropWidth * zoom > GetVirtualScreenBounds().Width || cropHeight * zoom > GetVirtualScreenBounds().Height)
        {
            cropWidth = (cropHeight = 15);
            zoom = 10;
        }
        int width = cropWidth * zoom;
        int height = cropHeight * zoom;
        // The bitmap is one pixel smaller than the drawn area in each direction. The caller owns
        // the result and must dispose it.
        Bitmap bitmap = new Bitmap(width - 1, height - 1);
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            // NearestNeighbor with a Half pixel offset keeps each source pixel as a sharp
            // zoom-sized square.
            graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            graphics.PixelOffsetMode = PixelOffsetMode.Half;
            // The source rectangle subtracts the virtual screen origin, which maps the
            // screen-coordinate center onto image pixels. Example from DrawInfoPanel at 100% DPI:
            // the crop is 18|1 = 19 by 12|1 = 13 at zoom 8, which gives a 152 by 104 area.
            graphics.DrawImage(image, new Rectangle(0, 0, width, height), new Rectangle(center.X - cropWidth / 2 - GetVirtualScreenBounds().X, center.Y - cropHeight / 2 - GetVirtualScreenBounds().Y, cropWidth, cropHeight), GraphicsUnit.Pixel);
            graphics.PixelOffsetMode = PixelOffsetMode.None;
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(100, Color.DodgerBlue)))
            {
                if (GetActiveKind() == ShapeKind.Ellipse)
                {
                    brush.Color = Color.FromArgb(100, Color.DodgerBlue);
                }
                // The four bands leave the centre cell clear. With width 152 and zoom 8, the
                // centre cell spans x 72 to 80: the left band covers 0 to 72 and the right band
                // starts at 80. The same split applies vertically.
                graphics.FillRectangle(brush, new Rectangle(0, (height - zoom) / 2, (width - zoom) / 2, zoom));
                graphics.FillRectangle(brush, new Rectangle((width + zoom) / 2, (height - zoom) / 2, (width - zoom) / 2, zoom));
                graphics.FillRectangle(brush, new Rectangle((width - zoom) / 2, 0, zoom, (height - zoom) / 2));
                graphics.FillRectangle(brush, new Rectangle((width - zoom) / 2, (height + zoom) / 2, zoom, (height - zoom) / 2));
            }
            // A black outline surrounds the centre cell. A white inner outline is added only when
            // zoom is 6 or more.
            graphics.DrawRectangle(Pens.Black, (width - zoom) / 2 - 1, (height - zoom) / 2 - 1, zoom, zoom);
            if (zoom >= 6)
            {
                graphics.DrawRectangle(Pens.White, (width - zoom) / 2, (height - zoom) / 2, zoom - 2, zoom - 2);
            }
        }
        return bitmap;
    }

    /// <summary>
    /// Works like GetPixelColorAtCursor, but range-checks against the composite it reads from and
    /// disposes that composite itself.
    /// </summary>
    public Color GetRenderedPixelColor()
    {
        using (Bitmap bitmap = CaptureScreenshot())
        {
            Point point = GetCursorPosition();
            return DrawingExtensions.IsInRange(point.X, 0, bitmap.Width - 1) && DrawingExtensions.IsInRange(point.Y, 0, bitmap.Height - 1) ? bitmap.GetPixel(point.X, point.Y) : Color.Empty;
        }
    }

    /// <summary>
    /// Stores in popupBounds a 200 by 200 (DPI-scaled) rectangle placed 20 pixels right of and
    /// below the cursor. The RegionScope then uses GetPopupBounds, which widens that rectangle by
    /// 400 on each side.
    /// </summary>
    public void ShowPopupAtCursor()
    {
        Point point = GetCursorPosition();
        Point point2 = new Point(point.X + DpiHelper.ScaleByDpi(20), point.Y + DpiHelper.ScaleByDpi(20));
        int width = DpiHelper.ScaleByDpi(200);
        int height = DpiHelper.ScaleByDpi(200);
        this.popupBounds = new Rectangle(point2.X, point2.Y, width, height);
        using (RegionScope _ = new RegionScope(this, new Func<Rectangle>(this.GetPopupBounds)))
        {
        }
    }

    /// <summary>
    /// Returns a new bitmap that the caller must dispose: a clone of the edited bitmap with the
    /// base layer and all shapes drawn on it through DrawWithSelection(false). OverlayState's
    /// running flag is true only while the shapes draw. When GetShapes returns null, the plain
    /// clone is returned.
    /// </summary>
    public Bitmap CaptureScreenshot()
    {
        Bitmap bitmap = (Bitmap)GetEditedBitmap().Clone();
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            if (GetShapes() != null)
            {
                DrawBaseLayer(graphics);
                OverlayState.SetRunning(true);
                this.GetShapes().DrawWithSelection(graphics, false);
                OverlayState.SetRunning(false);
            }
        }
        return bitmap;
    }
    /// <summary>
    /// Draws a magnifier beside the cursor over a checkerboard. Below it go the colour text with a
    /// swatch, then a localized line. The colour text is colorText as last set by DrawLoupe.
    /// </summary>
    private void DrawInfoPanel(Graphics g)
    {
        Rectangle rectangle = DisplayArea.GetBounds();
        Point point = GetCursorPosition();
        Point point2 = new Point(point.X, point.Y);
        int num = DpiHelper.ScaleByDpi(15);
        int num2 = DpiHelper.ScaleByDpi(15);
        int num3 = 18;
        int num4 = DpiHelper.ScaleByDpi(8);
        Image image;
        Image image2;
        image = CaptureScreenshot();
        // The crop is sized 18 by 18/4*3 = 12, which BuildMagnifier turns into 19 by 13.
        image2 = this.BuildMagnifier(image, GetCursorPosition(), num3, num3 / 4 * 3, num4);
        int num5 = point2.X + num;
        int num6 = point2.Y + num2;
        // If the panel would pass the display's right edge, it flips to the left of the cursor.
        // Likewise, it flips above the cursor when the magnifier plus 68 pixels of text area would
        // pass the bottom.
        if (num5 + image2.Width > rectangle.Right)//限制图像坐标
        {
            num5 = point2.X - num - image2.Width;
        }
        if (num6 + image2.Height + DpiHelper.ScaleByDpi(68) > rectangle.Bottom)
        {
            num6 = point2.Y - num2 - image2.Height - DpiHelper.ScaleByDpi(68);
        }
        Pen pen = new Pen(Color.White);
        Pen pen2 = new Pen(Color.Black);
        Brush brush = new SolidBrush(Color.FromArgb(222, 222, 222));
        Brush brush2 = new SolidBrush(Color.White);
        Brush brush3 = new SolidBrush(Color.FromArgb(150, 0, 0, 0));
        Brush brush4 = new SolidBrush(GetPixelColorAtCursor());
        int width;
        int height;
        try
        {
            TextureBrush textureBrush = new TextureBrush(image2);
            try
            {
                int x = num5;
                int y = num6;
                width = image2.Width;
                height = image2.Height;
                // Translating the texture puts the magnifier's top-left pixel at (x, y) instead of
                // at the graphics origin.
                textureBrush.TranslateTransform((float)x, (float)y);
                int arg = DpiHelper.ScaleByDpi(13);
                // Builds a tile of four 13-pixel squares: white, with grey top-left and
                // bottom-right squares. Tiled under the magnifier, it makes transparent pixels
                // show as a checkerboard.
                using (Bitmap image4 = new Bitmap(arg * 2, arg * 2))
                {
                    using (Graphics graphics = Graphics.FromImage(image4))
                    {
                        graphics.FillRectangle(brush2, 0, 0, image4.Width, image4.Height);
                        graphics.FillRectangle(brush, 0, 0, arg, arg);
                        graphics.FillRectangle(brush, arg, arg, arg, arg);
                        using (TextureBrush brush5 = new TextureBrush(image4, new Rectangle(0, 0, arg * 2, arg * 2)))
                        {
                            g.FillRectangle(brush5, x, y, width, height);
                        }
                    }
                }
                g.FillRectangle(textureBrush, x, y, width, height);
                DrawingExtensions.DrawRectangleAt(g, pen, x, y, width, height - 1);
                // A dark translucent strip, two-thirds of the magnifier's height, sits below it as
                // background for the two text lines.
                g.FillRectangle(brush3, x - 1, y + (height - 1), width + 2, height / 3 * 2);
                DrawingExtensions.DrawRectangleAt(g, pen2, x - 1, y - 1, width + 2, height + height / 3 * 2);
                Font font = new Font("微软雅黑", 10.5f);
                int arg2 = DpiHelper.ScaleByDpi(10);
                StringFormat format = new StringFormat();
                format.LineAlignment = StringAlignment.Center;
                format.Alignment = StringAlignment.Center;
                Rectangle rectangle2 = new Rectangle(x, y + height + num4, image2.Width, font.Height);
                string text;
                text = colorText;
                g.DrawString(text, font, brush2, rectangle2, format);
                // The colour swatch is drawn inside the text row, 20 pixels in from its left edge.
                g.FillRectangle(brush4, rectangle2.X + DpiHelper.ScaleByDpi(20), rectangle2.Y + DpiHelper.ScaleByDpi(2), arg2, arg2);
                g.DrawRectangle(pen, rectangle2.X + DpiHelper.ScaleByDpi(20), rectangle2.Y + DpiHelper.ScaleByDpi(2), arg2, arg2);
                Rectangle rectangle3 = new Rectangle(x, y + (height + DpiHelper.ScaleByDpi(12)) + rectangle2.Height, image2.Width, font.Height);
                string drawtext;
                drawtext = ModeProcessor.GetText("cameraOption966");
                g.DrawString(drawtext, font, brush2, rectangle3, format);
                font.Dispose();
                format.Dispose();
            }
            finally
            {
                ((IDisposable)textureBrush).Dispose();
            }
        }
        finally
        {
            ((IDisposable)brush4).Dispose();
            ((IDisposable)brush3).Dispose();
            ((IDisposable)brush2).Dispose();
            ((IDisposable)brush).Dispose();
            ((IDisposable)pen2).Dispose();
            ((IDisposable)pen).Dispose();
            // This method owns both the magnifier and the screenshot, and the finally block
            // disposes them even if drawing throws.
            image2.Dispose();
            image.Dispose();
        }
    }
    /// <summary>
    /// Enlarges an image by zoom, copying 32-bit ARGB bytes nearest-neighbour. Throws for a null
    /// image or a zoom of zero or less. The output is ceil(width*zoom) by ceil(height*zoom). The
    /// input is cloned for locking and is not disposed, so the caller keeps ownership of it.
    /// </summary>
    public static Image ScaleImage(Image img, float zoom)
    {
        if (img == null)
        {
            throw new ArgumentNullException("img");
        }
        if (zoom <= 0f)
        {
            throw new ArgumentException();
        }
        Bitmap bitmap = new Bitmap((int)Math.Ceiling((double)(img.Width * zoom)), (int)Math.Ceiling((double)(img.Height * zoom)));
        Bitmap bitmap2 = (img.Clone() as Bitmap);
        BitmapData bitmapData = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
        BitmapData bitmapData2 = bitmap2.LockBits(new Rectangle(Point.Empty, img.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
        byte[] array = new byte[bitmapData.Height * bitmapData.Stride];
        byte[] array2 = new byte[bitmapData2.Height * bitmapData2.Stride];
        Marshal.Copy(bitmapData2.Scan0, array2, 0, array2.Length);
        for (int i = 0; i < bitmapData.Width; i++)
        {
            // Each destination column i reads source column (int)(i / zoom). With zoom 7,
            // destination pixel (15, 9) reads source column 2, row 1, which is byte offset 1 *
            // source stride + 8.
            int num = (int)((float)i / zoom) * 4;
            for (int j = 0; j < bitmapData.Height; j++)
            {
                int num2 = (int)((float)j / zoom) * bitmapData2.Stride + num;
                int num3 = j * bitmapData.Stride + (i << 2);
                // Both offsets are clamped into their arrays before the four channel bytes are
                // copied.
                if (num2 < 0)
                {
                    num2 = 0;
                }
                else
                {
                    if (num2 >= array2.Length)
                    {
                        num2 = array2.Length - 1;
                    }
                }
                if (num3 < 0)
                {
                    num3 = 0;
                }
                else
                {
                    if (num3 >= array.Length)
                    {
                        num3 = array.Length - 1;
                    }
                }
                array[num3] = array2[num2];
                array[num3 + 1] = array2[num2 + 1];
                array[num3 + 2] = array2[num2 + 2];
                array[num3 + 3] = array2[num2 + 3];
            }
        }
        // The source is unlocked first. The destination bytes are copied back in one block before
        // the destination is unlocked.
        bitmap2.UnlockBits(bitmapData2);
        Marshal.Copy(array, 0, bitmapData.Scan0, array.Length);
        bitmap.UnlockBits(bitmapData);
        bitmap2.Dispose();
        return bitmap;
    }

    /// <summary>
    /// Draws a loupe next to location: a 16 by 12 (DPI-scaled) crop of the edited bitmap, enlarged
    /// 7x, with crosshair lines. Below it come the colour under location as text and swatches, plus
    /// a version line. It also sets colorText, which DrawInfoPanel displays.
    /// </summary>
    public void DrawLoupe(Graphics g, Point location)
    {
        g.SmoothingMode = SmoothingMode.HighSpeed;
        Color color = Color.Transparent;
        // Both lower and upper edges are checked. Outside them the colour stays Transparent.
        if (GetEditedBitmap() != null && location.X >= 0 && location.Y >= 0 && location.X < GetEditedBitmap().Width && location.Y < GetEditedBitmap().Height)
        {
            // The colour comes from the edited bitmap alone, so shapes drawn over it do not affect
            // it, unlike GetRenderedPixelColor.
            color = GetEditedBitmap().GetPixel(location.X, location.Y);
        }
        int num = DpiHelper.ScaleByDpi(16);
        int num2 = DpiHelper.ScaleByDpi(12);
        using (Bitmap image = new Bitmap(num, num2))
        {
            using (Graphics graphics = Graphics.FromImage(image))
            {
                graphics.DrawImage(GetEditedBitmap(), new Rectangle(Point.Empty, image.Size), new Rectangle(location.X - num / 2, location.Y - num2 / 2, num, num2), GraphicsUnit.Pixel);
            }
            // At 100% DPI the crop is 16 by 12 and the scaled image is 112 by 84.
            Image image2 = ScaleImage(image, 7f);
            // The panel starts 20 pixels right of and below location. It is tall enough for the
            // image plus three text lines.
            Rectangle rectangle = new Rectangle(location.X + DpiHelper.ScaleByDpi(20), location.Y + DpiHelper.ScaleByDpi(20), image2.Width + DpiHelper.ScaleByDpi(6), image2.Height + DpiHelper.ScaleByDpi(6) + this.Font.Height * 3);
            // The panel flips to the other side of location when it would pass the form's right or
            // bottom edge.
            if (rectangle.Right > this.Width)
            {
                rectangle.X = location.X - rectangle.Width - DpiHelper.ScaleByDpi(10);
            }
            if (rectangle.Bottom > this.Height)
            {
                rectangle.Y = location.Y - rectangle.Height - DpiHelper.ScaleByDpi(10);
            }
            SolidBrush brush = new SolidBrush(Color.FromArgb(125, 0, 0, 0));
            g.FillRectangle(brush, rectangle);
            g.DrawImage(image2, rectangle.X + DpiHelper.ScaleByDpi(1), rectangle.Y + DpiHelper.ScaleByDpi(1), image2.Width + DpiHelper.ScaleByDpi(3), image2.Height + DpiHelper.ScaleByDpi(3));
            Pen pen = new Pen(Color.FromArgb(100, Color.DodgerBlue), (float)DpiHelper.ScaleByDpi(5));
            // Two translucent 5-pixel lines cross through the middle of the enlarged image.
            g.DrawLine(pen, rectangle.X + DpiHelper.ScaleByDpi(3), rectangle.Y + DpiHelper.ScaleByDpi(3) + (image2.Height >> 1), rectangle.Right - DpiHelper.ScaleByDpi(3), rectangle.Y + DpiHelper.ScaleByDpi(3) + (image2.Height >> 1));
            g.DrawLine(pen, rectangle.X + DpiHelper.ScaleByDpi(3) + (image2.Width >> 1), rectangle.Y + DpiHelper.ScaleByDpi(3), rectangle.X + DpiHelper.ScaleByDpi(3) + (image2.Width >> 1), rectangle.Y + DpiHelper.ScaleByDpi(3) + image2.Height);
            pen.Color = Color.White;
            pen.Width = 1f;
            g.DrawRectangle(pen, rectangle.X + DpiHelper.ScaleByDpi(1), rectangle.Y + DpiHelper.ScaleByDpi(1), image2.Width + DpiHelper.ScaleByDpi(3), image2.Height + DpiHelper.ScaleByDpi(3));
            Font font = new Font("微软雅黑", 10.5f);
            // With picking enabled the colour is formatted by FormatPickedColor; otherwise it
            // becomes a lower-case hex label.
            if (this.IsPickingEnabled())
            {
                colorText = this.FormatPickedColor(color);
            }
            else
            {
                colorText = this.ColorToHexLabel(color);
            }
            g.DrawString(colorText, font, Brushes.White, (float)(rectangle.X + DpiHelper.ScaleByDpi(22)), (float)(rectangle.Y + image2.Height + DpiHelper.ScaleByDpi(15)));
            g.DrawString("VelnoVel v" + Application.ProductVersion, this.Font, Brushes.White, (float)(rectangle.X + DpiHelper.ScaleByDpi(22)), (float)(rectangle.Y + image2.Height + DpiHelper.ScaleByDpi(35)));
            brush.Color = color;
            // The swatch sits at a fixed, scaled 100-pixel offset from the panel top and is
            // outlined in white, then black.
            g.FillRectangle(brush, rectangle.X + DpiHelper.ScaleByDpi(10), rectangle.Y + DpiHelper.ScaleByDpi(100), DpiHelper.ScaleByDpi(9), DpiHelper.ScaleByDpi(9));
            pen.Color = Color.White;
            g.DrawRectangle(pen, rectangle.X + DpiHelper.ScaleByDpi(10), rectangle.Y + DpiHelper.ScaleByDpi(100), DpiHelper.ScaleByDpi(9), DpiHelper.ScaleByDpi(9));
            pen.Color = Color.Black;
            g.DrawRectangle(pen, rectangle.X + DpiHelper.ScaleByDpi(10) - DpiHelper.ScaleByDpi(1), rectangle.Y + DpiHelper.ScaleByDpi(100) - DpiHelper.ScaleByDpi(1), DpiHelper.ScaleByDpi(9) + DpiHelper.ScaleByDpi(2), DpiHelper.ScaleByDpi(9) + DpiHelper.ScaleByDpi(2));
            // The centre marker is a small square near the image middle, filled with the picked
            // colour and outlined in white and black.
            g.FillRectangle(brush, rectangle.X + (image2.Width >> 1) - 1, rectangle.Y + (image2.Height >> 1) - 1, DpiHelper.ScaleByDpi(6), DpiHelper.ScaleByDpi(6));
            pen.Color = Color.White;
            g.DrawRectangle(pen, rectangle.X + (image2.Width >> 1) - 1, rectangle.Y + (image2.Height >> 1) - 1, DpiHelper.ScaleByDpi(6), DpiHelper.ScaleByDpi(6));
            pen.Color = Color.Black;
            g.DrawRectangle(pen, rectangle.X + (image2.Width >> 1) - 1 - 1, rectangle.Y + (image2.Height >> 1) - 1 - 1, DpiHelper.ScaleByDpi(8), DpiHelper.ScaleByDpi(8));

            brush.Dispose();
            image2.Dispose();
            image.Dispose();
            font.Dispose();
            pen.Dispose();
        }
    }
    /// <summary>
    /// Draws the loupe at the DPI-adjusted cursor position.
    /// </summary>
    public void DrawLoupeAtCursor(Graphics grap)
    {
        Point arg = new Point(GetCursorPosition().X, GetCursorPosition().Y);
        this.DrawLoupe(grap, arg);
    }

    /// <summary>
    /// Returns popupBounds grown by 400 (scaled) on every side. At 100% DPI, a 200 by 200 popup
    /// yields a 1000 by 1000 area.
    /// </summary>
    public Rectangle GetPopupBounds()
    {
        Rectangle rect = this.popupBounds;
        int pad = DpiHelper.ScaleByDpi(400);
        rect.Inflate(pad, pad);
        return Rectangle.Ceiling(rect);
    }



}
