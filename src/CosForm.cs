using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Settings dialog for uploading to Tencent COS: secret id (bjr), secret key (bjn), bucket (bjp),
/// region (bjq) and path (bjo). The opener fills the boxes and reads them back when bjm is
/// clicked.
/// </summary>
public sealed class CosForm : Form
{
    public TextBox bjr;

    public TextBox bjn;

    public TextBox bjp;

    public TextBox bjq;

    public TextBox bjo;

    public Button bjm;

    public CosForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Adds one caption and its box on the row at top.
    /// </summary>
    private TextBox CreateRow(int top, string caption)
    {
        Label label = new Label();
        label.Text = caption;
        label.Location = new Point(20, top + 3);
        label.Size = new Size(90, 20);
        TextBox box = new TextBox();
        box.Location = new Point(110, top);
        box.Size = new Size(270, 26);
        this.Controls.Add(label);
        this.Controls.Add(box);
        return box;
    }

    private void InitializeComponent()
    {
        this.SuspendLayout();
        this.bjr = CreateRow(20, "SecretId");
        this.bjn = CreateRow(56, "SecretKey");
        this.bjp = CreateRow(92, "Bucket");
        this.bjq = CreateRow(128, "Region");
        this.bjo = CreateRow(164, "Path");
        this.bjm = new Button();
        this.bjm.Location = new Point(300, 206);
        this.bjm.Size = new Size(80, 28);
        this.bjm.Text = "保存";
        this.Controls.Add(this.bjm);
        this.BackColor = Color.White;
        this.ClientSize = new Size(400, 250);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "COS";
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
