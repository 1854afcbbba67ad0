/*
 * Builds a borderless Windows Forms window that draws its own title bar, caption buttons and
 * border. The designer routine creates a content panel that fills the form, a 32-pixel title bar
 * docked to the top of that panel, and three picture-box buttons docked right inside the bar. The
 * constructor then hooks dragging and the Shown handlers. On Load, the buttons get generated
 * icons, and their hover, click, leave and mouse-up events are routed to one shared HoverContext
 * that holds the form and the hover colour. Pressing the title bar drag-moves the window, each
 * activation reapplies a DWM frame setting, and the resize and paint handlers keep the colours,
 * the maximize icon and the outer border in step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public partial class CaptionForm : System.Windows.Forms.Form
{
    #region 窗体API
    /// <summary>
    /// Imported from user32 so StartDrag can release the mouse capture held by the title bar before
    /// sending its move message.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
    public static extern bool ReleaseCapture();

    /// <summary>
    /// Declared with int parameters; StartDrag passes a message, a command value and zero.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
    public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
    #endregion

    public bool IsDraggable = true;
    public PictureBox MinimizeButton;
    public PictureBox MaximizeButton;
    public PictureBox CloseButton;
    public Control TitleBar;
    public Control ContentPanel;

    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// InitializeComponent has to run first because it creates TitleBar, whose MouseDown is hooked
    /// right after. The scale mode and font are then set again over the designer values. The two
    /// Shown handlers run in the order they are attached: bring to front, then reduce the padding.
    /// </summary>
    public CaptionForm()
    {
        InitializeComponent();
        this.Shown += new System.EventHandler(this.CaptionForm_Shown);
        this.TitleBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseDown);
        // 
        // DSkinForm
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Font = new System.Drawing.Font("微软雅黑", 10F);
        this.BackgroundImage = null;
        this.Shown += new System.EventHandler(this.CaptionForm_ShownPadding);
    }

    /// <summary>
    /// 美化窗口，设置阴影
    /// </summary>
    /// <param name="e"></param>
    protected override void OnActivated(EventArgs e)
    {
        // The base call raises the Activated event before the DWM calls below, and those calls are
        // repeated on every activation, not only the first.
        base.OnActivated(e);

        int i = 2;
        // The last argument is the size in bytes of the int passed by reference.
        DwmNative.DwmSetWindowAttribute(this.Handle, 2, ref i, 4);

        // A one-pixel top margin with zero on the other sides extends the frame into the client
        // area along the top edge only.
        DwmNative.CompositionAttributeData pMarInset = new DwmNative.CompositionAttributeData { topHeight = 1, left = 0, right = 0, bottom = 0 };

        DwmNative.DwmExtendFrameIntoClientArea(this.Handle, ref pMarInset);
    }

    #region 窗口API函数

    /// <summary>
    /// Releases capture, then sends the message to the form's own handle so the window follows the
    /// pointer. If user32 or either entry point cannot be loaded, the exceptions are caught and the
    /// press simply does nothing.
    /// </summary>
    protected void StartDrag()
    {
        try
        {
            ReleaseCapture();
            SendMessage(this.Handle, 0x112, 0xf012, 0);
        }
        catch (DllNotFoundException) { }
        catch (EntryPointNotFoundException) { }
    }


    #endregion

    #region 标题栏事件

    /// <summary>
    /// 控制按钮显示隐藏
    /// </summary>
    public void HideButtons()
    {
        // Only minimize and maximize are hidden; the close button is left as it is.
        MinimizeButton.Visible = false;
        MaximizeButton.Visible = false;
    }

    /// <summary>
    /// 窗口加载时设置标题栏按钮
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CaptionForm_Load(object sender, EventArgs e)
    {
        // One HoverContext serves all three buttons, so their handlers share the same owner form
        // and hover colour.
        HoverContext bo = new HoverContext();
        bo.Owner = this;

        #region 窗口最大化绘制
        System.Windows.Forms.Screen getScreen = System.Windows.Forms.Screen.FromHandle(this.Handle);

        // Capping MaximizedBounds to the working area of the screen holding the window keeps the
        // maximized borderless form from covering the taskbar.
        this.MaximizedBounds = getScreen.WorkingArea;
        #endregion

        // The same light grey goes to the shared idle border colour and to the hover colour, so
        // the two agree.
        Color color = System.Drawing.Color.FromArgb(230, 230, 230);
        SharedState.SetIdleBorderColor(color);
        bo.HoverColor = color;

        #region 图片按钮
        // Icons are drawn against the title bar's background colour as read at load time, so each
        // button blends into the bar.
        CloseButton.Image = IconFactory2.CloseIcon(TitleBar.BackColor);
        CloseButton.MouseHover += new EventHandler(bo.CloseButtonHover);
        CloseButton.Click += new EventHandler(bo.CloseButtonClick);
        CloseButton.MouseLeave += new EventHandler(bo.CloseButtonLeave);
        CloseButton.MouseUp += new MouseEventHandler(bo.CloseButtonMouseUp);

        // false gives the maximize icon its untoggled form; CaptionForm_Resize sets the same image
        // again when the window returns to Normal.
        MaximizeButton.Image = IconFactory2.SquareToggleIcon(TitleBar.BackColor, false);
        MaximizeButton.MouseHover += new EventHandler(bo.MaximizeButtonHover);
        MaximizeButton.Click += new EventHandler(bo.MaximizeButtonClick);
        MaximizeButton.MouseLeave += new EventHandler(bo.MaximizeButtonLeave);
        MaximizeButton.MouseUp += new MouseEventHandler(bo.MaximizeButtonMouseUp);

        MinimizeButton.Image = IconFactory2.CrossFillIcon(TitleBar.BackColor);
        MinimizeButton.MouseHover += new EventHandler(bo.MinimizeButtonHover);
        MinimizeButton.Click += new EventHandler(bo.MinimizeButtonClick);
        MinimizeButton.MouseLeave += new EventHandler(bo.MinimizeButtonLeave);
        MinimizeButton.MouseUp += new MouseEventHandler(bo.MinimizeButtonMouseUp);
        #endregion

    }

    /// <summary>
    /// 绘制标题
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void TitleBar_Paint(object sender, PaintEventArgs e)
    {
        // The brush uses the title bar's text colour and is disposed in the finally block even if
        // drawing throws.
        Brush brush = new SolidBrush(this.TitleBar.ForeColor);

        try
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // While the form's Text is still the literal "DSkinForm", the title bar's own Text is
            // drawn; any other form Text is drawn instead. Either way the text starts at a
            // DPI-scaled offset of 6 from the bar's top-left corner.
            if (this.Text == "DSkinForm")
            {
                e.Graphics.DrawString(TitleBar.Text, this.Font, brush,
                                      new Point(DpiHelper.ScaleByDpi(6), DpiHelper.ScaleByDpi(6)));
            }
            else
            {
                e.Graphics.DrawString(this.Text, this.Font, brush,
                                          new Point(DpiHelper.ScaleByDpi(6), DpiHelper.ScaleByDpi(6)));
            }
        }
        finally
        {
            brush.Dispose();
        }
    }




    #endregion



    private void CaptionForm_Resize(object sender, EventArgs e)
    {
        // Maximized switches the form background to grey 248. A return to Normal redraws the
        // maximize icon in its untoggled form. Minimized changes nothing.
        bool isResizem = this.WindowState == System.Windows.Forms.FormWindowState.Maximized;
        //窗口最大化绘制
        if (isResizem)
        {
            this.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
        }
        else
        {
            bool isOpenning = this.WindowState == FormWindowState.Normal;

            if (isOpenning)
            {
                MaximizeButton.Image = IconFactory2.SquareToggleIcon(TitleBar.BackColor, false);
            }
        }
    }

    /// <summary>
    /// 窗口边的边框
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CaptionForm_Paint(object sender, PaintEventArgs e)
    {
        // A 2-pixel grey pen outlines a rectangle the full size of the form from the client
        // origin; the pen is disposed right after drawing.
        Pen pen1 = new Pen(Color.FromArgb(200, 200, 200), 2f);
        e.Graphics.DrawRectangle(pen1, 0, 0, this.Width, this.Height);
        pen1.Dispose();
    }

    private void ContentPanel_Paint(object sender, PaintEventArgs e)
    {
    }


    /// <summary>
    /// Layout is suspended while the controls are built and resumed at the end without forcing a
    /// layout pass. The buttons are added to TitleBar in the order minimize, maximize, close, and
    /// docking is applied in reverse order, so close takes the far right. With the bar 444 wide and
    /// 2 pixels of right padding, close spans x 414 to 442, maximize 386 to 414 and minimize 358 to
    /// 386, matching the locations below. No border and no control box leave the caption to this
    /// class.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CaptionForm));
        this.ContentPanel = new System.Windows.Forms.Control();
        this.TitleBar = new System.Windows.Forms.Control();
        this.MinimizeButton = new System.Windows.Forms.PictureBox();
        this.MaximizeButton = new System.Windows.Forms.PictureBox();
        this.CloseButton = new System.Windows.Forms.PictureBox();
        this.ContentPanel.SuspendLayout();
        this.TitleBar.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.MinimizeButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.MaximizeButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).BeginInit();
        this.SuspendLayout();
        // 
        // ContentPanel
        // 
        this.ContentPanel.BackColor = System.Drawing.Color.White;
        this.ContentPanel.Controls.Add(this.TitleBar);
        this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.ContentPanel.Font = new System.Drawing.Font("微软雅黑", 10F);
        this.ContentPanel.Location = new System.Drawing.Point(4, 4);
        this.ContentPanel.Margin = new System.Windows.Forms.Padding(1);
        this.ContentPanel.Name = "MainPanel";
        this.ContentPanel.Size = new System.Drawing.Size(444, 367);
        this.ContentPanel.TabIndex = 2;
        this.ContentPanel.Text = "MainPanel";
        this.ContentPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.ContentPanel_Paint);
        // 
        // TitleBar
        // 
        this.TitleBar.BackColor = System.Drawing.Color.White;
        this.TitleBar.Controls.Add(this.MinimizeButton);
        this.TitleBar.Controls.Add(this.MaximizeButton);
        this.TitleBar.Controls.Add(this.CloseButton);
        this.TitleBar.Dock = System.Windows.Forms.DockStyle.Top;
        this.TitleBar.Font = new System.Drawing.Font("微软雅黑", 11F);
        this.TitleBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
        this.TitleBar.Location = new System.Drawing.Point(0, 0);
        this.TitleBar.Name = "TitlePanel";
        this.TitleBar.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
        this.TitleBar.Size = new System.Drawing.Size(444, 32);
        this.TitleBar.TabIndex = 1;
        this.TitleBar.Paint += new System.Windows.Forms.PaintEventHandler(this.TitleBar_Paint);
        // 
        // MinimizeButton
        // 
        this.MinimizeButton.BackColor = System.Drawing.Color.White;
        this.MinimizeButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.MinimizeButton.Location = new System.Drawing.Point(358, 0);
        this.MinimizeButton.Margin = new System.Windows.Forms.Padding(0);
        this.MinimizeButton.Name = "CloseButton";
        this.MinimizeButton.Size = new System.Drawing.Size(28, 32);
        this.MinimizeButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.MinimizeButton.TabIndex = 1;
        this.MinimizeButton.TabStop = false;
        // 
        // MaximizeButton
        // 
        this.MaximizeButton.BackColor = System.Drawing.Color.White;
        this.MaximizeButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.MaximizeButton.Location = new System.Drawing.Point(386, 0);
        this.MaximizeButton.Margin = new System.Windows.Forms.Padding(0);
        this.MaximizeButton.Name = "FormState";
        this.MaximizeButton.Size = new System.Drawing.Size(28, 32);
        this.MaximizeButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.MaximizeButton.TabIndex = 2;
        this.MaximizeButton.TabStop = false;
        // 
        // CloseButton
        // 
        this.CloseButton.BackColor = System.Drawing.Color.White;
        this.CloseButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.CloseButton.Location = new System.Drawing.Point(414, 0);
        this.CloseButton.Margin = new System.Windows.Forms.Padding(1);
        this.CloseButton.Name = "MaxButton";
        this.CloseButton.Size = new System.Drawing.Size(28, 32);
        this.CloseButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.CloseButton.TabIndex = 3;
        this.CloseButton.TabStop = false;
        // 
        // DSkinForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
        this.BackColor = System.Drawing.Color.White;
        this.ClientSize = new System.Drawing.Size(452, 375);
        this.ControlBox = false;
        this.Controls.Add(this.ContentPanel);
        this.Font = new System.Drawing.Font("微软雅黑", 10F);
        this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(30, 30);
        this.Name = "DSkinForm";
        this.Padding = new System.Windows.Forms.Padding(4);
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "星河技术支持";
        this.Load += new System.EventHandler(this.CaptionForm_Load);
        this.Paint += new System.Windows.Forms.PaintEventHandler(this.CaptionForm_Paint);
        this.Resize += new System.EventHandler(this.CaptionForm_Resize);
        this.ContentPanel.ResumeLayout(false);
        this.TitleBar.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.MinimizeButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.MaximizeButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).EndInit();
        this.ResumeLayout(false);

    }
    /// <summary>
    /// 释放资源
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        // The container is disposed only on an explicit dispose, not from a finalizer;
        // base.Dispose runs in both cases.
        if ((disposing) && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void CaptionForm_Shown(object sender, EventArgs e)
    {
        // Raises the form to the top of the z-order when it first appears.
        this.BringToFront();

    }

    private void TitleBar_MouseDown(object sender, MouseEventArgs e)
    {
        //移动窗体
        StartDrag();
    }

    private void CaptionForm_ShownPadding(object sender, EventArgs e)
    {
        // Once shown, the designer's 4-pixel padding drops to 1, leaving a one-pixel band of form
        // around ContentPanel where the form's painted border shows.
        this.Padding = new System.Windows.Forms.Padding(1);
    }

    private sealed partial class HoverContext
    {
        /// <summary>
        /// Set in CaptionForm_Load before any button handler is attached, so those handlers can
        /// reach the form.
        /// </summary>
        public CaptionForm Owner;

        /// <summary>
        /// Receives the light grey chosen in CaptionForm_Load.
        /// </summary>
        public Color HoverColor;



    }

}
