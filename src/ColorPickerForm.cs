/*
 * Shows a small always-on-top tool window whose buttons start screen-capture and color-pick modes,
 * read the clipboard, or close the window. Each capture mode does nothing while
 * OverlayState.GetEnabled() is true. Otherwise it configures a new AnnotationForm, calls
 * InitializeCapture, then SetMode, and shows the form modally. Win32 hotkey messages (0x0312,
 * WM_HOTKEY) arrive through WndProc and are routed by id to the window capture or the clipboard
 * action, and those ids are unregistered when the form closes. The clipboard action previews a
 * bitmap, or parses text as a color, stores it in RenderSettings and shows a swatch from
 * RenderColorSwatch.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;

public sealed class ColorPickerForm : ToolForm
{
    /// <summary>
    /// InitializeComponent wires the buttons: button2 to 截图窗口, button3 to 剪贴, button4 to 改色取色,
    /// button5 to 超级取色钢笔, button6 to 光圈取色, button7 to 文档识别, and button8 to Close.
    /// </summary>
    FlatButton2 button2;
    FlatButton2 button3;
    FlatButton2 button4;
    FlatButton2 button5;
    FlatButton2 button6;
    FlatButton2 button7;
    FlatButton2 button8;
    Control control1;
    Control control2;
    Control control3;
    Control control4;
    Control control5;
    Control control6;
    private System.ComponentModel.IContainer components = null;
    public ColorPickerForm()
    {
        //
        // The InitializeComponent() call is required for Windows Forms designer support.
        //
        InitializeComponent();
    }
    void Button1Click(object sender, EventArgs e)
	{
		this.截图窗口();
	}
    /// <summary>
    /// Unlike the other modes, this one never calls OverlayState.SetTheme, so whatever theme an
    /// earlier mode left in place stays in effect.
    /// </summary>
    void 改色取色()
    {
        if (!OverlayState.GetEnabled())
        {
            AnnotationForm form = new AnnotationForm();
            form.SetShowCrosshair(false);
            form.SetEditMode(false);
            form.InitializeCapture();
            form.SetMode(StringTable.ays(1503818456));
            form.ShowDialog();
        }
    }
    void 超级取色钢笔()
    {
        if (!OverlayState.GetEnabled())
        {
            OverlayState.SetTheme(ShapeKind.None);
            AnnotationForm form = new AnnotationForm();
            form.SetShowCrosshair(true);
            form.SetEditMode(false);
            form.InitializeCapture();
            form.SetMode(StringTable.ays(1503818456));
            form.ShowDialog();
        }
    }
    /// <summary>
    /// This is the only mode that passes a different SetMode string and calls ShowOptions before
    /// the modal ShowDialog.
    /// </summary>
    void 文档识别()
    {
        if (!OverlayState.GetEnabled())
        {
            OverlayState.SetTheme(ShapeKind.None);
            AnnotationForm form = new AnnotationForm();
            form.SetShowCrosshair(false);
            form.SetEditMode(false);
            form.InitializeCapture();
            form.SetMode(StringTable.ays(1503819545));
            form.ShowOptions();
            form.ShowDialog();
        }
    }
    /// <summary>
    /// SetShowCrosshair is not called here, so the form's own default applies, while edit mode is
    /// switched on.
    /// </summary>
    void 截图窗口()
    {
        if (!OverlayState.GetEnabled())
        {
            OverlayState.SetTheme(ShapeKind.None);
            AnnotationForm form = new AnnotationForm();
            form.SetEditMode(true);
            form.InitializeCapture();
            form.SetMode(StringTable.ays(1503818456));
            form.ShowDialog();
        }
    }
    void 光圈取色()
    {
        if (!OverlayState.GetEnabled())
        {
            // Only this mode sets the ellipse theme and calls SetColorPickActive(true).
            OverlayState.SetTheme(ShapeKind.Ellipse);
            AnnotationForm form = new AnnotationForm();
            form.SetEditMode(true);
            form.SetColorPickActive(true);
            form.InitializeCapture();
            form.SetMode(StringTable.ays(1503818456));
            form.ShowDialog();
        }
    }
    /// <summary>
    /// Right and bottom are edge coordinates, not a width and height. For example, left 0, top 0,
    /// right 100, bottom 40 with diameter 10 puts the corner arcs at (0,0), (90,0), (90,30) and
    /// (0,30), starting at 180° and going clockwise; CloseAllFigures then joins the arcs with
    /// straight edges.
    /// </summary>
    public static void AddRoundedRectangle(GraphicsPath path, int left, int top, int right, int bottom, int diameter)
    {
        path.AddArc(left, top, diameter, diameter, 180f, 90f);
        path.AddArc(right - diameter, top, diameter, diameter, 270f, 90f);
        path.AddArc(right - diameter, bottom - diameter, diameter, diameter, 0f, 90f);
        path.AddArc(left, bottom - diameter, diameter, diameter, 90f, 90f);
        path.CloseAllFigures();
    }
    void ColorPickerFormLoad(object sender, EventArgs e)
    {
    }
    void 取色_Click(object sender, EventArgs e)
    {
        this.改色取色();
    }
    void 超级取色钢笔_Click(object sender, EventArgs e)
    {
        超级取色钢笔();
    }
    void 光圈取色_Click(object sender, EventArgs e)
    {
        光圈取色();
    }
    void 文档识图_Click(object sender, EventArgs e)
    {
        文档识别();
    }
    void Button6Click(object sender, EventArgs e)
	{
		剪贴();
	}
	void BtnQuitClick(object sender, EventArgs e)
	{
		Close();
	}
    #region 添加全局快捷键
    /// <summary>
    /// 重写default消息
    /// </summary>
    protected override void WndProc(ref Message m)
    {
        switch (m.Msg)
        {
            case 0x0312:
                WM_HOTKEY(m);
                break;
        }
        // Every message, hotkeys included, still goes on to the base handler after the switch.
        base.WndProc(ref m);
    }

    private void WM_HOTKEY(Message m)
    {
        // WParam carries the id the hotkey was registered with. Ids 102 and 101 must match the
        // ones passed to HotKeyHelper2.UnregisterHotKey in ColorPickerFormFormClosing.
        IntPtr n = m.WParam;
        // The id is turned into its decimal text, so the cases compare against strings such as
        // "102".
        string key = n.ToString();
        switch (key)
        {
            case "102":
                截图窗口();
                break;
            case "101":
                剪贴();
                break;
        }
    }
    #endregion
    #region ColoreMethod
    /// <summary>
    /// Returns black and false for null or empty text. The text is otherwise trimmed, full-width
    /// commas become ',' and every '#' is removed. Three comma parts are read as decimal R,G,B, so
    /// "255, 128, 0" gives (255,128,0), because Convert.ToInt32 accepts surrounding spaces.
    /// Otherwise the stripped text must be six hex digits whose trimmed form starts with '#'.
    /// </summary>
    public bool TryParseColor(string changedColor, out Color red)
    {
        bool succeeded;
        if (changedColor == string.Empty || changedColor == null)
        {
            red = Color.FromArgb(0, 0, 0);
            succeeded = false;
        }
        else
        {
            string changed1;
            changed1 = changedColor.Trim();
            changedColor = changed1.Replace('，', ',').Replace("#", string.Empty);
            red = Color.FromArgb(0, 0, 0);
            string[] teals;

            // Since '#' is already removed, "#1,2,3" is also taken as decimal RGB.
            teals = changedColor.Split(new[] { ',' });
            if (teals.Length == 3)
            {
                try
                {
                    int cyan, green, blue;
                    cyan = Convert.ToInt32(teals[0]);
                    green = Convert.ToInt32(teals[1]);
                    blue = Convert.ToInt32(teals[2]);
                    // A part outside 0–255, as in "300,0,0", makes Color.FromArgb throw; the empty
                    // catch then falls through to return false.
                    red = Color.FromArgb(cyan, green, blue);
                    succeeded = true;
                    return succeeded;
                }
                catch { }
            }
            else
            {
                try
                {
                    // The '#' test and the length both use the trimmed text, so " #FF8000" is
                    // accepted.
                    if (changedColor.Length == 6 && changed1.Substring(0, 1) == "#")
                    {
                        int cyan, green, blue;
                        // Each pair is read as hex: "#FF8000" gives FF = 255, 80 = 128, 00 = 0.
                        cyan = int.Parse(changedColor.Substring(0, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                        green = int.Parse(changedColor.Substring(2, 2), System.Globalization.NumberStyles.AllowHexSpecifier); ; //转换十六进制   
                        blue = int.Parse(changedColor.Substring(4, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                        red = Color.FromArgb(cyan, green, blue);
                        succeeded = true;
                        return succeeded;
                    }
                }
                catch
                {
                    // Non-hex digits, as in "#GG0000", make int.Parse throw, and the method ends
                    // here with false.
                    succeeded = false;
                    return succeeded;
                }
            }
            // Reached when the three parts fail to convert, or when the text fits neither form, as
            // with "abc" or "FF8000" without a '#'.
            succeeded = false;
        }
        return succeeded;
    }

    /// <summary>
    /// Builds a new bitmap, 150×60 scaled by DpiHelper, that the caller owns. It has a white
    /// background with a top band filled in the given color and two black text rows for the RGB and
    /// hex forms. At an unscaled height of 60, the band is 10 pixels high and the text rows start
    /// at 15 and 35, each 20 pixels tall.
    /// </summary>
    public static Bitmap RenderColorSwatch(Color color)
    {
        Bitmap bmp = new Bitmap(DpiHelper.ScaleByDpi(150), DpiHelper.ScaleByDpi(60));
        using (Graphics g = Graphics.FromImage(bmp))
        using (SolidBrush br = new SolidBrush(Color.White))
        using (SolidBrush white = new SolidBrush(color))
        {
            Rectangle fill, old;
            float size = 10.5F;
            Rectangle rect, rect1;
            RectangleF rect2;
            StringFormat sf;
            sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Near;
            Font font = new Font("Microsoft YaHei", size, FontStyle.Regular);
            fill = new Rectangle(0, 0, bmp.Width, bmp.Height);
            DrawingExtensions.Resize(fill, 2, 2);
            old = fill;
            old.Offset(-1, -1);
            g.FillRectangle(br, new Rectangle(-1, -1, old.Width + 2, old.Height + 2));

            rect = new Rectangle(-1, -1, old.Width + 2, old.Height / 6);
            g.FillRectangle(white, rect);

            rect1 = new Rectangle(0, old.Height / 4, old.Width, old.Height / 3);
            g.DrawString("RGB: " + ToRgbString(color), font, new SolidBrush(Color.Black), rect1, sf);
            rect2 = new Rectangle(0, old.Height / 3 + old.Height / 4, old.Width, old.Height / 3);
            g.DrawString("16进制: " + ToHexString(color), font, new SolidBrush(Color.Black), rect2, sf);
        }
        return bmp;
    }
    private static string ToHexString(Color it)
    {
        // Gives two uppercase hex digits per channel after a '#': (255,128,0) becomes "#FF8000",
        // which TryParseColor reads back to the same color.
        string hex ="#" + String.Format("{0:X2}{1:X2}{2:X2}", it.R, it.G, it.B).ToUpper();
        return hex;
    }
    /// <summary>
    /// Same digits as ToHexString but without the leading '#': (255,128,0) gives "FF8000".
    /// </summary>
    public static string FormatHexValue(Color it)
    {
        string alfa = string.Format("{0:X2}{1:X2}{2:X2}", it.R, it.G, it.B);

        return alfa;
    }
    private static string ToRgbString(Color it)
    {
        // Joins R, G and B with the separator text from StringTable, matching the "RGB: " row of
        // the swatch.
        string rgb = it.R.ToString() + StringTable.ays(1503815124) + it.G.ToString() + StringTable.ays(1503815124) + it.B.ToString();
        return rgb;
    }
    /// <summary>
    /// A bitmap on the clipboard takes priority and opens a preview. Otherwise any text is tried as
    /// a color. When there is neither text nor a bitmap, clipboard stays empty, TryParseColor
    /// fails, and nothing is shown.
    /// </summary>
    private void 剪贴()
    {
        string clipboard=string.Empty;
        System.Windows.Forms.IDataObject iData = Clipboard.GetDataObject();//获取剪切板  
        if (iData.GetDataPresent(DataFormats.Bitmap))
        {
            Image image = (Bitmap)iData.GetData(System.Windows.Forms.DataFormats.Bitmap);
            CapturePreviewForm eyeglass = new CapturePreviewForm(image);
            eyeglass.Show();
        }
        else
        {
            if (iData.GetDataPresent(DataFormats.Text))
            {
                clipboard = (string)iData.GetData(DataFormats.Text);//将剪切板内容读取  
            }
            Color colour;
            if (TryParseColor(clipboard, out colour))
            {
                // The parsed color and both of its text forms are stored in RenderSettings before
                // the swatch window opens.
                RenderSettings.SetHighlightColor(colour);
                RenderSettings.SetLabel(ToRgbString(colour));
                RenderSettings.SetCaption(ToHexString(colour));
                Image image = RenderColorSwatch(colour);
                ImageViewForm colors_Color = new ImageViewForm(image);
                colors_Color.Show();
            }
            else if (clipboard != string.Empty)
            {
                MessageForm clipboard1 = new MessageForm();
                clipboard1.Show();
            }
        }
    }

    private void ColorPickerFormFormClosing(object sender, FormClosingEventArgs e)
    {
        // A missing native library or entry point is swallowed so that closing the form still goes
        // ahead.
        try
        {
            HotKeyHelper2.UnregisterHotKey(this.Handle, 102);
            HotKeyHelper2.UnregisterHotKey(this.Handle, 101);//删除注册的快捷键
        }
        catch (DllNotFoundException)
        {
        }
        catch (EntryPointNotFoundException)
        {
        }
    }
    #endregion
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    void InitializeComponent()
    {
        this.button2 = new FlatButton2();
        this.button3 = new FlatButton2();
        this.button4 = new FlatButton2();
        this.button5 = new FlatButton2();
        this.button6 = new FlatButton2();
        this.button7 = new FlatButton2();
        this.button8 = new FlatButton2();
        this.control1 = new Control();
        this.control2 = new Control();
        this.control3 = new Control();
        this.control4 = new Control();
        this.control5 = new Control();
        this.control6 = new Control();
        this.SuspendLayout();
        // 
        // button2
        // 
        this.button2.FlatStyle = FlatStyle.Flat;
        this.button2.SetBorder(true);
        this.button2.SetItemNames(null);
        this.button2.Location = new Point(40, 25);
        this.button2.Margin = new Padding(5);
        this.button2.Name = StringTable.ays(1503815214);
        this.button2.Size = new Size(103, 42);
        this.button2.TabIndex = 0;
        this.button2.Text = StringTable.ays(1503815228);
        this.button2.UseVisualStyleBackColor = false;
        this.button2.Click += new EventHandler(this.Button1Click);
        // 
        // button3
        // 
        this.button3.FlatStyle = FlatStyle.Flat;
        this.button3.SetBorder(true);
        this.button3.SetItemNames(null);
        this.button3.Location = new Point(40, 332);
        this.button3.Margin = new Padding(5);
        this.button3.Name = StringTable.ays(1503815179);
        this.button3.Size = new Size(103, 42);
        this.button3.TabIndex = 4;
        this.button3.Text = StringTable.ays(1503815193);
        this.button3.UseVisualStyleBackColor = false;
        this.button3.Click += new EventHandler(this.Button6Click);
        // 
        // button4
        // 
        this.button4.FlatStyle = FlatStyle.Flat;
        this.button4.SetBorder(true);
        this.button4.SetItemNames(null);
        this.button4.Location = new Point(40, 101);
        this.button4.Margin = new Padding(5);
        this.button4.Name = StringTable.ays(1503815188);
        this.button4.Size = new Size(103, 42);
        this.button4.TabIndex = 5;
        this.button4.Text = StringTable.ays(1503815266);
        this.button4.UseVisualStyleBackColor = false;
        this.button4.Click += new EventHandler(this.取色_Click);
        // 
        // button5
        // 
        this.button5.FlatStyle = FlatStyle.Flat;
        this.button5.SetBorder(true);
        this.button5.SetItemNames(null);
        this.button5.Location = new Point(40, 176);
        this.button5.Margin = new Padding(5);
        this.button5.Name = StringTable.ays(1503815281);
        this.button5.Size = new Size(103, 42);
        this.button5.TabIndex = 6;
        this.button5.Text = StringTable.ays(1503815247);
        this.button5.UseVisualStyleBackColor = false;
        this.button5.Click += new EventHandler(this.超级取色钢笔_Click);
        // 
        // button6
        // 
        this.button6.FlatStyle = FlatStyle.Flat;
        this.button6.SetBorder(true);
        this.button6.SetItemNames(null);
        this.button6.Location = new Point(40, 410);
        this.button6.Margin = new Padding(5);
        this.button6.Name = StringTable.ays(1503815260);
        this.button6.Size = new Size(103, 42);
        this.button6.TabIndex = 7;
        this.button6.Text = StringTable.ays(1503815338);
        this.button6.UseVisualStyleBackColor = false;
        this.button6.Click += new EventHandler(this.光圈取色_Click);
        // 
        // button7
        // 
        this.button7.FlatStyle = FlatStyle.Flat;
        this.button7.SetBorder(true);
        this.button7.SetItemNames(null);
        this.button7.Location = new Point(40, 252);
        this.button7.Margin = new Padding(5);
        this.button7.Name = StringTable.ays(1503815355);
        this.button7.Size = new Size(103, 42);
        this.button7.TabIndex = 8;
        this.button7.Text = StringTable.ays(1503815310);
        this.button7.UseVisualStyleBackColor = false;
        this.button7.Click += new EventHandler(this.文档识图_Click);
        // 
        // button8
        // 
        this.button8.FlatStyle = FlatStyle.Flat;
        this.button8.SetBorder(true);
        this.button8.SetItemNames(null);
        this.button8.Location = new Point(40, 488);
        this.button8.Margin = new Padding(5);
        this.button8.Name = StringTable.ays(1503815327);
        this.button8.Size = new Size(103, 42);
        this.button8.TabIndex = 9;
        this.button8.Text = StringTable.ays(1503815394);
        this.button8.UseVisualStyleBackColor = false;
        this.button8.Click += new EventHandler(this.BtnQuitClick);
        // 
        // control1
        // 
        this.control1.Location = new Point(0, 0);
        this.control1.Name = StringTable.ays(1503815421);
        this.control1.Size = new Size(0, 0);
        this.control1.TabIndex = 0;
        this.control1.Text = StringTable.ays(1503815421);
        // 
        // control2
        // 
        this.control2.Location = new Point(0, 0);
        this.control2.Name = StringTable.ays(1503815372);
        this.control2.Size = new Size(0, 0);
        this.control2.TabIndex = 0;
        this.control2.Text = StringTable.ays(1503815372);
        // 
        // control3
        // 
        this.control3.Location = new Point(0, 0);
        this.control3.Name = StringTable.ays(1503815387);
        this.control3.Size = new Size(0, 0);
        this.control3.TabIndex = 0;
        this.control3.Text = StringTable.ays(1503815387);
        // 
        // control4
        // 
        this.control4.Location = new Point(0, 0);
        this.control4.Name = StringTable.ays(1503815466);
        this.control4.Size = new Size(0, 0);
        this.control4.TabIndex = 0;
        this.control4.Text = StringTable.ays(1503815466);
        // 
        // control5
        // 
        this.control5.Location = new Point(0, 0);
        this.control5.Name = StringTable.ays(1503815481);
        this.control5.Size = new Size(0, 0);
        this.control5.TabIndex = 0;
        this.control5.Text = StringTable.ays(1503815481);
        // 
        // control6
        // 
        this.control6.Location = new Point(0, 0);
        this.control6.Name = StringTable.ays(1503815432);
        this.control6.Size = new Size(0, 0);
        this.control6.TabIndex = 0;
        this.control6.Text = StringTable.ays(1503815432);
        // 
        // ColorPickerForm
        // 
        this.AutoScaleDimensions = new SizeF(8F, 19F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.White;
        this.ClientSize = new Size(178, 568);
        this.Controls.Add(this.button8);
        this.Controls.Add(this.button7);
        this.Controls.Add(this.button6);
        this.Controls.Add(this.button5);
        this.Controls.Add(this.button4);
        this.Controls.Add(this.button3);
        this.Controls.Add(this.button2);
        this.Margin = new Padding(5, 8, 5, 8);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringTable.ays(1503815431);
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = StringTable.ays(1503818456);
        this.TopMost = true;
        this.FormClosing += new FormClosingEventHandler(this.ColorPickerFormFormClosing);
        this.Load += new EventHandler(this.ColorPickerFormLoad);
        this.ResumeLayout(false);
    }
}
