using System;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Capture and annotation, driven through the forms' own mouse handlers under Xvfb. The user's
// configuration file is created from the defaults and put back as it was afterwards.
[Collection("WinForms")]
public class CaptureTests : IDisposable
{
    private readonly byte[] savedConfig;

    static CaptureTests()
    {
        // Windows Forms starts before OpenCV's native library is loaded, as in the program.
        using (Form form = new Form())
        {
            form.CreateControl();
        }
    }

    public CaptureTests()
    {
        savedConfig = File.Exists(UserDataStore.MainDataPath) ? File.ReadAllBytes(UserDataStore.MainDataPath) : null;
        UserDataStore.SaveMainData(UserDataStore.LoadOrCreateConfig());
        OverlayState.SetEnabled(false);
        ReportBase.SetDefaultColor(Color.Black);
        ReportBase.SetDefaultLineWidth(1);
        ReportBase.SetDefaultBrushKind(ReportBase.BrushKind.Solid);
    }

    public void Dispose()
    {
        if (savedConfig == null)
        {
            File.Delete(UserDataStore.MainDataPath);
        }
        else
        {
            File.WriteAllBytes(UserDataStore.MainDataPath, savedConfig);
        }
    }

    private static void Raise(Control control, string method, MouseButtons button, int x, int y)
    {
        MethodInfo info = typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
        info.Invoke(control, new object[] { new MouseEventArgs(button, button == MouseButtons.None ? 0 : 1, x, y, 0) });
    }

    /// <summary>
    /// Hovers at from, presses, moves to to with the button held (repainting as the screen does)
    /// and releases there.
    /// </summary>
    private static void Drag(AnnotationForm form, Point from, Point to)
    {
        Raise(form, "OnMouseMove", MouseButtons.None, from.X, from.Y);
        Raise(form, "OnMouseDown", MouseButtons.Left, from.X, from.Y);
        Raise(form, "OnMouseMove", MouseButtons.Left, (from.X + to.X) / 2, (from.Y + to.Y) / 2);
        form.Refresh();
        Raise(form, "OnMouseMove", MouseButtons.Left, to.X, to.Y);
        form.Refresh();
        Raise(form, "OnMouseUp", MouseButtons.Left, to.X, to.Y);
        form.Refresh();
    }

