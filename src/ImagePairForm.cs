/*
 * A fixed-size caption window showing two stretched images side by side. A mouse press on either
 * image forwards its location to ControlExtensions.ForwardMouseDown, and a user close only hides
 * the window so it can be shown again.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class ImagePairForm : CaptionForm
{
    private IContainer components = null;

    private PictureBox leftPictureBox;

    private PictureBox rightPictureBox;

    public ImagePairForm()
    {
        InitializeComponent();
        HideButtons();
        rightPictureBox.MouseDown += RightPictureBox_MouseDown;
        leftPictureBox.MouseDown += LeftPictureBox_MouseDown;
        // Hide runs for every close reason, but only a user close is cancelled; closes for other
        // reasons, such as application exit, still proceed.
        FormClosing += (object obj, FormClosingEventArgs e) =>
        {
            Hide();
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        };
    }

    protected override void Dispose(bool disposing)
    {
        bool flag = disposing && components != null;
        if (flag)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImagePairForm));
        leftPictureBox = new System.Windows.Forms.PictureBox();
        rightPictureBox = new System.Windows.Forms.PictureBox();
        ((System.ComponentModel.ISupportInitialize)MinimizeButton).BeginInit();
        ((System.ComponentModel.ISupportInitialize)MaximizeButton).BeginInit();
        ((System.ComponentModel.ISupportInitialize)CloseButton).BeginInit();
        TitleBar.SuspendLayout();
        ContentPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)leftPictureBox).BeginInit();
        ((System.ComponentModel.ISupportInitialize)rightPictureBox).BeginInit();
        SuspendLayout();
        MinimizeButton.Image = (System.Drawing.Image)resources.GetObject(StringTable.ays(1503807929));
        MinimizeButton.Location = new System.Drawing.Point(282, 0);
        MaximizeButton.Image = (System.Drawing.Image)resources.GetObject(StringTable.ays(1503807885));
        MaximizeButton.Location = new System.Drawing.Point(310, 0);
        CloseButton.Image = (System.Drawing.Image)resources.GetObject(StringTable.ays(1503807889));
        CloseButton.Location = new System.Drawing.Point(338, 0);
        TitleBar.Size = new System.Drawing.Size(368, 32);
        ContentPanel.Location = new System.Drawing.Point(1, 1);
        ContentPanel.Size = new System.Drawing.Size(368, 277);
        ContentPanel.Controls.Add(leftPictureBox);
        ContentPanel.Controls.SetChildIndex(leftPictureBox, 0);
        ContentPanel.Controls.Add(rightPictureBox);
        ContentPanel.Controls.SetChildIndex(rightPictureBox, 0);
        leftPictureBox.Dock = System.Windows.Forms.DockStyle.Left;
        leftPictureBox.Image = (System.Drawing.Image)Resources2.GetBitmap22();
        leftPictureBox.Location = new System.Drawing.Point(0, 32);
        leftPictureBox.Name = StringTable.ays(1503851094);
        leftPictureBox.Size = new System.Drawing.Size(180, 245);
        leftPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        leftPictureBox.TabIndex = 6;
        leftPictureBox.TabStop = false;
        rightPictureBox.Dock = System.Windows.Forms.DockStyle.Left;
        rightPictureBox.Image = (System.Drawing.Image)Resources2.GetBitmap02();
        rightPictureBox.Location = new System.Drawing.Point(180, 32);
        rightPictureBox.Name = StringTable.ays(1503814181);
        rightPictureBox.Size = new System.Drawing.Size(180, 245);
        rightPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        rightPictureBox.TabIndex = 5;
        rightPictureBox.TabStop = false;
        AutoScaleDimensions = new System.Drawing.SizeF(8f, 19f);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(370, 279);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        MinimumSize = new System.Drawing.Size(30, 39);
        Name = StringTable.ays(1503851192);
        Padding = new System.Windows.Forms.Padding(1);
        Text = StringTable.ays(1503851188);
        ((System.ComponentModel.ISupportInitialize)MinimizeButton).EndInit();
        ((System.ComponentModel.ISupportInitialize)MaximizeButton).EndInit();
        ((System.ComponentModel.ISupportInitialize)CloseButton).EndInit();
        TitleBar.ResumeLayout(false);
        ContentPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)leftPictureBox).EndInit();
        ((System.ComponentModel.ISupportInitialize)rightPictureBox).EndInit();
        ResumeLayout(false);
    }

    private void RightPictureBox_MouseDown(object sender, MouseEventArgs e)
    {
        ControlExtensions.ForwardMouseDown(rightPictureBox, e.Location);
    }

    private void LeftPictureBox_MouseDown(object sender, MouseEventArgs e)
    {
        ControlExtensions.ForwardMouseDown(leftPictureBox, e.Location);
    }
}
