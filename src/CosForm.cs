using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Settings dialog for uploading to Tencent COS: secret id, secret key, bucket, region and path.
/// The opener fills the boxes and reads them back when SaveButton is clicked.
/// </summary>
public sealed class CosForm : Form
{
    public TextBox SecretIdBox;

    public TextBox SecretKeyBox;

    public TextBox BucketBox;

    public TextBox RegionBox;

    public TextBox PathBox;

    public Button SaveButton;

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

    /// <summary>
    /// These positions are raw pixels and are not passed through DpiHelper, unlike the
    /// ControlFactory dialogs.
    /// </summary>
    private void InitializeComponent()
    {
        this.SuspendLayout();
        this.SecretIdBox = CreateRow(20, "SecretId");
        this.SecretKeyBox = CreateRow(56, "SecretKey");
        this.BucketBox = CreateRow(92, "Bucket");
        this.RegionBox = CreateRow(128, "Region");
        this.PathBox = CreateRow(164, "Path");
        this.SaveButton = new Button();
        this.SaveButton.Location = new Point(300, 206);
        this.SaveButton.Size = new Size(80, 28);
        this.SaveButton.Text = "保存";
        this.Controls.Add(this.SaveButton);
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
