using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// One-box dialog for the SM.MS upload token. The opener fills inputBox and reads it back when
/// cancelButton, the dialog's only button, is clicked.
/// </summary>
public sealed class AboutDialog : Form
{
    public TextBox inputBox;

    /// <summary>
    /// This class attaches no Click handler to this button and never sets DialogResult.
    /// </summary>
    public Button cancelButton;

    private Label captionLabel;

    public AboutDialog()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        this.captionLabel = new Label();
        this.inputBox = new TextBox();
        this.cancelButton = new Button();
        this.SuspendLayout();
        // 
        // captionLabel
        // 
        this.captionLabel.Location = new Point(20, 23);
        this.captionLabel.Size = new Size(60, 20);
        this.captionLabel.Text = "Token";
        // 
        // inputBox
        // 
        this.inputBox.Location = new Point(80, 20);
        this.inputBox.Size = new Size(300, 26);
        // 
        // cancelButton
        // 
        this.cancelButton.Location = new Point(300, 60);
        this.cancelButton.Size = new Size(80, 28);
        this.cancelButton.Text = "保存";
        // 
        // AboutDialog
        // 
        this.BackColor = Color.White;
        this.ClientSize = new Size(400, 105);
        this.Controls.Add(this.captionLabel);
        this.Controls.Add(this.inputBox);
        this.Controls.Add(this.cancelButton);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "SM.MS";
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