    private static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }

    /// <summary>
    /// Clicks a toolbar button the way its MouseDown wiring does.
    /// </summary>
    private static void Click(AnnotationForm form, string button, string handler = "OnToolButtonClick")
    {
        MethodInfo info = typeof(AnnotationForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
        info.Invoke(form, new object[] { Field<Control>(form, button), new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
    }

    /// <summary>
    /// Runs the action once the modal capture form is up and idle.
    /// </summary>
    private static void WhenShown(Action<AnnotationForm> action)
    {
        EventHandler handler = null;
        handler = delegate
        {
            AnnotationForm form = OverlayState.Current;
            if (form != null && form.Visible)
            {
                Application.Idle -= handler;
                action(form);
            }
        };
        Application.Idle += handler;
    }

    private static Form ShowWindow(Rectangle bounds, Color color)
    {
        Form window = new Form();
        window.FormBorderStyle = FormBorderStyle.None;
        window.StartPosition = FormStartPosition.Manual;
        window.Bounds = bounds;
        window.BackColor = color;
        window.Show();
        window.Refresh();
        Application.DoEvents();
        return window;
    }

    /// <summary>
    /// The screenshot form of the annotate job (as ScreenCatcher.CaptureFileOrList sets it up),
    /// shown over the screen with a region dragged out.
    /// </summary>
    private static AnnotationForm OpenEditor(Rectangle region)
    {
        AnnotationForm form = new AnnotationForm();
        form.SetShowCrosshair(false);
        form.SetEditMode(true);
        form.InitializeCapture();
        form.SetShapeKind(ShapeKind.Free);
        OverlayState.SetTheme(ShapeKind.Free);
        form.SetMode(StringTable.Get(1503818456));
        form.Show();
        Application.DoEvents();
        Drag(form, region.Location, new Point(region.Right, region.Bottom));
        return form;
    }

    [Fact]
    public void CaptureWithPreviewReturnsTheDraggedRegionOfTheScreen()
    {
        using (Form window = ShowWindow(new Rectangle(300, 200, 200, 150), Color.Red))
        {
            ScreenCatcher catcher = new ScreenCatcher(Color.Red, IntPtr.Zero, IntPtr.Zero);
            WhenShown(form => Drag(form, new Point(320, 220), new Point(420, 300)));
            Bitmap image = (Bitmap)catcher.CaptureWithPreview(false, false);

            Assert.Equal(new Size(100, 80), image.Size);
            Assert.Equal(Color.Red.ToArgb(), image.GetPixel(1, 1).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), image.GetPixel(98, 78).ToArgb());
        }
    }

    [Fact]
    public void SelectRegionReturnsTheDraggedRectangleInScreenCoordinates()
    {
        ScreenCatcher catcher = new ScreenCatcher(Color.Red, IntPtr.Zero, IntPtr.Zero);
        WhenShown(form => Drag(form, new Point(60, 50), new Point(260, 170)));
        Assert.Equal(new Rectangle(60, 50, 200, 120), catcher.SelectRegion(false));
    }

    [Fact]
    public void EachToolbarToolDrawsItsShapeOnTheCapture()
    {
        using (Form window = ShowWindow(new Rectangle(100, 100, 400, 300), Color.White))
        using (AnnotationForm form = OpenEditor(new Rectangle(100, 100, 400, 300)))
        {
            Click(form, "selectButton");
            Click(form, "redColorButton", "OnColorButtonClick");
            string[] buttons = { "rectangleButton", "ellipseButton", "arrowButton", "diagonalButton", "cornerButton", "splitLinesButton", "numberButton", "fillButton" };
            Type[] shapes = { typeof(OutlineRectangle), typeof(EllipseShape), typeof(ArrowConnector), typeof(ArrowConnector), typeof(ArrowConnector), typeof(FreeCurveShape), typeof(RegionNumberMarker), typeof(ImageShape) };
            for (int i = 0; i < buttons.Length; i++)
            {
                Click(form, buttons[i]);
                int y = 120 + i * 30;
                Drag(form, new Point(150, y), new Point(250, y + 20));
                Assert.IsType(shapes[i], form.GetShapes()[0]);
            }
            // Highlight and blur have no toolbar button of their own; their tools sit at their kinds.
            form.SetShapeKind(ShapeKind.Highlight);
            Drag(form, new Point(300, 120), new Point(400, 140));
            Assert.IsType<HighlightRectangle>(form.GetShapes()[0]);
            form.SetShapeKind(ShapeKind.Blur);
            Drag(form, new Point(300, 160), new Point(400, 180));
            Assert.IsType<ImageSlice>(form.GetShapes()[0]);

            Bitmap image = (Bitmap)form.GetCompositeImage();
            Assert.Equal(new Size(400, 300), image.Size);
            // The rectangle's left edge runs along x = 150 on the screen, 50 in the image.
            Assert.Equal(ThemeColors.AccentRed.ToArgb(), image.GetPixel(50, 30).ToArgb());
            Assert.Equal(Color.White.ToArgb(), image.GetPixel(60, 30).ToArgb());
        }
    }

    [Fact]
    public void UndoAndRedoStepThroughAddedAndMovedShapes()
    {
        using (AnnotationForm form = OpenEditor(new Rectangle(50, 50, 400, 300)))
        {
            Click(form, "selectButton");
            Click(form, "rectangleButton");
            Drag(form, new Point(100, 100), new Point(200, 160));
            int count = form.GetShapes().CountShapes();
            // The select tool moves the rectangle by its edge.
            form.SetShapeKind(ShapeKind.Select);
            Drag(form, new Point(100, 130), new Point(130, 150));
            Assert.Equal(new Rectangle(130, 120, 100, 60), form.GetShapes()[0].GetBounds());

            Click(form, "toolButton10");
            Assert.Equal(new Rectangle(100, 100, 100, 60), form.GetShapes()[0].GetBounds());
            Click(form, "toolButton10");
            Assert.Equal(count - 1, form.GetShapes().CountShapes());
            Click(form, "toolButton9");
            Assert.Equal(count, form.GetShapes().CountShapes());
            Click(form, "toolButton9");
            Assert.Equal(new Rectangle(130, 120, 100, 60), form.GetShapes()[0].GetBounds());
            // Removing every shape reports that something changed.
            Assert.True(form.GetShapes().RemoveAllItems());
            Assert.Equal(0, form.GetShapes().CountShapes());
        }
    }

    [Fact]
    public void SaveCopiesTheCompositeToTheClipboardAndWritesAPng()
    {
        string folder = Path.Combine(Path.GetTempPath(), "capture-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        try
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            config.Set.IsImgPath = true;
            config.Set.ImgPath = folder + Path.DirectorySeparatorChar;
            config.Set.CopyWithFile = true;
            UserDataStore.SaveMainData(config);
            using (Form window = ShowWindow(new Rectangle(100, 100, 300, 200), Color.Blue))
            {
                AnnotationForm form = OpenEditor(new Rectangle(120, 120, 160, 100));
                Click(form, "toolButton20");
                Assert.False(form.Visible);
                // Mono's clipboard holds the bitmap but cannot hand it back in the same process;
                // the copy made as a file (CopyWithFile) can be read.
                Assert.True(Clipboard.ContainsImage());
                using (Bitmap copied = new Bitmap(Clipboard.GetFileDropList()[0]))
                {
                    Assert.Equal(new Size(160, 100), copied.Size);
                    Assert.Equal(Color.Blue.ToArgb(), copied.GetPixel(80, 50).ToArgb());
                }
                string[] files = Directory.GetFiles(folder);
                Assert.Single(files);
                using (Bitmap saved = new Bitmap(files[0]))
                {
                    Assert.Equal(System.Drawing.Imaging.ImageFormat.Png.Guid, saved.RawFormat.Guid);
                    Assert.Equal(new Size(160, 100), saved.Size);
                    Assert.Equal(Color.Blue.ToArgb(), saved.GetPixel(80, 50).ToArgb());
                }
            }
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void PinningLeavesTheCaptureOnScreenInItsOwnWindow()
    {
        using (Form window = ShowWindow(new Rectangle(100, 100, 300, 200), Color.Green))
        {
            AnnotationForm form = OpenEditor(new Rectangle(120, 120, 160, 100));
            Click(form, "toolButton19");
            Assert.False(form.Visible);
            CapturePreviewForm pinned = Application.OpenForms.OfType<CapturePreviewForm>().Single();
            Assert.True(pinned.Visible);
            Bitmap shown = (Bitmap)Field<PictureBox>(pinned, "pictureBox").Image;
            Assert.Equal(new Size(160, 100), shown.Size);
            Assert.Equal(Color.Green.ToArgb(), shown.GetPixel(80, 50).ToArgb());
            pinned.Close();
        }
    }

    [Fact]
    public void ColourPickerShowsTheColourUnderTheCursor()
    {
        using (Form window = ShowWindow(new Rectangle(200, 150, 120, 90), Color.FromArgb(0x12, 0x80, 0xC0)))
        using (ColorPickerForm picker = new ColorPickerForm())
        {
            string shown = null;
            WhenShown(form =>
            {
                Cursor.Position = new Point(260, 190);
                Raise(form, "OnMouseMove", MouseButtons.None, 260, 190);
                form.Refresh();
                shown = Field<string>(form, "colorText");
                form.Close();
            });
            picker.Show();
            typeof(ColorPickerForm).GetMethod("光圈取色", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker, null);
            Assert.Equal("#1280c0", shown);
            picker.Close();
        }
    }

    [Fact]
    public void PickedColourRecoloursTheSelectedShape()
    {
        using (Form window = ShowWindow(new Rectangle(200, 150, 120, 90), Color.FromArgb(0x20, 0xA0, 0x40)))
        using (AnnotationForm form = OpenEditor(new Rectangle(100, 100, 400, 300)))
        {
            Click(form, "selectButton");
            Click(form, "rectangleButton");
            Drag(form, new Point(120, 120), new Point(180, 140));
            // A click on its edge with the select tool selects the rectangle alone.
            form.SetShapeKind(ShapeKind.Select);
            Raise(form, "OnMouseDown", MouseButtons.Left, 120, 130);
            Raise(form, "OnMouseUp", MouseButtons.Left, 120, 130);
            form.SetColorPickActive(true);
            Cursor.Position = new Point(260, 190);
            Raise(form, "OnMouseUp", MouseButtons.Left, 260, 190);
            Assert.Equal(Color.FromArgb(0x20, 0xA0, 0x40).ToArgb(), form.GetShapes()[0].GetColor().ToArgb());
            Assert.Equal(Color.FromArgb(0x20, 0xA0, 0x40).ToArgb(), ReportBase.GetDefaultColor().ToArgb());
        }
    }

    private static Bitmap Quadrants(int width, int height)
    {
        Bitmap bitmap = new Bitmap(width, height);
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            g.FillRectangle(Brushes.Red, 0, 0, width / 2, height / 2);
            g.FillRectangle(Brushes.Lime, width / 2, 0, width - width / 2, height / 2);
            g.FillRectangle(Brushes.Blue, width / 2, height / 2, width - width / 2, height - height / 2);
            g.FillRectangle(Brushes.Yellow, 0, height / 2, width / 2, height - height / 2);
        }
        return bitmap;
    }

    [Fact]
    public void CaptureWithOverlayHandsTheRegionToThePerspectiveCrop()
    {
        using (Form window = ShowWindow(new Rectangle(200, 150, 200, 200), Color.Black))
        {
            window.BackgroundImage = Quadrants(200, 200);
            window.Refresh();
            Application.DoEvents();
            ScreenCatcher catcher = new ScreenCatcher(Color.Red, IntPtr.Zero, IntPtr.Zero);
            WhenShown(form =>
            {
                EventHandler crop = null;
                crop = delegate
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        PerspectiveCropForm cropForm = open as PerspectiveCropForm;
                        if (cropForm != null && cropForm.Visible)
                        {
                            Application.Idle -= crop;
                            // The top-left corner is dragged 30 px to the right, then the crop is
                            // confirmed from its menu.
                            Raise(cropForm, "OnMouseDown", MouseButtons.Left, 200, 150);
                            Raise(cropForm, "OnMouseMove", MouseButtons.Left, 230, 150);
                            Raise(cropForm, "OnMouseUp", MouseButtons.Left, 230, 150);
                            typeof(PerspectiveCropForm).GetMethod("ToolOneMenuItemClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cropForm, new object[] { null, EventArgs.Empty });
                            return;
                        }
                    }
                };
                Application.Idle += crop;
                Drag(form, new Point(200, 150), new Point(400, 350));
            });
            Bitmap image = (Bitmap)catcher.CaptureWithOverlay(false, false);
            // The shorter of the top and bottom edges and of the two sides.
            Assert.Equal(new Size(170, 200), image.Size);
            Assert.Equal(Color.Red.ToArgb(), image.GetPixel(5, 5).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(164, 194).ToArgb());
        }
    }

    [Fact]
    public void PerspectiveCropWarpsTheDraggedCornersToARectangle()
    {
        using (PerspectiveCropForm crop = new PerspectiveCropForm())
        {
            crop.SetSourceImage(Quadrants(400, 300));
            crop.UpdateCornersFromRect(new Rectangle(100, 50, 200, 200));
            // The top-left corner is dragged out to (60, 50); the four corners now span a
            // trapezoid whose top edge is 240 long and whose sides are 200 or more.
            Raise(crop, "OnMouseDown", MouseButtons.Left, 100, 50);
            Raise(crop, "OnMouseMove", MouseButtons.Left, 60, 50);
            Raise(crop, "OnMouseUp", MouseButtons.Left, 60, 50);
            Assert.Equal(new Point(60, 50), crop.corners[0]);
            bool succeeded;
            Bitmap image = crop.CropAndWarpImage(out succeeded);
            Assert.True(succeeded);
            Assert.Equal(new Size(200, 200), image.Size);
            // Corner order top-left, top-right, bottom-right, bottom-left: each corner of the
            // result shows the quadrant its source corner lies in.
            Assert.Equal(Color.Red.ToArgb(), image.GetPixel(5, 5).ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), image.GetPixel(194, 5).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(194, 194).ToArgb());
            Assert.Equal(Color.Yellow.ToArgb(), image.GetPixel(5, 194).ToArgb());
        }
    }

    [Fact]
    public void ARectangleOfCornersIsCutOutUnwarped()
    {
        using (PerspectiveCropForm crop = new PerspectiveCropForm())
        {
            crop.SetSourceImage(Quadrants(400, 300));
            crop.UpdateCornersFromRect(new Rectangle(150, 100, 100, 100));
            bool succeeded;
            Bitmap image = crop.CropAndWarpImage(out succeeded);
            Assert.Equal(new Size(100, 100), image.Size);
            Assert.Equal(Color.Red.ToArgb(), image.GetPixel(49, 49).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(50, 50).ToArgb());
        }
    }

    [Fact]
    public void RectangleHandlesAndEdgeAreHitOnlyWhereTheyAre()
    {
        OutlineRectangle shape = new OutlineRectangle(100, 100, 80, 40);
        // Unselected: only the 5-pixel band around the edge hits.
        Assert.Equal(-1, shape.GetHandleIndexAt(new Point(140, 120)));
        Assert.Equal(0, shape.GetHandleIndexAt(new Point(103, 120)));
        Assert.Equal(-1, shape.GetHandleIndexAt(new Point(94, 120)));
        shape.SetSelected(true);
        // Selected: handles are numbered clockwise from 1 at the top-left; 5 is the bottom-right.
        Assert.Equal(1, shape.GetHandleIndexAt(new Point(100, 100)));
        Assert.Equal(5, shape.GetHandleIndexAt(new Point(180, 140)));
        Assert.Equal(new Point(180, 140), shape.GetHandlePoint(5));
    }

    [Fact]
    public void ARectangleDrawnUpAndLeftIsNormalised()
    {
        using (AnnotationForm form = OpenEditor(new Rectangle(50, 50, 400, 300)))
        {
            Click(form, "selectButton");
            Click(form, "rectangleButton");
            Drag(form, new Point(250, 200), new Point(150, 120));
            Assert.Equal(new Rectangle(150, 120, 100, 80), form.GetShapes()[0].GetBounds());
        }
    }

    // The light grey swatch fills white on the image, while the shapes keep the colour the user
    // picked (the toolbar shows it selected from that colour).
    [Fact]
    public void ALightGreyFillIsPaintedWhiteAndKeepsItsColour()
    {
        using (Form window = ShowWindow(new Rectangle(50, 50, 400, 300), Color.Black))
        using (AnnotationForm form = OpenEditor(new Rectangle(50, 50, 400, 300)))
        {
            ReportBase.SetDefaultColor(ThemeColors.LightGray);
            form.SetShapeKind(ShapeKind.FilledRectangle);
            Drag(form, new Point(100, 100), new Point(200, 160));
            ReportBase fill = form.GetShapes()[0];
            ReportBase.SetDefaultBrushKind(ReportBase.BrushKind.Fill);
            form.SetShapeKind(ShapeKind.Effect);
            Drag(form, new Point(250, 100), new Point(350, 160));
            ReportBase effect = form.GetShapes()[0];
            form.Refresh();

            Bitmap image = (Bitmap)form.GetCompositeImage();
            Assert.Equal(Color.White.ToArgb(), image.GetPixel(100, 80).ToArgb());
            Assert.Equal(Color.White.ToArgb(), image.GetPixel(250, 80).ToArgb());
            Assert.Equal(ThemeColors.LightGray, fill.GetColor());
            Assert.Equal(ThemeColors.LightGray, effect.GetColor());
        }
    }

    // Off the drawing cursor (over a selected shape's handle), a press with the highlight tool
    // hands over to the select tool: the drag resizes the shape and the highlight tool stays picked.
    [Fact]
    public void APressOnAHandleWithTheHighlightToolResizesTheShapeAndKeepsTheTool()
    {
        using (AnnotationForm form = OpenEditor(new Rectangle(50, 50, 400, 300)))
        {
            Click(form, "selectButton");
            Click(form, "rectangleButton");
            Drag(form, new Point(100, 100), new Point(200, 160));
            // Selected, as a click with the select tool leaves it.
            form.GetShapes()[0].SetSelected(true);
            form.SetShapeKind(ShapeKind.Highlight);
            Drag(form, new Point(200, 160), new Point(230, 180));
            Assert.Equal(new Rectangle(100, 100, 130, 80), form.GetShapes()[0].GetBounds());
            Assert.Equal(ShapeKind.Highlight, form.GetActiveKind());

            // A copy (as the undo history keeps) selects the shape it was made from.
            form.GetShapes().DeselectAll();
            form.GetShapes().SelectMatching(form.GetShapes()[0].Clone());
            Assert.True(form.GetShapes()[0].IsSelected());
        }
    }

    // With no animation folder the floating panel loads no frames and starts no timer; the next
    // capture stops it all the same.
    [Fact]
    public void AnAnimationPanelWithoutFramesStopsAndCloses()
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        config.Set.AnimationPath = null;
        UserDataStore.SaveMainData(config);
        AnimatedImageForm panel = new AnimatedImageForm();
        panel.Show();
        panel.SetIsStopping(true);
        Assert.True(panel.IsDisposed);
    }

    [Fact]
    public void AHexColourCopiedWithALineBreakIsReadAsAColour()
    {
        using (ColorPickerForm picker = new ColorPickerForm())
        {
            Color colour;
            Assert.True(picker.TryParseColor("#FF8000\r\n", out colour));
            Assert.Equal(Color.FromArgb(255, 128, 0), colour);
        }
    }
}
