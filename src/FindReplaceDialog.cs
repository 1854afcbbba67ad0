using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Find and replace dialog that passes the entered search and replacement text to Backend;
/// SetStatus lets callers write to the status line.
/// </summary>
public sealed class FindReplaceDialog : CaptionForm
{
    private IContainer components = null;

    private Label statusLabel;

    private FlatButton hideButton;

    private FlatButton findButton;

    private BorderedTextBox2 findTextBox;

    public HtmlEditorControl Backend;

    private Label findLabel;

    private Label replaceLabel;

    private FlatButton replaceAllButton;

    private FlatButton replaceButton;

    private BorderedTextBox2 replaceTextBox;

    public FindReplaceDialog(HtmlEditorControl backend)
    {
        InitializeComponent();
        AutoScaleMode = AutoScaleMode.Font;
        Font = new Font(StringTable.ays(1503818032), 10f);
        this.Backend = backend;
        // MouseDown, not Click, so the dialog hides on the press itself.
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

    private void FindButton_Click(object sender, EventArgs e)
    {
        // Cleared first so no earlier message stays; any exception from Backend is swallowed,
        // leaving the label empty.
        statusLabel.Text = string.Empty;
        try
        {
            Backend.Find(findTextBox.Text);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Every button click clears this text first, so a status lasts only until the next action.
    /// </summary>
    public void SetStatus(string text)
    {
        statusLabel.Text = text;
    }

    private void ReplaceButton_Click(object sender, EventArgs e)
    {
        statusLabel.Text = string.Empty;
        try
        {
            // Backend receives the search text at index 0 and the replacement at index 1.
            string[] array = new string[] { findTextBox.Text, replaceTextBox.Text };
            Backend.Replace(array);
        }
        catch
        {
        }
    }

    private void ReplaceAllButton_Click(object sender, EventArgs e)
    {
        statusLabel.Text = string.Empty;
        try
        {
            // Same array shape as a single replace: search text first, then the replacement.
            string[] array = new string[] { findTextBox.Text, replaceTextBox.Text };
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

    private void FindReplaceDialog_Load(object sender, EventArgs e)
    {
        // Load fires before the first show only. A hidden dialog shown again skips this.
        HideButtons();
    }

    private void ContentPanel_Click(object sender, EventArgs e)
    {
    }

    protected override void Dispose(bool disposing)
    {
        // components is disposed only on an explicit Dispose, not from a finalizer.
        bool flag = disposing && components != null;
        if (flag)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Each SetChildIndex(x, 0) moves x to the front. The last call leaves statusLabel on top and
    /// TitleBar behind the others.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FindReplaceDialog));
        findTextBox = new BorderedTextBox2();
        findLabel = new System.Windows.Forms.Label();
        replaceTextBox = new BorderedTextBox2();
        replaceLabel = new System.Windows.Forms.Label();
        hideButton = new FlatButton();
        replaceAllButton = new FlatButton();
        replaceButton = new FlatButton();
        findButton = new FlatButton();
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
        ContentPanel.Controls.Add(findTextBox);
        ContentPanel.Controls.Add(replaceTextBox);
        ContentPanel.Controls.Add(findButton);
        ContentPanel.Controls.Add(replaceLabel);
        ContentPanel.Controls.Add(findLabel);
        ContentPanel.Controls.Add(replaceButton);
        ContentPanel.Controls.Add(replaceAllButton);
        ContentPanel.Location = new System.Drawing.Point(1, 1);
        ContentPanel.Size = new System.Drawing.Size(399, 178);
        ContentPanel.Click += ContentPanel_Click;
        ContentPanel.Controls.SetChildIndex(TitleBar, 0);
        ContentPanel.Controls.SetChildIndex(replaceAllButton, 0);
        ContentPanel.Controls.SetChildIndex(replaceButton, 0);
        ContentPanel.Controls.SetChildIndex(findLabel, 0);
        ContentPanel.Controls.SetChildIndex(replaceLabel, 0);
        ContentPanel.Controls.SetChildIndex(findButton, 0);
        ContentPanel.Controls.SetChildIndex(replaceTextBox, 0);
        ContentPanel.Controls.SetChildIndex(findTextBox, 0);
        ContentPanel.Controls.SetChildIndex(hideButton, 0);
        ContentPanel.Controls.SetChildIndex(statusLabel, 0);
        findTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        findTextBox.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10f);
        findTextBox.ImeMode = System.Windows.Forms.ImeMode.Hangul;
        findTextBox.SetCustomBorder(true);
        findTextBox.Location = new System.Drawing.Point(82, 38);
        findTextBox.Name = StringTable.ays(1503801280);
        findTextBox.Size = new System.Drawing.Size(305, 25);
        findTextBox.TabIndex = 3;
        findLabel.AutoSize = true;
        findLabel.BackColor = System.Drawing.Color.Transparent;
        findLabel.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10f);
        findLabel.Location = new System.Drawing.Point(8, 38);
        findLabel.Name = StringTable.ays(1503813716);
        findLabel.Size = new System.Drawing.Size(68, 20);
        findLabel.TabIndex = 2;
        findLabel.Text = StringTable.ays(1503801298);
        replaceTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        replaceTextBox.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10f);
        replaceTextBox.ImeMode = System.Windows.Forms.ImeMode.Hangul;
        replaceTextBox.SetCustomBorder(true);
        replaceTextBox.Location = new System.Drawing.Point(82, 73);
        replaceTextBox.Name = StringTable.ays(1503793187);
        replaceTextBox.Size = new System.Drawing.Size(305, 25);
        replaceTextBox.TabIndex = 5;
        replaceLabel.AutoSize = true;
        replaceLabel.BackColor = System.Drawing.Color.Transparent;
        replaceLabel.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10f);
        replaceLabel.Location = new System.Drawing.Point(8, 75);
        replaceLabel.Name = StringTable.ays(1503808000);
        replaceLabel.Size = new System.Drawing.Size(68, 20);
        replaceLabel.TabIndex = 4;
        replaceLabel.Text = StringTable.ays(1503793160);
        hideButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        hideButton.Font = new System.Drawing.Font(StringTable.ays(1503818032), 9f);
        hideButton.Location = new System.Drawing.Point(304, 107);
        hideButton.Name = StringTable.ays(1503793177);
        hideButton.Size = new System.Drawing.Size(80, 28);
        hideButton.TabIndex = 9;
        hideButton.Text = StringTable.ays(1503793260);
        hideButton.Click += HideButton_Click;
        replaceAllButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        replaceAllButton.Font = new System.Drawing.Font(StringTable.ays(1503818032), 9f);
        replaceAllButton.Location = new System.Drawing.Point(207, 107);
        replaceAllButton.Name = StringTable.ays(1503793255);
        replaceAllButton.Size = new System.Drawing.Size(80, 28);
        replaceAllButton.TabIndex = 8;
        replaceAllButton.Text = StringTable.ays(1503793230);
        replaceAllButton.Click += ReplaceAllButton_Click;
        replaceButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        replaceButton.Font = new System.Drawing.Font(StringTable.ays(1503818032), 9f);
        replaceButton.Location = new System.Drawing.Point(107, 107);
        replaceButton.Name = StringTable.ays(1503793245);
        replaceButton.Size = new System.Drawing.Size(80, 28);
        replaceButton.TabIndex = 7;
        replaceButton.Text = StringTable.ays(1503793313);
        replaceButton.Click += ReplaceButton_Click;
        findButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        findButton.Font = new System.Drawing.Font(StringTable.ays(1503818032), 9f);
        findButton.Location = new System.Drawing.Point(9, 107);
        findButton.Name = StringTable.ays(1503793340);
        findButton.Size = new System.Drawing.Size(80, 28);
        findButton.TabIndex = 6;
        findButton.Text = StringTable.ays(1503793293);
        findButton.Click += FindButton_Click;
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
        Load += FindReplaceDialog_Load;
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
        // Settings are applied before hiding, and this runs on every close press.
        SharedState.GetMainForm().ApplySettings2();
        Hide();
    }
}
