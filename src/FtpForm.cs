/*
 * Builds a top-most dialog with five bordered text boxes beside their labels and one confirm
 * button, laid out once in InitializeComponent. The boxes are public, so the code that opens the
 * form fills or reads them directly. The constructor runs the designer layout first, then
 * overrides the font, switches to manual positioning so the caller places the form, and hides the
 * caption buttons. The title and password mask are set only when the form is shown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

public sealed class FtpForm : CaptionForm
{
    // Fields
    public FlatButton ConfirmButton;
    public BorderedTextBox AccountBox;
    public BorderedTextBox NicknameBox;
    public BorderedTextBox PasswordBox;
    public BorderedTextBox EmailBox;
    public BorderedTextBox HostBox;
    private System.ComponentModel.IContainer components = null;
    private DSkin.Controls.DSkinLabel label2;
    private DSkin.Controls.DSkinLabel label3;
    private DSkin.Controls.DSkinLabel label4;
    private DSkin.Controls.DSkinLabel label5;
    private DSkin.Controls.DSkinLabel label6;

    // Methods
    public FtpForm()
    {
        InitializeComponent();
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10.0f);
        base.StartPosition = FormStartPosition.Manual;
        base.HideButtons();
        base.Shown += new EventHandler(FtpForm_Shown);
    }

    protected override void Dispose(bool disposing)
    {
        bool release = disposing && components != null;
        if (release)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(FtpForm));
        this.ConfirmButton = new FlatButton();
        this.AccountBox = new BorderedTextBox();
        this.EmailBox = new BorderedTextBox();
        this.PasswordBox = new BorderedTextBox();
        this.NicknameBox = new BorderedTextBox();
        this.HostBox = new BorderedTextBox();
        this.label6 = new DSkin.Controls.DSkinLabel();
        this.label5 = new DSkin.Controls.DSkinLabel();
        this.label4 = new DSkin.Controls.DSkinLabel();
        this.label3 = new DSkin.Controls.DSkinLabel();
        this.label2 = new DSkin.Controls.DSkinLabel();
        ((System.ComponentModel.ISupportInitialize)this.MinimizeButton).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.MaximizeButton).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.CloseButton).BeginInit();
        this.TitleBar.SuspendLayout();
        this.ContentPanel.SuspendLayout();
        this.SuspendLayout();
        this.MinimizeButton.Image = (System.Drawing.Image)resources.GetObject(StringTable.ays(1503807929));
        this.MinimizeButton.Location = new System.Drawing.Point(284, 0);
        this.MaximizeButton.Image = (System.Drawing.Image)resources.GetObject(StringTable.ays(1503807885));
        this.MaximizeButton.Location = new System.Drawing.Point(312, 0);
        this.CloseButton.Image = (System.Drawing.Image)resources.GetObject(StringTable.ays(1503807889));
        this.CloseButton.Location = new System.Drawing.Point(340, 0);
        this.TitleBar.Size = new System.Drawing.Size(370, 32);
        this.ContentPanel.Controls.Add(this.AccountBox);
        this.ContentPanel.Controls.Add(this.EmailBox);
        this.ContentPanel.Controls.Add(this.PasswordBox);
        this.ContentPanel.Controls.Add(this.NicknameBox);
        this.ContentPanel.Controls.Add(this.HostBox);
        this.ContentPanel.Controls.Add(this.label6);
        this.ContentPanel.Controls.Add(this.label5);
        this.ContentPanel.Controls.Add(this.label4);
        this.ContentPanel.Controls.Add(this.label3);
        this.ContentPanel.Controls.Add(this.label2);
        this.ContentPanel.Controls.Add(this.ConfirmButton);
        this.ContentPanel.Location = new System.Drawing.Point(1, 1);
        this.ContentPanel.Size = new System.Drawing.Size(370, 351);
        this.ContentPanel.Text = StringTable.ays(1503884469);
        this.ContentPanel.Controls.SetChildIndex(this.ConfirmButton, 0);
        this.ContentPanel.Controls.SetChildIndex(this.TitleBar, 0);
        this.ContentPanel.Controls.SetChildIndex(this.label2, 0);
        this.ContentPanel.Controls.SetChildIndex(this.label3, 0);
        this.ContentPanel.Controls.SetChildIndex(this.label4, 0);
        this.ContentPanel.Controls.SetChildIndex(this.label5, 0);
        this.ContentPanel.Controls.SetChildIndex(this.label6, 0);
        this.ContentPanel.Controls.SetChildIndex(this.HostBox, 0);
        this.ContentPanel.Controls.SetChildIndex(this.NicknameBox, 0);
        this.ContentPanel.Controls.SetChildIndex(this.PasswordBox, 0);
        this.ContentPanel.Controls.SetChildIndex(this.EmailBox, 0);
        this.ContentPanel.Controls.SetChildIndex(this.AccountBox, 0);
        this.ConfirmButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.ConfirmButton.Font = new System.Drawing.Font(StringTable.ays(1503818032), 9.0f);
        this.ConfirmButton.Location = new System.Drawing.Point(125, 297);
        this.ConfirmButton.Name = StringTable.ays(1503797381);
        this.ConfirmButton.Size = new System.Drawing.Size(91, 28);
        this.ConfirmButton.TabIndex = 13;
        this.ConfirmButton.Text = StringTable.ays(1503820193);
        this.AccountBox.BackColor = System.Drawing.Color.White;
        this.AccountBox.BorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
        this.AccountBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.AccountBox.CaretHidden = true;
        this.AccountBox.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10.0f);
        this.AccountBox.FocusBorderColor = System.Drawing.Color.FromArgb(30, 144, 255);
        this.AccountBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
        this.AccountBox.Location = new System.Drawing.Point(103, 98);
        this.AccountBox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        this.AccountBox.Multiline = true;
        this.AccountBox.Name = StringTable.ays(1503884725);
        this.AccountBox.Size = new System.Drawing.Size(239, 25);
        this.AccountBox.TabIndex = 64;
        this.EmailBox.BackColor = System.Drawing.Color.White;
        this.EmailBox.BorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
        this.EmailBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.EmailBox.CaretHidden = true;
        this.EmailBox.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10.0f);
        this.EmailBox.FocusBorderColor = System.Drawing.Color.FromArgb(30, 144, 255);
        this.EmailBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
        this.EmailBox.Location = new System.Drawing.Point(103, 247);
        this.EmailBox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        this.EmailBox.Multiline = true;
        this.EmailBox.Name = StringTable.ays(1503884676);
        this.EmailBox.Size = new System.Drawing.Size(239, 25);
        this.EmailBox.TabIndex = 62;
        this.PasswordBox.BackColor = System.Drawing.Color.White;
        this.PasswordBox.BorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
        this.PasswordBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.PasswordBox.CaretHidden = true;
        this.PasswordBox.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10.0f);
        this.PasswordBox.FocusBorderColor = System.Drawing.Color.FromArgb(30, 144, 255);
        this.PasswordBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
        this.PasswordBox.Location = new System.Drawing.Point(103, 198);
        this.PasswordBox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        this.PasswordBox.Multiline = false;
        this.PasswordBox.Name = StringTable.ays(1503884694);
        this.PasswordBox.Size = new System.Drawing.Size(239, 25);
        this.PasswordBox.TabIndex = 60;
        this.NicknameBox.BackColor = System.Drawing.Color.White;
        this.NicknameBox.BorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
        this.NicknameBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.NicknameBox.CaretHidden = true;
        this.NicknameBox.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10.0f);
        this.NicknameBox.FocusBorderColor = System.Drawing.Color.FromArgb(30, 144, 255);
        this.NicknameBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
        this.NicknameBox.Location = new System.Drawing.Point(103, 145);
        this.NicknameBox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        this.NicknameBox.Multiline = true;
        this.NicknameBox.Name = StringTable.ays(1503884793);
        this.NicknameBox.Size = new System.Drawing.Size(239, 25);
        this.NicknameBox.TabIndex = 58;
        this.HostBox.BackColor = System.Drawing.Color.White;
        this.HostBox.BorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
        this.HostBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.HostBox.CaretHidden = true;
        this.HostBox.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10.0f);
        this.HostBox.FocusBorderColor = System.Drawing.Color.FromArgb(30, 144, 255);
        this.HostBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
        this.HostBox.Location = new System.Drawing.Point(103, 53);
        this.HostBox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        this.HostBox.Multiline = true;
        this.HostBox.Name = StringTable.ays(1503884747);
        this.HostBox.Size = new System.Drawing.Size(239, 25);
        this.HostBox.TabIndex = 56;
        this.label6.AutoSize = false;
        this.label6.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10.0f);
        this.label6.Location = new System.Drawing.Point(27, 98);
        this.label6.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        this.label6.Name = StringTable.ays(1503808440);
        this.label6.Size = new System.Drawing.Size(69, 20);
        this.label6.TabIndex = 63;
        this.label6.Text = StringTable.ays(1503884762);
        this.label5.AutoSize = false;
        this.label5.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10.0f);
        this.label5.Location = new System.Drawing.Point(27, 247);
        this.label5.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        this.label5.Name = StringTable.ays(1503849816);
        this.label5.Size = new System.Drawing.Size(82, 20);
        this.label5.TabIndex = 61;
        this.label5.Text = StringTable.ays(1503884841);
        this.label4.AutoSize = false;
        this.label4.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10.0f);
        this.label4.Location = new System.Drawing.Point(27, 198);
        this.label4.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        this.label4.Name = StringTable.ays(1503848469);
        this.label4.Size = new System.Drawing.Size(55, 20);
        this.label4.TabIndex = 59;
        this.label4.Text = StringTable.ays(1503849430);
        this.label3.AutoSize = false;
        this.label3.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10.0f);
        this.label3.Location = new System.Drawing.Point(27, 145);
        this.label3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        this.label3.Name = StringTable.ays(1503843175);
        this.label3.Size = new System.Drawing.Size(55, 20);
        this.label3.TabIndex = 57;
        this.label3.Text = StringTable.ays(1503884858);
        this.label2.AutoSize = false;
        this.label2.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10.0f);
        this.label2.Location = new System.Drawing.Point(27, 53);
        this.label2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        this.label2.Name = StringTable.ays(1503849918);
        this.label2.Size = new System.Drawing.Size(78, 20);
        this.label2.TabIndex = 55;
        this.label2.Text = StringTable.ays(1503884855);
        this.AutoScaleDimensions = new System.Drawing.SizeF(8.0f, 19.0f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(372, 353);
        this.Name = StringTable.ays(1503884826);
        this.Padding = new System.Windows.Forms.Padding(1);
        this.Text = StringTable.ays(1503798788);
        this.TopMost = true;
        ((System.ComponentModel.ISupportInitialize)this.MinimizeButton).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.MaximizeButton).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.CloseButton).EndInit();
        this.TitleBar.ResumeLayout(false);
        this.ContentPanel.ResumeLayout(false);
        this.ContentPanel.PerformLayout();
        this.ResumeLayout(false);
    }

    private void FtpForm_Shown(object sender, EventArgs e)
    {
        this.Text = StringTable.ays(1503884469);
        // PasswordChar has no visual effect on a Multiline TextBox, which is why this box alone is
        // single-line; Convert.ToChar throws unless the looked-up string is exactly one character.
        this.PasswordBox.PasswordChar = Convert.ToChar(StringTable.ays(1503844917));
    }
}
