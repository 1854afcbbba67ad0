using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 重编辑：one batch row's recognised text beside its image. OK returns the edited text through
/// Editor.
/// </summary>
public sealed class EditResultDialog : CaptionForm
{
    private IContainer components = null;

    private PictureBox imagePictureBox;

    private Button okButton;

    /// <summary>
    /// Created in InitializeComponent; read its text with GetText after the dialog returns OK.
    /// </summary>
    public ResultEditor Editor;

    public EditResultDialog()
    {
        InitializeComponent();
        // Runs after InitializeComponent, once the controls exist.
        HideButtons();
    }

    public Image SourceImage
    {
        get { return imagePictureBox.Image; }
        set { imagePictureBox.Image = value; }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        imagePictureBox = new PictureBox();
        Editor = new ResultEditor();
        okButton = new Button();
        SuspendLayout();
        imagePictureBox.Location = new Point(8, 40);
        imagePictureBox.Size = new Size(360, 400);
        imagePictureBox.SizeMode = PictureBoxSizeMode.Zoom;
        Editor.Location = new Point(376, 40);
        Editor.Size = new Size(360, 400);
        Editor.Multiline = true;
        Editor.ScrollBars = ScrollBars.Vertical;
        Editor.AcceptsReturn = true;
        okButton.Location = new Point(656, 448);
        okButton.Size = new Size(80, 28);
        okButton.Text = "确定";
        okButton.DialogResult = DialogResult.OK;
        AcceptButton = okButton;
        ClientSize = new Size(744, 484);
        Controls.Add(okButton);
        Controls.Add(Editor);
        Controls.Add(imagePictureBox);
        Controls.SetChildIndex(okButton, 0);
        Controls.SetChildIndex(Editor, 0);
        Controls.SetChildIndex(imagePictureBox, 0);
        ResumeLayout(false);
    }

    /// <summary>
    /// Exposes Text through SetText and GetText.
    /// </summary>
    public sealed class ResultEditor : TextBox
    {
        public void SetText(string text)
        {
            Text = text;
        }

        public string GetText()
        {
            return Text;
        }
    }
}
