using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Shows the program's name and version, read from the running assembly.
/// </summary>
public sealed class AboutForm : Form
{
    private Label nameLabel;

    private Label versionLabel;

    public AboutForm()
    {
        InitializeComponent();
        // Read from the assembly that holds this code, so the labels show its name and version,
        // not the entry executable's.
        System.Reflection.AssemblyName name = System.Reflection.Assembly.GetExecutingAssembly().GetName();
        nameLabel.Text = name.Name;
        versionLabel.Text = name.Version.ToString();
    }

    private void InitializeComponent()
    {
        this.nameLabel = new Label();
        this.versionLabel = new Label();
        this.SuspendLayout();
        this.nameLabel.Location = new Point(20, 20);
        this.nameLabel.Size = new Size(260, 24);
        this.versionLabel.Location = new Point(20, 50);
        this.versionLabel.Size = new Size(260, 24);
        this.BackColor = Color.White;
        this.ClientSize = new Size(300, 95);
        this.Controls.Add(this.nameLabel);
        this.Controls.Add(this.versionLabel);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.ResumeLayout(false);
    }
}
