using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Sign-in dialog that passes the entered account and password to Backend; SetStatus lets callers
/// write to the status line.
/// </summary>
public sealed class LoginDialog : CaptionForm
{
    private IContainer components = null;

    private Label statusLabel;

    private FlatButton hideButton;

    private FlatButton verifyButton;

    private BorderedTextBox2 accountTextBox;

    public HtmlEditorControl Backend;

    private Label accountLabel;

    private Label passwordLabel;

    private FlatButton registerButton;

    private FlatButton loginButton;

    private BorderedTextBox2 passwordTextBox;

    public LoginDialog(HtmlEditorControl backend)
    {
        InitializeComponent();
        AutoScaleMode = AutoScaleMode.Font;
        Font = new Font(StringTable.ays(1503818032), 10f);
        this.Backend = backend;
        CloseButton.MouseDown += CloseButton_MouseDown;
    }

    protected override CreateParams CreateParams
    {
        get
        {
            // Adds a window class style bit; CreateParams is read when the handle is created, so
            // later changes need a new handle.
            CreateParams cp = base.CreateParams;
            cp.ClassStyle |= 512;
            return cp;
        }
    }

    private void VerifyButton_Click(object sender, EventArgs e)
    {
        // Cleared first so no earlier message stays; any exception from Backend is swallowed,
        // leaving the label empty.
        statusLabel.Text = string.Empty;
        try
        {
            Backend.Find(accountTextBox.Text);
        }
        catch
        {
        }
    }

    public void SetStatus(string text)
    {
        statusLabel.Text = text;
    }

    private void LoginButton_Click(object sender, EventArgs e)
    {
        statusLabel.Text = string.Empty;
        try
        {
            // Backend receives the account at index 0 and the password at index 1.
            string[] array = new string[] { accountTextBox.Text, passwordTextBox.Text };
            Backend.Replace(array);
        }
        catch
        {
        }
    }

    private void RegisterButton_Click(object sender, EventArgs e)
    {
        statusLabel.Text = string.Empty;
        try
        {
            // Same array shape as login: account first, then password.
            string[] array = new string[] { accountTextBox.Text, passwordTextBox.Text };
            Backend.ReplaceAll(array);
        }
        catch
        {
        }
    }

    private void HideButton_Click(object sender, EventArgs e)
    {
        // Hides rather than closes, so the same instance and its entered text can be shown again.
        Hide();
    }

    private void LoginDialog_Load(object sender, EventArgs e)
    {
        HideButtons();
    }

