using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Key dialog with up to four labelled rows, for engines that take more than two values. The
/// first link opens FirstUrl (where a key is applied for) and the second SecondUrl (the help
/// page). The opener fills the rows and reads them back when OkButton is clicked.
/// </summary>
public sealed class LinkDialog : Form
{
    /// <summary>
    /// The opener sets this before the first link can be clicked.
    /// </summary>
    public string FirstUrl;

    public string SecondUrl;

    public Panel FirstRowPanel;

    public Panel SecondRowPanel;

    public Panel ThirdRowPanel;

    public Panel FourthRowPanel;

    public Label FirstRowLabel;

    public Label SecondRowLabel;

    public Label ThirdRowLabel;

    public Label FourthRowLabel;

    public TextBox FirstRowBox;

    public TextBox SecondRowBox;

    public TextBox ThirdRowBox;

    public TextBox FourthRowBox;

    public Button OkButton;

    private LinkLabel firstLink;

    private LinkLabel secondLink;

    public LinkDialog()
    {
        InitializeComponent();
    }

    private void FirstLink_Click(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Opens whatever FirstUrl holds when the link is clicked.
        Process.Start(FirstUrl);
    }

    private void SecondLink_Click(object sender, LinkLabelLinkClickedEventArgs e)
    {
        Process.Start(SecondUrl);
    }

    /// <summary>
    /// Builds one row: a caption on the left and the text box filling the rest of the panel.
    /// </summary>
    private Panel CreateRow(int top, Label label, TextBox box, string caption)
    {
        Panel panel = new Panel();
        label.Text = caption;
        label.Dock = DockStyle.Left;
        // A fixed 90-pixel caption leaves the box 290 of the panel's 380 pixels.
        label.Width = 90;
        label.TextAlign = ContentAlignment.MiddleLeft;
        box.Dock = DockStyle.Fill;
        // The box is added before the label because docking runs in reverse add order: the label
        // takes the left edge first and the filled box takes the rest.
        panel.Controls.Add(box);
        panel.Controls.Add(label);
        panel.Location = new Point(20, top);
        panel.Size = new Size(380, 26);
        this.Controls.Add(panel);
        return panel;
    }

    /// <summary>
    /// The rows are 26 high with tops at 20, 56, 92 and 128, which is 36 apart with 10 pixels
    /// between rows; links and button sit below at 170 to 176.
    /// </summary>
    private void InitializeComponent()
    {
        this.FirstRowLabel = new Label();
        this.SecondRowLabel = new Label();
        this.ThirdRowLabel = new Label();
        this.FourthRowLabel = new Label();
        this.FirstRowBox = new TextBox();
        this.SecondRowBox = new TextBox();
        this.ThirdRowBox = new TextBox();
        this.FourthRowBox = new TextBox();
        this.OkButton = new Button();
        this.firstLink = new LinkLabel();
        this.secondLink = new LinkLabel();
        this.SuspendLayout();
        this.FirstRowPanel = CreateRow(20, this.FirstRowLabel, this.FirstRowBox, "AppId");
        this.SecondRowPanel = CreateRow(56, this.SecondRowLabel, this.SecondRowBox, "SecretId");
        this.ThirdRowPanel = CreateRow(92, this.ThirdRowLabel, this.ThirdRowBox, "SecretKey");
        this.FourthRowPanel = CreateRow(128, this.FourthRowLabel, this.FourthRowBox, "UserId");
        // 
        // firstLink
        // 
        this.firstLink.AutoSize = true;
        this.firstLink.Location = new Point(20, 176);
        this.firstLink.Text = "申请密钥";
        this.firstLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.FirstLink_Click);
        // 
        // secondLink
        // 
        this.secondLink.AutoSize = true;
        this.secondLink.Location = new Point(110, 176);
        this.secondLink.Text = "使用说明";
        this.secondLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.SecondLink_Click);
        // 
        // OkButton
        // 
        this.OkButton.Location = new Point(320, 170);
        this.OkButton.Size = new Size(80, 28);
        this.OkButton.Text = "确定";
        // 
        // LinkDialog
        // 
        this.BackColor = Color.White;
        this.ClientSize = new Size(420, 215);
        this.Controls.Add(this.firstLink);
        this.Controls.Add(this.secondLink);
        this.Controls.Add(this.OkButton);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
