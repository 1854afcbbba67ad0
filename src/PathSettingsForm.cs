/*
 * Edits a folder path and a URL in two labelled rows, with buttons that open projectUrl or homeUrl
 * through Process.Start. The constructor builds the layout, then switches to font scaling, calls
 * HideButtons and hooks Shown. After the form is shown, PathSettingsForm_Shown sets both row
 * labels to the larger of their measured text widths, so the two text boxes start at the same x.
 * The folder picker writes its result into pathTextBox.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Dialogs;

/// <summary>
/// 设置文件夹路径和网址的窗体。
/// </summary>
public sealed class PathSettingsForm : CaptionForm
{
    public string selectedPath;
    public string projectUrl;
    public BorderedTextBox2 pathTextBox;
    public FlatButton closeButton;
    public FlatButton websiteButton;
    public Panel pathPanel;
    public Panel urlPanel;
    public BorderedTextBox2 urlTextBox;
    public FlatButton homePageButton;
    public FlatDropDownButton urlLabel;
    public FlatDropDownButton pathLabel;
    public FlatButton browseButton;
    public FlatDropDownButton spacerLabel;
    public string homeUrl = StringTable.Get(1503798549);
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 初始化PathSettingsForm类的新实例。
    /// </summary>
    public PathSettingsForm()
    {
        // InitializeComponent runs first, so spacerLabel exists before its text is cleared.
        InitializeComponent();
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Font = new Font(StringTable.Get(1503818032), 10f);
        // With Manual, the form appears at its Location property instead of a position the system
        // chooses.
        StartPosition = FormStartPosition.Manual;
        spacerLabel.Text = string.Empty;
        HideButtons();
        Shown += new EventHandler(PathSettingsForm_Shown);
    }

    /// <summary>
    /// 打开项目网址。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void WebsiteButton_Click(object sender, EventArgs e)
    {
        // Process.Start hands the URL string to the shell, which opens it with the default
        // handler.
        Process.Start(projectUrl);
    }

    /// <summary>
    /// 打开主页网址。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void HomePageButton_Click(object sender, EventArgs e)
    {
        Process.Start(homeUrl);
    }

    /// <summary>
    /// 选择文件夹。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BrowseButton_Click(object sender, EventArgs e)
    {
        // Uses the Windows API Code Pack dialog as a folder picker that starts in Program Files;
        // only an Ok result overwrites pathTextBox.
        CommonOpenFileDialog dialog = new CommonOpenFileDialog();
        dialog.IsFolderPicker = true;
        dialog.Title = StringTable.Get(1503806956);
        dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
        {
            pathTextBox.Text = dialog.FileName;
        }
    }

    /// <summary>
    /// 释放资源文件。
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// UI布局实现方法。
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PathSettingsForm));
        this.pathTextBox = new BorderedTextBox2();
        this.closeButton = new FlatButton();
        this.websiteButton = new FlatButton();
        this.pathPanel = new System.Windows.Forms.Panel();
        this.spacerLabel = new FlatDropDownButton();
        this.browseButton = new FlatButton();
        this.pathLabel = new FlatDropDownButton();
        this.urlPanel = new System.Windows.Forms.Panel();
        this.urlTextBox = new BorderedTextBox2();
        this.urlLabel = new FlatDropDownButton();
        this.homePageButton = new FlatButton();
        ((System.ComponentModel.ISupportInitialize)(this.MinimizeButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.MaximizeButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).BeginInit();
        this.TitleBar.SuspendLayout();
        this.ContentPanel.SuspendLayout();
        this.pathPanel.SuspendLayout();
        this.urlPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // MinimizeButton
        // 
        this.MinimizeButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(1503807929))));
        this.MinimizeButton.Location = new System.Drawing.Point(322, 0);
        // 
        // MaximizeButton
        // 
        this.MaximizeButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(1503807885))));
        this.MaximizeButton.Location = new System.Drawing.Point(350, 0);
        // 
        // CloseButton
        // 
        this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(1503807889))));
        this.CloseButton.Location = new System.Drawing.Point(378, 0);
        // 
        // TitleBar
        // 
        this.TitleBar.Size = new System.Drawing.Size(408, 32);
        // 
        // ContentPanel
        // 
        this.ContentPanel.Controls.Add(this.urlPanel);
        this.ContentPanel.Controls.Add(this.pathPanel);
        this.ContentPanel.Location = new System.Drawing.Point(1, 1);
        this.ContentPanel.Size = new System.Drawing.Size(408, 155);
        this.ContentPanel.Controls.SetChildIndex(this.pathPanel, 0);
        this.ContentPanel.Controls.SetChildIndex(this.urlPanel, 0);
        this.ContentPanel.Controls.SetChildIndex(this.TitleBar, 0);
        // 
        // pathTextBox
        // 
        this.pathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pathTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pathTextBox.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
        this.pathTextBox.ImeMode = System.Windows.Forms.ImeMode.Hangul;
        this.pathTextBox.SetCustomBorder(true);
        this.pathTextBox.Location = new System.Drawing.Point(48, 0);
        this.pathTextBox.Margin = new System.Windows.Forms.Padding(0);
        this.pathTextBox.Name = StringTable.Get(1503798606);
        this.pathTextBox.Size = new System.Drawing.Size(257, 25);
        this.pathTextBox.TabIndex = 10;
        // 
        // closeButton
        // 
        this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.closeButton.Font = new System.Drawing.Font(StringTable.Get(1503818032), 9F);
        this.closeButton.Location = new System.Drawing.Point(263, 115);
        this.closeButton.Name = StringTable.Get(1503797381);
        this.closeButton.Size = new System.Drawing.Size(70, 28);
        this.closeButton.TabIndex = 13;
        this.closeButton.Text = StringTable.Get(1503820193);
        // 
        // websiteButton
        // 
        this.websiteButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.websiteButton.Font = new System.Drawing.Font(StringTable.Get(1503818032), 9F);
        this.websiteButton.Location = new System.Drawing.Point(169, 115);
        this.websiteButton.Name = StringTable.Get(1503797477);
        this.websiteButton.Size = new System.Drawing.Size(70, 28);
        this.websiteButton.TabIndex = 14;
        this.websiteButton.Text = StringTable.Get(1503798609);
        this.websiteButton.Click += new System.EventHandler(this.WebsiteButton_Click);
        // 
        // pathPanel
        // 
        this.pathPanel.Controls.Add(this.pathTextBox);
        this.pathPanel.Controls.Add(this.spacerLabel);
        this.pathPanel.Controls.Add(this.browseButton);
        this.pathPanel.Controls.Add(this.pathLabel);
        this.pathPanel.Location = new System.Drawing.Point(15, 39);
        this.pathPanel.Margin = new System.Windows.Forms.Padding(0);
        this.pathPanel.Name = StringTable.Get(1503813777);
        this.pathPanel.Size = new System.Drawing.Size(375, 28);
        this.pathPanel.TabIndex = 15;
        // 
        // spacerLabel
        // 
        this.spacerLabel.SetIsActive(true);
        this.spacerLabel.AutoSize = true;
        this.spacerLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.spacerLabel.Dock = System.Windows.Forms.DockStyle.Right;
        this.spacerLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.spacerLabel.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
        this.spacerLabel.SetIsChecked(true);
        this.spacerLabel.ForeColor = System.Drawing.Color.FromArgb(130, 130, 130);
        this.spacerLabel.SetInnerFrame(false);
        this.spacerLabel.SetBorder(false);
        this.spacerLabel.SetLeftLine(false);
        this.spacerLabel.SetAutoClose(true);
        this.spacerLabel.SetHoverFill(false);
        this.spacerLabel.SetIsHovered(false);
        this.spacerLabel.SetIsPressed(false);
        this.spacerLabel.SetItemNames(new string[0]);
        this.spacerLabel.Location = new System.Drawing.Point(305, 0);
        this.spacerLabel.MaximumSize = new System.Drawing.Size(10, 0);
        this.spacerLabel.MinimumSize = new System.Drawing.Size(10, 0);
        this.spacerLabel.BuildItemButtons(10);
        this.spacerLabel.Name = StringTable.Get(1503798688);
        this.spacerLabel.SetCaption(null);
        this.spacerLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.spacerLabel.Size = new System.Drawing.Size(10, 28);
        this.spacerLabel.TabIndex = 48;
        this.spacerLabel.Text = StringTable.Get(1503804030);
        this.spacerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.spacerLabel.SetShowMenu(false);
        this.spacerLabel.UseCompatibleTextRendering = true;
        this.spacerLabel.UseVisualStyleBackColor = false;
        this.spacerLabel.Visible = false;
        // 
        // browseButton
        // 
        this.browseButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.browseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.browseButton.Font = new System.Drawing.Font(StringTable.Get(1503818032), 9F);
        this.browseButton.Location = new System.Drawing.Point(315, 0);
        this.browseButton.Margin = new System.Windows.Forms.Padding(0);
        this.browseButton.Name = StringTable.Get(1503798704);
        this.browseButton.Size = new System.Drawing.Size(60, 28);
        this.browseButton.TabIndex = 18;
        this.browseButton.Text = StringTable.Get(1503807956);
        this.browseButton.Visible = false;
        this.browseButton.Click += new System.EventHandler(this.BrowseButton_Click);
        // 
        // pathLabel
        // 
        this.pathLabel.SetIsActive(true);
        this.pathLabel.AutoSize = true;
        this.pathLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.pathLabel.Dock = System.Windows.Forms.DockStyle.Left;
        this.pathLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.pathLabel.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
        this.pathLabel.SetIsChecked(true);
        this.pathLabel.ForeColor = System.Drawing.Color.FromArgb(130, 130, 130);
        this.pathLabel.SetInnerFrame(false);
        this.pathLabel.SetBorder(false);
        this.pathLabel.SetLeftLine(false);
        this.pathLabel.SetAutoClose(true);
        this.pathLabel.SetHoverFill(false);
        this.pathLabel.SetIsHovered(false);
        this.pathLabel.SetIsPressed(false);
        this.pathLabel.SetItemNames(new string[0]);
        this.pathLabel.Location = new System.Drawing.Point(0, 0);
        this.pathLabel.BuildItemButtons(48);
        this.pathLabel.Name = StringTable.Get(1503798657);
        this.pathLabel.SetCaption(null);
        this.pathLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.pathLabel.Size = new System.Drawing.Size(48, 28);
        this.pathLabel.TabIndex = 47;
        this.pathLabel.Text = StringTable.Get(1503798674);
        this.pathLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.pathLabel.SetShowMenu(false);
        this.pathLabel.UseCompatibleTextRendering = true;
        this.pathLabel.UseVisualStyleBackColor = false;
        // 
        // urlPanel
        // 
        this.urlPanel.Controls.Add(this.urlTextBox);
        this.urlPanel.Controls.Add(this.urlLabel);
        this.urlPanel.Location = new System.Drawing.Point(15, 73);
        this.urlPanel.Name = StringTable.Get(1503798767);
        this.urlPanel.Size = new System.Drawing.Size(375, 28);
        this.urlPanel.TabIndex = 16;
        // 
        // urlTextBox
        // 
        this.urlTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.urlTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
        this.urlTextBox.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
        this.urlTextBox.ImeMode = System.Windows.Forms.ImeMode.Hangul;
        this.urlTextBox.SetCustomBorder(true);
        this.urlTextBox.Location = new System.Drawing.Point(48, 0);
        this.urlTextBox.Name = StringTable.Get(1503798780);
        this.urlTextBox.Size = new System.Drawing.Size(327, 25);
        this.urlTextBox.TabIndex = 10;
        // 
        // urlLabel
        // 
        this.urlLabel.SetIsActive(true);
        this.urlLabel.AutoSize = true;
        this.urlLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.urlLabel.Dock = System.Windows.Forms.DockStyle.Left;
        this.urlLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.urlLabel.Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
        this.urlLabel.SetIsChecked(true);
        this.urlLabel.ForeColor = System.Drawing.Color.FromArgb(130, 130, 130);
        this.urlLabel.SetInnerFrame(false);
        this.urlLabel.SetBorder(false);
        this.urlLabel.SetLeftLine(false);
        this.urlLabel.SetAutoClose(true);
        this.urlLabel.SetHoverFill(false);
        this.urlLabel.SetIsHovered(false);
        this.urlLabel.SetIsPressed(false);
        this.urlLabel.SetItemNames(new string[0]);
        this.urlLabel.Location = new System.Drawing.Point(0, 0);
        this.urlLabel.BuildItemButtons(48);
        this.urlLabel.Name = StringTable.Get(1503798721);
        this.urlLabel.SetCaption(null);
        this.urlLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.urlLabel.Size = new System.Drawing.Size(48, 28);
        this.urlLabel.TabIndex = 46;
        this.urlLabel.Text = StringTable.Get(1503798674);
        this.urlLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.urlLabel.SetShowMenu(false);
        this.urlLabel.UseCompatibleTextRendering = true;
        this.urlLabel.UseVisualStyleBackColor = false;
        // 
        // homePageButton
        // 
        this.homePageButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.homePageButton.Font = new System.Drawing.Font(StringTable.Get(1503818032), 9F);
        this.homePageButton.Location = new System.Drawing.Point(75, 115);
        this.homePageButton.Name = StringTable.Get(1503798740);
        this.homePageButton.Size = new System.Drawing.Size(70, 28);
        this.homePageButton.TabIndex = 17;
        this.homePageButton.Text = StringTable.Get(1503798822);
        this.homePageButton.Click += new System.EventHandler(this.HomePageButton_Click);
        // 
        // PathSettingsForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(410, 157);
        this.Controls.Add(this.homePageButton);
        this.Controls.Add(this.websiteButton);
        this.Controls.Add(this.closeButton);
        this.Name = StringTable.Get(1503798837);
        this.Padding = new System.Windows.Forms.Padding(1);
        this.Text = StringTable.Get(1503798788);
        this.TopMost = true;
        this.Controls.SetChildIndex(this.ContentPanel, 0);
        this.Controls.SetChildIndex(this.closeButton, 0);
        this.Controls.SetChildIndex(this.websiteButton, 0);
        this.Controls.SetChildIndex(this.homePageButton, 0);
        ((System.ComponentModel.ISupportInitialize)(this.MinimizeButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.MaximizeButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).EndInit();
        this.TitleBar.ResumeLayout(false);
        this.ContentPanel.ResumeLayout(false);
        this.pathPanel.ResumeLayout(false);
        this.pathPanel.PerformLayout();
        this.urlPanel.ResumeLayout(false);
        this.urlPanel.PerformLayout();
        this.ResumeLayout(false);
    }

    /// <summary>
    /// 窗体显示后使两个标签等宽。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void PathSettingsForm_Shown(object sender, EventArgs e)
    {
        pathLabel.Font = new Font(StringTable.Get(1503818032), 10f);
        urlLabel.Font = new Font(StringTable.Get(1503818032), 10f);
        // AutoSize is turned off first, so the widths set next are kept and not recomputed from
        // the text.
        pathLabel.AutoSize = false;
        urlLabel.AutoSize = false;
        pathLabel.Width = ShellExtensions.MeasureTextWidth(pathLabel.Text, this);
        urlLabel.Width = ShellExtensions.MeasureTextWidth(urlLabel.Text, this);
        // Both labels take the wider width; for example, 56 and 48 both become 56, so the
        // Fill-docked text boxes beside them start at the same offset.
        int width;
        if (pathLabel.Width > urlLabel.Width)
        {
            width = pathLabel.Width;
        }
        else
        {
            width = urlLabel.Width;
        }
        pathLabel.Width = width;
        urlLabel.Width = width;
    }
}