    private void ContentPanel_Click(object sender, EventArgs e)
    {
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
        System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(LoginDialog));
        accountTextBox = new BorderedTextBox2();
        accountLabel = new System.Windows.Forms.Label();
        passwordTextBox = new BorderedTextBox2();
        passwordLabel = new System.Windows.Forms.Label();
        hideButton = new FlatButton();
        registerButton = new FlatButton();
        loginButton = new FlatButton();
        verifyButton = new FlatButton();
        statusLabel = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)MinimizeButton).BeginInit();
        ((System.ComponentModel.ISupportInitialize)MaximizeButton).BeginInit();
        ((System.ComponentModel.ISupportInitialize)CloseButton).BeginInit();
        TitleBar.SuspendLayout();
        ContentPanel.SuspendLayout();
        SuspendLayout();
        MinimizeButton.Image = (System.Drawing.Image)componentResourceManager.GetObject(StringTable.ays(1503807929));
        MinimizeButton.Location = new System.Drawing.Point(313, 0);
        MaximizeButton.Image = (System.Drawing.Image)componentResourceManager.GetObject(StringTable.ays(1503807885));
        MaximizeButton.Location = new System.Drawing.Point(341, 0);
        CloseButton.Image = (System.Drawing.Image)componentResourceManager.GetObject(StringTable.ays(1503807889));
        CloseButton.Location = new System.Drawing.Point(369, 0);
        TitleBar.Size = new System.Drawing.Size(399, 32);
        ContentPanel.Controls.Add(statusLabel);
        ContentPanel.Controls.Add(hideButton);
        ContentPanel.Controls.Add(accountTextBox);
        ContentPanel.Controls.Add(passwordTextBox);
        ContentPanel.Controls.Add(verifyButton);
        ContentPanel.Controls.Add(passwordLabel);
        ContentPanel.Controls.Add(accountLabel);
        ContentPanel.Controls.Add(loginButton);
        ContentPanel.Controls.Add(registerButton);
        ContentPanel.Location = new System.Drawing.Point(1, 1);
        ContentPanel.Size = new System.Drawing.Size(399, 178);
        ContentPanel.Click += ContentPanel_Click;
        ContentPanel.Controls.SetChildIndex(TitleBar, 0);
        ContentPanel.Controls.SetChildIndex(registerButton, 0);
        ContentPanel.Controls.SetChildIndex(loginButton, 0);
        ContentPanel.Controls.SetChildIndex(accountLabel, 0);
        ContentPanel.Controls.SetChildIndex(passwordLabel, 0);
        ContentPanel.Controls.SetChildIndex(verifyButton, 0);
        ContentPanel.Controls.SetChildIndex(passwordTextBox, 0);
        ContentPanel.Controls.SetChildIndex(accountTextBox, 0);
        ContentPanel.Controls.SetChildIndex(hideButton, 0);
        ContentPanel.Controls.SetChildIndex(statusLabel, 0);
        accountTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        accountTextBox.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10f);
        accountTextBox.ImeMode = System.Windows.Forms.ImeMode.Hangul;
        accountTextBox.SetCustomBorder(true);
        accountTextBox.Location = new System.Drawing.Point(82, 38);
        accountTextBox.Name = StringTable.ays(1503801280);
        accountTextBox.Size = new System.Drawing.Size(305, 25);
        accountTextBox.TabIndex = 3;
        accountLabel.AutoSize = true;
        accountLabel.BackColor = System.Drawing.Color.Transparent;
        accountLabel.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10f);
        accountLabel.Location = new System.Drawing.Point(8, 38);
        accountLabel.Name = StringTable.ays(1503813716);
        accountLabel.Size = new System.Drawing.Size(68, 20);
        accountLabel.TabIndex = 2;
        accountLabel.Text = StringTable.ays(1503801298);
        passwordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        passwordTextBox.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10f);
        passwordTextBox.ImeMode = System.Windows.Forms.ImeMode.Hangul;
        passwordTextBox.SetCustomBorder(true);
        passwordTextBox.Location = new System.Drawing.Point(82, 73);
        passwordTextBox.Name = StringTable.ays(1503793187);
        passwordTextBox.Size = new System.Drawing.Size(305, 25);
        passwordTextBox.TabIndex = 5;
        passwordLabel.AutoSize = true;
        passwordLabel.BackColor = System.Drawing.Color.Transparent;
        passwordLabel.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10f);
        passwordLabel.Location = new System.Drawing.Point(8, 75);
        passwordLabel.Name = StringTable.ays(1503808000);
        passwordLabel.Size = new System.Drawing.Size(68, 20);
        passwordLabel.TabIndex = 4;
        passwordLabel.Text = StringTable.ays(1503793160);
        hideButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        hideButton.Font = new System.Drawing.Font(StringTable.ays(1503818032), 9f);
        hideButton.Location = new System.Drawing.Point(304, 107);
        hideButton.Name = StringTable.ays(1503793177);
        hideButton.Size = new System.Drawing.Size(80, 28);
        hideButton.TabIndex = 9;
        hideButton.Text = StringTable.ays(1503793260);
        hideButton.Click += HideButton_Click;
        registerButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        registerButton.Font = new System.Drawing.Font(StringTable.ays(1503818032), 9f);
        registerButton.Location = new System.Drawing.Point(207, 107);
        registerButton.Name = StringTable.ays(1503793255);
        registerButton.Size = new System.Drawing.Size(80, 28);
        registerButton.TabIndex = 8;
        registerButton.Text = StringTable.ays(1503793230);
        registerButton.Click += RegisterButton_Click;
        loginButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        loginButton.Font = new System.Drawing.Font(StringTable.ays(1503818032), 9f);
        loginButton.Location = new System.Drawing.Point(107, 107);
        loginButton.Name = StringTable.ays(1503793245);
        loginButton.Size = new System.Drawing.Size(80, 28);
        loginButton.TabIndex = 7;
        loginButton.Text = StringTable.ays(1503793313);
        loginButton.Click += LoginButton_Click;
        verifyButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        verifyButton.Font = new System.Drawing.Font(StringTable.ays(1503818032), 9f);
        verifyButton.Location = new System.Drawing.Point(9, 107);
        verifyButton.Name = StringTable.ays(1503793340);
        verifyButton.Size = new System.Drawing.Size(80, 28);
        verifyButton.TabIndex = 6;
        verifyButton.Text = StringTable.ays(1503793293);
        verifyButton.Click += VerifyButton_Click;
        statusLabel.AutoSize = true;
        statusLabel.BackColor = System.Drawing.Color.Transparent;
        statusLabel.Location = new System.Drawing.Point(5, 143);
        statusLabel.Name = StringTable.ays(1503799706);
        statusLabel.Size = new System.Drawing.Size(0, 20);
        statusLabel.TabIndex = 5;
        AutoScaleDimensions = new System.Drawing.SizeF(8f, 19f);
        base.ClientSize = new System.Drawing.Size(401, 180);
        base.Name = StringTable.ays(1503793310);
        base.Padding = new System.Windows.Forms.Padding(1);
        Text = StringTable.ays(1503793387);
        Load += LoginDialog_Load;
        ((System.ComponentModel.ISupportInitialize)MinimizeButton).EndInit();
        ((System.ComponentModel.ISupportInitialize)MaximizeButton).EndInit();
        ((System.ComponentModel.ISupportInitialize)CloseButton).EndInit();
        TitleBar.ResumeLayout(false);
        ContentPanel.ResumeLayout(false);
        ContentPanel.PerformLayout();
        ResumeLayout(false);
    }

    /// <summary>
    /// Runs on mouse down, before a click completes, and hides instead of closing so the dialog can
    /// be reused.
    /// </summary>
    private void CloseButton_MouseDown(object sender, MouseEventArgs e)
    {
        AppSettings3.GetActiveProfile().ApplySettings2();
        Hide();
    }
}
