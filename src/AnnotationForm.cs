/*
 * Builds the toolbars of a screen-capture annotation form and turns the annotated capture into
 * output. SetupToolButtons gives each icon button in panelNavigator and toolOptionsPanel its
 * tooltip, size and generated icon, and hides tools whose flag is off in the loaded configuration.
 * UpdateToolImages and ResetToolImages recolour the icons when the current shape kind changes.
 * SetToolsVisibility and UpdateToolbarWidth decide which option buttons show and how wide their
 * panel is. The output methods take GetCompositeImage and save it through a dialog, save it to a
 * configured folder, copy a cropped version, or open a preview; most of them close the form
 * afterwards.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

public sealed partial class AnnotationForm : Form
{
    /// <summary>
    /// Wires up the toolbars once: it sets tooltip timing, loads the configuration, resets
    /// DrawState, creates the shared pens and stopwatch, then walks both panels' PictureBox
    /// children and matches each control Name against string-table entries to pick an icon. A name
    /// that matches no entry keeps its designer image and visibility. The toolbar width is computed
    /// last, after every Visible flag has been set.
    /// </summary>
    private void SetupToolButtons(object sender, EventArgs e)
    {
        // Delays are in milliseconds: a tip stays up for 5 s, appears after 0.3 s and takes 0.5 s
        // to reappear when moving between buttons; ShowAlways keeps tips working when the form is
        // not the active window.
        tooltip.AutoPopDelay = 5000;
        tooltip.InitialDelay = 300;
        tooltip.ReshowDelay = 500;
        tooltip.ShowAlways = true;
        // The configuration is read once here and only its Set flags are used below, to decide
        // which drawing tools are visible.
        ConfigModels.AppConfiguration config = ConfigFile.LoadConfig();
        DrawState.Reset();
        pen3 = new Pen(Color.Black);
        // DashPattern values are multiples of the pen width, so with the default width of 1 this
        // white pen draws 5 pixels on and 5 pixels off.
        Pen dashPen = new Pen(Color.White);
        dashPen.DashPattern = new float[]
        {
            5f,
            5f
        };
        pen5White = dashPen;
        stopWatch = new Stopwatch();
        // Neutral gray shared by most generated icons; the same value is used by ResetToolImages,
        // so an icon reset later looks the same as at startup.
        Color iconColor = Color.FromArgb(120, 120, 120);
        foreach (Control control in panelNavigator.Controls)
        {
            if (control is PictureBox)
            {
                PictureBox pictureBox = (PictureBox)control;
                // Every PictureBox in panelNavigator must have a Tag, since ToString is called on
                // it with no null check, unlike the loop over toolOptionsPanel below.
                tooltip.SetToolTip(pictureBox, pictureBox.Tag.ToString());
                // Each navigator button is scaled from a 30 by 35 base to the current DPI, so at
                // 150 percent scaling it would become about 45 by 52 pixels.
                pictureBox.Size = new Size(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(35));
                string name = control.Name;
                // These first two entries are cast to IconPictureBox, so the controls with those
                // names must be of that type or the cast throws InvalidCastException.
                if (name == StringTable.Get(1503818497))
                {
                    ((IconPictureBox)control).SetDarkTheme(false);
                }
                else if (name == StringTable.Get(1503818514))
                {
                    ((IconPictureBox)control).SetDarkTheme(false);
                }
                else if (name == StringTable.Get(1503818594))
                {
                    pictureBox.Image = IconFactory.CreateCrossBadgeIcon(iconColor, false);
                }
                else if (name == StringTable.Get(1503818610))
                {
                    pictureBox.Image = IconFactory.CreateSearchIcon(iconColor);
                }
                else if (name == StringTable.Get(1503818560))
                {
                    pictureBox.Image = IconFactory.CreateSoftSquareIcon(iconColor);
                }
                else if (name == StringTable.Get(1503818576))
                {
                    pictureBox.Image = IconFactory.CreateTwoToneIcon(iconColor, Color.White);
                    // This and the other Visible assignments below show a tool only when its flag
                    // in config.Set is true; buttons without such a line keep the visibility set
                    // in the designer.
                    pictureBox.Visible = config.Set.DrawUpload;
                }
                else if (name == StringTable.Get(1503818657))
                {
                    pictureBox.Image = IconFactory.CreateRadioButtonIcon(iconColor);
                    pictureBox.Visible = config.Set.DrawRecoder;
                }
                else if (name == StringTable.Get(1503818675))
                {
                    pictureBox.Image = IconFactory.CreateExpandIcon(iconColor);
                }
                else if (name == StringTable.Get(1503818631))
                {
                    pictureBox.Image = IconFactory.CreateLabeledCircleIcon(iconColor);
                    pictureBox.Visible = config.Set.DrawStep;
                }
                else if (name == StringTable.Get(1503818646))
                {
                    pictureBox.Image = IconFactory.CreateDocumentIcon(iconColor);
                }
                else if (name == StringTable.Get(1503818725))
                {
                    pictureBox.Image = IconFactory.CreateShadedDocumentIcon(iconColor);
                }
                else if (name == StringTable.Get(1503818698))
                {
                    pictureBox.Image = IconFactory.CreateDocumentDiagramIcon(iconColor);
                }
                else if (name == StringTable.Get(1503818714))
                {
                    pictureBox.Image = IconFactory.CreateLabeledDocumentIcon(iconColor);
                }
                else if (name == StringTable.Get(1503818797))
                {
                    pictureBox.Image = IconFactory.CreateDocumentListIcon(iconColor);
                }
                else if (name == StringTable.Get(1503818800))
                {
                    pictureBox.Image = IconFactory.CreateCrossIcon(iconColor);
                }
                else if (name == StringTable.Get(1503818753))
                {
                    pictureBox.Image = IconFactory.CreateFolderIcon(iconColor);
                }
                else if (name == StringTable.Get(1503818768))
                {
                    iconColor = Color.FromArgb(120, 120, 120);
                    pictureBox.Image = IconFactory.CreateArrowLeftIcon(iconColor);
                }
                else if (name == StringTable.Get(1503818863))
                {
                    iconColor = Color.FromArgb(120, 120, 120);
                    pictureBox.Image = IconFactory.CreateArrowRightIcon(iconColor);
                }
                else if (name == StringTable.Get(1503818878))
                {
                    pictureBox.Image = IconFactory.CreateSquareCrossIcon(iconColor);
                    pictureBox.Visible = config.Set.DrawGaus;
                }
                else if (name == StringTable.Get(1503818831))
                {
                    pictureBox.Image = IconFactory.CreateRectangleWithCircleIcon(iconColor);
                    pictureBox.Visible = config.Set.DrawHighlight;
                }
                else if (name == StringTable.Get(1503818835))
                {
                    pictureBox.Image = IconFactory.CreateSoftSquareIcon(iconColor);
                    pictureBox.Visible = config.Set.DrawRectangleFill;
                }
                else if (name == StringTable.Get(1503818939))
                {
                    pictureBox.Image = IconFactory.CreateTintedSquareIcon(iconColor);
                }
                else if (name == StringTable.Get(1503818880))
                {
                    pictureBox.Image = IconFactory.CreateShadedShapeIcon(iconColor);
                }
                else if (name == StringTable.Get(1503818896))
                {
                    pictureBox.Image = IconFactory.CreateSplitLinesIcon(iconColor);
                    pictureBox.Visible = config.Set.DrawText;
                }
                else if (name == StringTable.Get(1503818991))
                {
                    pictureBox.Image = IconFactory.CreateDashedArrowIcon(iconColor, false, false);
                    pictureBox.Visible = config.Set.DrawLine;
                }
                else if (name == StringTable.Get(1503819006))
                {
                    pictureBox.Image = IconFactory.CreateDiagonalIcon(iconColor, false, false);
                    pictureBox.Visible = config.Set.DrawPolygon;
                }
                else if (name == StringTable.Get(1503818944))
                {
                    pictureBox.Image = IconFactory.CreateCornerIcon(iconColor);
                    pictureBox.Visible = config.Set.DrawArrow;
                }
                else if (name == StringTable.Get(1503818960))
                {
                    pictureBox.Image = IconFactory.CreateEllipseIcon(iconColor, false, false);
                    pictureBox.Visible = config.Set.DrawEllipse;
                }
                else if (name == StringTable.Get(1503819042))
                {
                    pictureBox.Image = IconFactory.CreateRectangleIcon(iconColor, false, false);
                    pictureBox.Visible = config.Set.DrawRectangle;
                }
            }
        }
        // Second pass: the option buttons that appear next to the active tool. They get tooltips
        // only when a Tag is present and are all docked to the right of toolOptionsPanel.
        foreach (Control control in toolOptionsPanel.Controls)
        {
            if (control is PictureBox)
            {
                PictureBox pictureBox2 = (PictureBox)control;
                if (pictureBox2.Tag != null)
                {
                    tooltip.SetToolTip(pictureBox2, pictureBox2.Tag.ToString());
                }
                // Docking right stacks the visible buttons against the panel's right edge, which
                // is why UpdateToolbarWidth can size the panel to the sum of their widths.
                pictureBox2.Dock = DockStyle.Right;
                string name = control.Name;
                if (name == StringTable.Get(1503819062))
                {
                    pictureBox2.Image = IconFactory.CreateRectangleIcon(iconColor, true, false);
                }
                else if (name == StringTable.Get(1503819033))
                {
                    pictureBox2.Image = IconFactory.CreateEllipseIcon(iconColor, true, false);
                }
                else if (name == StringTable.Get(1503819114))
                {
                    pictureBox2.Image = IconFactory.CreateDashedArrowIcon(iconColor, true, false);
                }
                else if (name == StringTable.Get(1503819128))
                {
                    pictureBox2.Image = IconFactory.CreateCornerLeftIcon(true);
                }
                else if (name == StringTable.Get(1503819081))
                {
                    pictureBox2.Image = IconFactory.CreateCornerOutlineIcon(false);
                }
                else if (name == StringTable.Get(1503819097))
                {
                    pictureBox2.Image = IconFactory.CreateCornerPartialIcon(false);
                }
                else if (name == StringTable.Get(1503819179))
                {
                    pictureBox2.Image = IconFactory.CreateHighlightedPolygonIcon(false);
                }
                else if (name == StringTable.Get(1503819193))
                {
                    pictureBox2.Image = IconFactory.CreateOutlinedPolygonIcon(false);
                }
                else if (name == StringTable.Get(1503819145))
                {
                    pictureBox2.Image = IconFactory.CreateSquareCrossIcon(ThemeColors.HighlightBlue);
                }
                else if (name == StringTable.Get(1503819162))
                {
                    pictureBox2.Image = IconFactory.CreateHalfShadedSquareIcon(iconColor);
                }
                else if (name == StringTable.Get(1503819245))
                {
                    pictureBox2.Image = IconFactory.CreateRectangleWithCircleIcon(iconColor);
                }
                else if (name == StringTable.Get(1503819251))
                {
                    pictureBox2.Image = IconFactory.CreateSoftSquareIcon(iconColor);
                }
                else if (name == StringTable.Get(1503819229))
                {
                    // These three buttons share one light-gray dot icon drawn at sizes 1, 2 and 3.
                    pictureBox2.Image = IconFactory.CreateSizedDotIcon(Color.FromArgb(204, 204, 204), 1);
                }
                else if (name == StringTable.Get(1503819308))
                {
                    pictureBox2.Image = IconFactory.CreateSizedDotIcon(Color.FromArgb(204, 204, 204), 2);
                }
                else if (name == StringTable.Get(1503819323))
                {
                    pictureBox2.Image = IconFactory.CreateSizedDotIcon(Color.FromArgb(204, 204, 204), 3);
                }
                else if (name == StringTable.Get(1503819274))
                {
                    pictureBox2.Image = IconFactory.CreateShadedCircleIcon(iconColor, false);
                }
                else if (name == StringTable.Get(1503819293))
                {
                    // This branch and the next six draw the same circle icon in different theme
                    // colours, giving one swatch button per colour.
                    pictureBox2.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.AccentRed, false);
                }
                else if (name == StringTable.Get(1503819374))
                {
                    pictureBox2.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.AccentOrange, false);
                }
                else if (name == StringTable.Get(1503819391))
                {
                    pictureBox2.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.AccentBlue, false);
                }
                else if (name == StringTable.Get(1503819328))
                {
                    pictureBox2.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.AccentGreen, false);
                }
                else if (name == StringTable.Get(1503819345))
                {
                    pictureBox2.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.AccentPurple, false);
                }
                else if (name == StringTable.Get(1503819426))
                {
                    pictureBox2.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.DarkGray, false);
                }
                else if (name == StringTable.Get(1503819443))
                {
                    pictureBox2.Image = IconFactory.CreateCircleCrossIcon(ThemeColors.LightGray, false);
                }
            }
        }
        // Runs after every Visible flag above is set, because the width sums only the buttons that
        // are visible.
        UpdateToolbarWidth();
    }

    /// <summary>
    /// Asks the user for a file name and format, writes the image, and closes the form only when
    /// the dialog returns OK. If the user cancels, the form stays open and nothing is written.
    /// </summary>
    private void SaveImageWithDialog(Image image)
    {
        ImageFormat format;
        // The current time is formatted with a string-table pattern, and then '/', ':' and spaces
        // are stripped so the stamp can go into a file name; for example "12:34:56" becomes
        // "123456".
        string timestamp = DateTime.Now.ToString(StringTable.Get(1503817842));
        // stamp starts as null; when no characters survive the filter it stays null, and the
        // concatenation that builds the file name treats it as empty.
        string stamp = null;
        for (int i = 0; i < timestamp.Length; i++)
        {
            char c = timestamp[i];
            bool keep = !(c == '/' || c == ':' || c == ' ');
            if (keep)
            {
                stamp += c.ToString();
            }
        }
        ConfigModels.AppConfiguration config = ConfigFile.LoadConfig();
        saveFileDialog.Filter = StringTable.Get(1503819396);
        string extName = config.Set.CatchExName;
        // FilterIndex is 1-based. The configured extension name selects the first, second or third
        // filter entry, and any other value leaves the dialog's current index unchanged.
        if (extName == StringTable.Get(1503817809))
        {
            saveFileDialog.FilterIndex = 1;
        }
        else if (extName == StringTable.Get(1503817799))
        {
            saveFileDialog.FilterIndex = 2;
        }
        else if (extName == StringTable.Get(1503817899))
        {
            saveFileDialog.FilterIndex = 3;
        }
        saveFileDialog.Title = StringTable.Get(1503819473);
        // The suggested name is the overlay caption, a string-table separator and the time stamp.
        saveFileDialog.FileName = OverlayState.GetCaption() + StringTable.Get(1503817919) + stamp;
        WindowHelper.SetTopMost(this);
        if (saveFileDialog.ShowDialog() == DialogResult.OK)
        {
            string extension = Path.GetExtension(saveFileDialog.FileName);
            // PNG is the default; only the two other recognised extensions switch the format, and
            // any other non-empty extension is also saved as PNG.
            format = ImageFormat.Png;
            // A name with no extension writes nothing, but the form still closes because Close
            // sits outside this check.
            if (extension != string.Empty)
            {
                if (extension == StringTable.Get(1503819552))
                {
                    format = ImageFormat.Jpeg;
                }
                else if (extension == StringTable.Get(1503819579))
                {
                    format = ImageFormat.Bmp;
                }
                else if (extension == StringTable.Get(1503819574))
                {
                    format = ImageFormat.Png;
                }
                else
                {
                    format = ImageFormat.Png;
                }
                DrawingExtensions.SaveImage(image, saveFileDialog.FileName, format);
            }
            this.Close();
        }
    }

    public void CloseForm()
    {
        this.Close();
    }

    /// <summary>
    /// Copies the region m of image l into a new bitmap the size of m, placed at the origin; for
    /// example m = (100, 50, 200, 80) gives a 200 by 80 bitmap holding source pixels x 100 to 299
    /// and y 50 to 129. A zero or negative width or height makes the Bitmap constructor throw.
    /// Parts of m outside l are left blank, and the caller owns the returned bitmap.
    /// </summary>
    public Bitmap CropImage(Image l, Rectangle m)
    {
        Rectangle rectangle = new Rectangle(0, 0, m.Width, m.Height);
        Bitmap bitmap = new Bitmap(rectangle.Width, rectangle.Height);
        Graphics graphics;
        graphics = Graphics.FromImage(bitmap);
        graphics.DrawImage(l, rectangle, m, GraphicsUnit.Pixel);
        // The Graphics object is disposed before returning so the bitmap is no longer locked by
        // it; the source image l is not disposed.
        graphics.Dispose();
        return bitmap;
    }

    /// <summary>
    /// Same crop as CropImage, but set up so each source pixel maps to exactly one output pixel
    /// without smoothing or half-pixel shift.
    /// </summary>
    public Bitmap CropImagePixelPerfect(Image l, Rectangle m)
    {
        Rectangle rectangle = new Rectangle(0, 0, m.Width, m.Height);
        Bitmap bitmap = new Bitmap(rectangle.Width, rectangle.Height);
        Graphics graphics;
        graphics = Graphics.FromImage(bitmap);
        // Nearest-neighbour interpolation together with the Half pixel offset stops GDI+ from
        // blending neighbouring pixels or shifting the copy by half a pixel at the edges.
        graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
        graphics.PixelOffsetMode = PixelOffsetMode.Half;
        // Clearing to fully transparent black first means any part of m that lies outside l stays
        // transparent instead of holding whatever the new bitmap held.
        graphics.Clear(Color.FromArgb(0, 0, 0, 0));
        graphics.DrawImage(l, rectangle, m, GraphicsUnit.Pixel);
        graphics.Dispose();
        return bitmap;
    }

    public void SetLastFilePath(string l)
    {
        lastFilePath = l;
    }

    public string GetLastFilePath()
    {
        return lastFilePath;
    }

    public void SetEditedBitmap(Bitmap l)
    {
        editedBitmap = l;
    }

    public Bitmap GetEditedBitmap()
    {
        return editedBitmap;
    }

    public void SetSavedFileName(string l)
    {
        savedFileName = l;
    }

    public string GetSavedFileName()
    {
        return savedFileName;
    }

    /// <summary>
    /// Passes the composited annotation image to the dialog-driven save, so the form closes only if
    /// the user confirms.
    /// </summary>
    public void SaveImageAs()
    {
        this.SaveImageWithDialog(GetCompositeImage());
    }

    /// <summary>
    /// Copies the composite image through ImageViewer.CopyImage, then, only if a save folder is
    /// enabled in the configuration and exists, also writes it there under a time-stamped name. The
    /// form closes in every case, including when the folder is missing and no file is written.
    /// </summary>
    public void SaveImageToDirectory()
    {
        string str;
        ImageFormat rawFormat;
        ConfigModels.AppConfiguration config = ConfigFile.LoadConfig();
        Image image = GetCompositeImage();
        ImageViewer.CopyImage(image, config.Set.CopyWithFile);
        // Both conditions are needed: IsImgPath turns the feature on, and Directory.Exists avoids
        // writing into a folder that is not there.
        bool booleanValue = config.Set.IsImgPath && Directory.Exists(config.Set.ImgPath);
        if (booleanValue)
        {
            // The same stamp is built as in SaveImageWithDialog, by removing '/', ':' and spaces
            // from the formatted current time.
            string timestamp = DateTime.Now.ToString(StringTable.Get(1503817842));
            string stamp = null;
            for (int i = 0; i < timestamp.Length; i++)
            {
                char c = timestamp[i];
                bool keep = !(c == '/' || c == ':' || c == ' ');
                if (keep)
                {
                    stamp += c.ToString();
                }
            }
            string text = config.Set.ImgPath + StringTable.Get(1503819521);
            str = string.Empty;
            // The extension comes from the image's RawFormat rather than the configured extension.
            // JPEG, PNG, BMP and GIF each map to a string-table extension.
            rawFormat = image.RawFormat;
            if (rawFormat.Equals(ImageFormat.Jpeg))
            {
                str = StringTable.Get(1503817799);
            }
            else if (rawFormat.Equals(ImageFormat.Png))
            {
                str = StringTable.Get(1503817809);
            }
            else if (rawFormat.Equals(ImageFormat.Bmp))
            {
                str = StringTable.Get(1503817899);
            }
            else if (rawFormat.Equals(ImageFormat.Gif))
            {
                str = StringTable.Get(1503817893);
            }
            else if (str == string.Empty)
            {
                str = StringTable.Get(1503817809);
                rawFormat = ImageFormat.Png;
            }
            // The path joins the folder, a string-table separator, the overlay caption, another
            // separator, the stamp, a string-table entry and the chosen extension.
            string path = text + OverlayState.GetCaption() + StringTable.Get(1503817919) + stamp + StringTable.Get(1503817911) + str;
            DrawingExtensions.SaveImage(image, path, rawFormat);
        }
        this.Close();
    }

    /// <summary>
    /// Auto-crops the composite, copies the result with the configured CopyWithFile flag, posts a
    /// message with the fixed values shown to the handle from OverlayState.GetHookHandle, and then
    /// closes. The message is posted, so it is queued and not waited on before Close runs.
    /// </summary>
    public void CropAndClose()
    {
        ConfigModels.AppConfiguration config = ConfigFile.LoadConfig();
        Image image = GetCompositeImage();
        Image image2 = CaptureImageProcessor.AutoCrop(image);
        ImageViewer.CopyImage(image2, config.Set.CopyWithFile);
        PostWindowMessage(OverlayState.GetHookHandle(), 786, 1002);
        this.Close();
    }

    /// <summary>
    /// Clears the overlay's shape kind and saved bounds, then acts on the current action mode. One
    /// mode saves to the folder and closes; two others set DialogResult to OK, which closes a
    /// modally shown form; another runs the recorder action first. If the mode matches none of the
    /// four entries, only the reset happens and the form stays open.
    /// </summary>
    public void ConfirmSelection()
    {
        OverlayState.SetTheme(ShapeKind.None);
        // The saved bounds are reset to an empty rectangle at the origin, so a later capture does
        // not start from this selection.
        OverlayState.SetSavedBounds(new Rectangle(0, 0, 0, 0));
        if (GetActionMode() == StringTable.Get(1503818456))
        {
            this.SaveImageToDirectory();
        }
        else if (GetActionMode() == StringTable.Get(1503818476))
        {
            // The mode string itself is stored as the last file path here, so a caller reading
            // GetLastFilePath after this branch receives that marker rather than a real path.
            this.SetLastFilePath(StringTable.Get(1503818476));
            this.DialogResult = DialogResult.OK;
        }
        else if (GetActionMode() == StringTable.Get(1503819545))
        {
            this.RunRecorderAction();
            this.DialogResult = DialogResult.OK;
        }
        else if (GetActionMode() == StringTable.Get(1503818470))
        {
            this.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Shows the auto-cropped composite in a separate preview window placed at the selection's
    /// screen position, then closes this form. The preview is not owned by this form, so it stays
    /// open after the form closes.
    /// </summary>
    public void ShowFloatingPreview()
    {
        Image image = GetCompositeImage();
        Image image2 = CaptureImageProcessor.AutoCrop(image);
        // The selection's top-left corner is converted from form to screen coordinates and shifted
        // 10 pixels left and 8 up. For example, a selection at (200, 150) on a form whose client
        // area starts at screen (0, 0) places the preview at (190, 142).
        Point point = this.PointToScreen(OverlayState.Bounds.Location);
        point.X -= 10;
        point.Y -= 8;
        CapturePreviewForm preview = new CapturePreviewForm(image2, point, true);
        // The preview's BackgroundImage is cleared after construction, so only the image passed to
        // the constructor is shown.
        preview.BackgroundImage = null;
        preview.Show();
        this.Close();
    }

    /// <summary>
    /// Highlights the button for the kind that the report object l describes. It first resets all
    /// navigator icons to gray, then redraws only the matching button in the highlight blue. Move
    /// and Resize both count as the select tool.
    /// </summary>
    private void UpdateToolImages(ReportBase l)
    {
        this.ResetToolImages();
        Color clr = ThemeColors.HighlightBlue;
        if (l.Describe() == ShapeKind.Move || l.Describe() == ShapeKind.Resize)
        {
            selectButton.SetDarkTheme(true);
            // HideFirstTool hides selectOptionsButton, and the next line shows it again, so after
            // this block it is visible before the toolbar is repositioned.
            this.HideFirstTool();
            selectOptionsButton.Visible = true;
            this.RefreshToolbarPosition();
        }
        if (l.Describe() == ShapeKind.Rectangle)
        {
            rectangleButton.Image = IconFactory.CreateRectangleIcon(clr, false, false);
        }
        if (l.Describe() == ShapeKind.Ellipse)
        {
            ellipseButton.Image = IconFactory.CreateEllipseIcon(clr, false, false);
        }
        if (l.Describe() == ShapeKind.Line)
        {
            arrowButton.Image = IconFactory.CreateDashedArrowIcon(clr, false, false);
        }
        if (l.Describe() == ShapeKind.Text)
        {
            splitLinesButton.Image = IconFactory.CreateSplitLinesIcon(clr);
        }
        if (l.Describe() == ShapeKind.Pen)
        {
            shadedShapeButton.Image = IconFactory.CreateShadedShapeIcon(clr);
        }
        if (l.Describe() == ShapeKind.Arrow)
        {
            cornerButton.Image = IconFactory.CreateCornerIcon(clr);
        }
        if (l.Describe() == ShapeKind.Step)
        {
            numberButton.Image = IconFactory.CreateLabeledCircleIcon(clr);
        }
        if (l.Describe() == ShapeKind.Mosaic)
        {
            fillButton.Image = IconFactory.CreateSquareCrossIcon(clr);
        }
    }

    /// <summary>
    /// Restores the gray icon and DPI-scaled size of each known navigator button. Unlike
    /// SetupToolButtons, it never touches tooltips or Visible, so tools hidden by the configuration
    /// stay hidden. Names that match no branch keep their current image.
    /// </summary>
    private void ResetToolImages()
    {
        Color clr = Color.FromArgb(120, 120, 120);
        foreach (Control control in panelNavigator.Controls)
        {
            if (control is PictureBox)
            {
                PictureBox pictureBox = (PictureBox)control;
                pictureBox.Size = new Size(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(35));
                string name = control.Name;
                if (name == StringTable.Get(1503818594))
                {
                    // For this name the select button's theme is turned off instead of the image
                    // being replaced, so the highlight set by UpdateToolImages or EnterEditMode is
                    // cleared.
                    selectButton.SetDarkTheme(false);
                }
                else if (name == StringTable.Get(1503818560))
                {
                    pictureBox.Image = IconFactory.CreateSoftSquareIcon(clr);
                }
                else if (name == StringTable.Get(1503818610))
                {
                    pictureBox.Image = IconFactory.CreateSearchIcon(clr);
                }
                else if (name == StringTable.Get(1503818646))
                {
                    pictureBox.Image = IconFactory.CreateDocumentIcon(clr);
                }
                else if (name == StringTable.Get(1503818800))
                {
                    pictureBox.Image = IconFactory.CreateCrossIcon(clr);
                }
                else if (name == StringTable.Get(1503818753))
                {
                    pictureBox.Image = IconFactory.CreateFolderIcon(clr);
                }
                else if (name == StringTable.Get(1503818768))
                {
                    pictureBox.Image = IconFactory.CreateArrowLeftIcon(clr);
                }
                else if (name == StringTable.Get(1503818863))
                {
                    pictureBox.Image = IconFactory.CreateArrowRightIcon(clr);
                }
                else if (name == StringTable.Get(1503818878))
                {
                    pictureBox.Image = IconFactory.CreateSquareCrossIcon(clr);
                }
                else if (name == StringTable.Get(1503818631))
                {
                    pictureBox.Image = IconFactory.CreateLabeledCircleIcon(clr);
                }
                else if (name == StringTable.Get(1503818831))
                {
                    pictureBox.Image = IconFactory.CreateRectangleWithCircleIcon(clr);
                }
                else if (name == StringTable.Get(1503818939))
                {
                    pictureBox.Image = IconFactory.CreateTintedSquareIcon(clr);
                }
                else if (name == StringTable.Get(1503818835))
                {
                    pictureBox.Image = IconFactory.CreateSoftSquareIcon(clr);
                }
                else if (name == StringTable.Get(1503818880))
                {
                    pictureBox.Image = IconFactory.CreateShadedShapeIcon(clr);
                }
                else if (name == StringTable.Get(1503818896))
                {
                    pictureBox.Image = IconFactory.CreateSplitLinesIcon(clr);
                }
                else if (name == StringTable.Get(1503818991))
                {
                    pictureBox.Image = IconFactory.CreateDashedArrowIcon(clr, false, false);
                }
                else if (name == StringTable.Get(1503818944))
                {
                    pictureBox.Image = IconFactory.CreateCornerIcon(clr);
                }
                else if (name == StringTable.Get(1503818960))
                {
                    pictureBox.Image = IconFactory.CreateEllipseIcon(clr, false, false);
                }
                else if (name == StringTable.Get(1503819042))
                {
                    pictureBox.Image = IconFactory.CreateRectangleIcon(clr, false, false);
                }
                else if (name == StringTable.Get(1503819006))
                {
                    pictureBox.Image = IconFactory.CreateDiagonalIcon(clr, false, false);
                }
            }
        }
    }

    /// <summary>
    /// Returns the option area to its default state: every option button hidden and the three
    /// action buttons shown.
    /// </summary>
    private void ShowDefaultTools()
    {
        this.SetToolsVisibility(false);
    }

    /// <summary>
    /// Hides every tool-option button. The three action buttons are hidden when l is true and shown
    /// when l is false. The width of toolOptionsPanel is not recomputed here; UpdateToolbarWidth
    /// derives it from the resulting Visible flags.
    /// </summary>
    private void SetToolsVisibility(bool l)
    {
        selectOptionsButton.Visible = false;
        rectangleFillButton.Visible = false;
        ellipseFillButton.Visible = false;
        arrowFillButton.Visible = false;
        capLeftButton.Visible = false;
        capPartialButton.Visible = false;
        capOutlineButton.Visible = false;
        brushSolidButton.Visible = false;
        brushHalfButton.Visible = false;
        brushCircleButton.Visible = false;
        brushSoftButton.Visible = false;
        highlightButton.Visible = false;
        bool value = l;
        if (value)
        {
            actionButton1.Visible = false;
            actionButton2.Visible = false;
            actionButton3.Visible = false;
        }
        else
        {
            actionButton1.Visible = true;
            actionButton2.Visible = true;
            actionButton3.Visible = true;
        }
        penOptionButton1.Visible = false;
        penOptionButton2.Visible = false;
        numberStyleButton.Visible = false;
    }

    /// <summary>
    /// Sizes toolOptionsPanel to the total width of its visible children at a DPI-scaled height of
    /// 35; for example, three visible 30-pixel buttons give a width of 90. In WinForms,
    /// Control.Visible reads false while a parent is hidden, so if this runs before the panel is
    /// shown every child counts as hidden and the width is 0.
    /// </summary>
    public void UpdateToolbarWidth()
    {
        int num = 0;
        foreach (Control control in toolOptionsPanel.Controls)
        {
            if (control.Visible)
            {
                num += control.Width;
            }
        }
        toolOptionsPanel.Size = new Size(num, DpiHelper.ScaleByDpi(35));
    }

    /// <summary>
    /// Hides only the select tool's option button; the select button's own highlight is left as it
    /// is.
    /// </summary>
    private void HideFirstTool()
    {
        selectOptionsButton.Visible = false;
    }

    /// <summary>
    /// Removes the highlight from the select button without changing any other button or the
    /// current shape kind.
    /// </summary>
    private void DeactivateSelectTool()
    {
        selectButton.SetDarkTheme(false);
    }

    /// <summary>
    /// Switches to the select tool: every shape is deselected, the select button and its option
    /// button are turned on, the toolbar is repositioned, and the Select kind is stored both in
    /// OverlayState and on the form.
    /// </summary>
    public void EnterEditMode()
    {
        // Shapes are deselected first, so the repaint at the end shows no stale selection handles.
        this.GetShapes().DeselectAll();
        selectButton.SetDarkTheme(true);
        selectOptionsButton.Visible = true;
        this.RefreshToolbarPosition();
        ShapeKind kind = ShapeKind.Select;
        OverlayState.SetTheme(kind);
        this.SetShapeKind(kind);
        // Refresh invalidates the form and repaints it at once, so the new selection state and
        // button look show before control returns to the caller.
        this.Refresh();
    }
}
