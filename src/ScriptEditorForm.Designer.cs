partial class ScriptEditorForm
{
    /// <summary> 
    /// 必需的设计器变量。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// 清理所有正在使用的资源。
    /// </summary>
    /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region 组件设计器生成的代码

    /// <summary> 
    /// 设计器支持所需的方法 - 不要
    /// 使用代码编辑器修改此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScriptEditorForm));
        this.SecondaryButton = new FlatButton();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
        this.FormatButton = new FlatButton();
        this.OpenButton = new FlatButton();
        this.SaveButton = new FlatButton();
        this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.copyCtrlCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
        this.pasteCtrlVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.cutCtrlXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.selectAllCtrlAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.reviseCommentLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.uncommentCtrlFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
        this.带换行符保证在剪贴板中的连续性ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.删除空段落ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.连续折行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.等于ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.转义字符ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.unicode转换ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.hTML标签ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.txt格式ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.xML标签ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.csv格式ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.geojson格式ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.FileNameBox = new BorderedTextBox2();
        this.label1 = new System.Windows.Forms.Label();
        this.RunButton = new FlatButton();
        ((System.ComponentModel.ISupportInitialize)(this.MinimizeButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.MaximizeButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).BeginInit();
        this.TitleBar.SuspendLayout();
        this.ContentPanel.SuspendLayout();
        this.groupBox1.SuspendLayout();
        this.contextMenuStrip1.SuspendLayout();
        this.SuspendLayout();
        // 
        // MinimizeButton
        // 
        this.MinimizeButton.Image = ((System.Drawing.Image)(resources.GetObject("background1.Image")));
        this.MinimizeButton.Location = new System.Drawing.Point(1015, 0);
        this.MinimizeButton.Size = new System.Drawing.Size(42, 45);
        // 
        // MaximizeButton
        // 
        this.MaximizeButton.Image = ((System.Drawing.Image)(resources.GetObject("imagebutton1.Image")));
        this.MaximizeButton.Location = new System.Drawing.Point(1057, 0);
        this.MaximizeButton.Size = new System.Drawing.Size(42, 45);
        // 
        // CloseButton
        // 
        this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject("closebutton.Image")));
        this.CloseButton.Location = new System.Drawing.Point(1099, 0);
        this.CloseButton.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
        this.CloseButton.Size = new System.Drawing.Size(42, 45);
        // 
        // TitleBar
        // 
        this.TitleBar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
        this.TitleBar.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
        this.TitleBar.Size = new System.Drawing.Size(1144, 45);
        // 
        // ContentPanel
        // 
        this.ContentPanel.Controls.Add(this.label1);
        this.ContentPanel.Controls.Add(this.FileNameBox);
        this.ContentPanel.Controls.Add(this.FormatButton);
        this.ContentPanel.Controls.Add(this.SecondaryButton);
        this.ContentPanel.Controls.Add(this.groupBox1);
        this.ContentPanel.Location = new System.Drawing.Point(1, 1);
        this.ContentPanel.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
        this.ContentPanel.Size = new System.Drawing.Size(1144, 795);
        this.ContentPanel.Controls.SetChildIndex(this.groupBox1, 0);
        this.ContentPanel.Controls.SetChildIndex(this.SecondaryButton, 0);
        this.ContentPanel.Controls.SetChildIndex(this.FormatButton, 0);
        this.ContentPanel.Controls.SetChildIndex(this.FileNameBox, 0);
        this.ContentPanel.Controls.SetChildIndex(this.label1, 0);
        this.ContentPanel.Controls.SetChildIndex(this.TitleBar, 0);
        // 
        // SecondaryButton
        // 
        this.SecondaryButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.SecondaryButton.Font = new System.Drawing.Font("微软雅黑", 9F);
        this.SecondaryButton.Location = new System.Drawing.Point(993, 720);
        this.SecondaryButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
        this.SecondaryButton.Name = "button1";
        this.SecondaryButton.Size = new System.Drawing.Size(128, 40);
        this.SecondaryButton.TabIndex = 14;
        this.SecondaryButton.Text = "清空(C)";
        this.SecondaryButton.Click += new System.EventHandler(this.SecondaryButton_Click);
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.elementHost1);
        this.groupBox1.Font = new System.Drawing.Font("微软雅黑", 10F);
        this.groupBox1.Location = new System.Drawing.Point(21, 54);
        this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
        this.groupBox1.Size = new System.Drawing.Size(1104, 644);
        this.groupBox1.TabIndex = 19;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "码中文本：";
        // 
        // elementHost1
        // 
        this.elementHost1.BackColor = System.Drawing.Color.White;
        this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.elementHost1.Location = new System.Drawing.Point(4, 31);
        this.elementHost1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
        this.elementHost1.Name = "elementHost1";
        this.elementHost1.Size = new System.Drawing.Size(1096, 609);
        this.elementHost1.TabIndex = 11;
        this.elementHost1.Text = "elementHost1";
        this.elementHost1.Child = null;
        // 
        // FormatButton
        // 
        this.FormatButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.FormatButton.Font = new System.Drawing.Font("微软雅黑", 9F);
        this.FormatButton.Location = new System.Drawing.Point(834, 720);
        this.FormatButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
        this.FormatButton.Name = "button2";
        this.FormatButton.Size = new System.Drawing.Size(128, 40);
        this.FormatButton.TabIndex = 22;
        this.FormatButton.Text = "进行计算(K)";
        this.FormatButton.Click += new System.EventHandler(this.FormatButton_Click);
        // 
        // OpenButton
        // 
        this.OpenButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.OpenButton.Font = new System.Drawing.Font("微软雅黑", 9F);
        this.OpenButton.Location = new System.Drawing.Point(357, 720);
        this.OpenButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
        this.OpenButton.Name = "button3";
        this.OpenButton.Size = new System.Drawing.Size(128, 40);
        this.OpenButton.TabIndex = 23;
        this.OpenButton.Text = "打开文件(P)";
        this.OpenButton.Click += new System.EventHandler(this.OpenButton_Click);
        // 
        // SaveButton
        // 
        this.SaveButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.SaveButton.Font = new System.Drawing.Font("微软雅黑", 9F);
        this.SaveButton.Location = new System.Drawing.Point(516, 720);
        this.SaveButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
        this.SaveButton.Name = "button4";
        this.SaveButton.Size = new System.Drawing.Size(128, 40);
        this.SaveButton.TabIndex = 24;
        this.SaveButton.Text = "另存文本(S)";
        this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
        // 
        // contextMenuStrip1
        // 
        this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
        this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.copyCtrlCToolStripMenuItem,
        this.toolStripMenuItem4,
        this.pasteCtrlVToolStripMenuItem,
        this.cutCtrlXToolStripMenuItem,
        this.selectAllCtrlAToolStripMenuItem,
        this.reviseCommentLineToolStripMenuItem,
        this.uncommentCtrlFToolStripMenuItem,
        this.toolStripMenuItem3});
        this.contextMenuStrip1.Name = "contextMenuStrip1";
        this.contextMenuStrip1.Size = new System.Drawing.Size(153, 244);
        // 
        // copyCtrlCToolStripMenuItem
        // 
        this.copyCtrlCToolStripMenuItem.Name = "copyCtrlCToolStripMenuItem";
        this.copyCtrlCToolStripMenuItem.Size = new System.Drawing.Size(152, 30);
        this.copyCtrlCToolStripMenuItem.Text = "复制(&C)";
        this.copyCtrlCToolStripMenuItem.Click += new System.EventHandler(this.copy_Click);
        // 
        // toolStripMenuItem4
        // 
        this.toolStripMenuItem4.Name = "toolStripMenuItem4";
        this.toolStripMenuItem4.Size = new System.Drawing.Size(152, 30);
        this.toolStripMenuItem4.Text = "剪切(Ctrl+X)";
        this.toolStripMenuItem4.Click += new System.EventHandler(this.copy_Click);
        // 
        // pasteCtrlVToolStripMenuItem
        // 
        this.pasteCtrlVToolStripMenuItem.Name = "pasteCtrlVToolStripMenuItem";
        this.pasteCtrlVToolStripMenuItem.Size = new System.Drawing.Size(152, 30);
        this.pasteCtrlVToolStripMenuItem.Text = "粘贴(&V)";
        this.pasteCtrlVToolStripMenuItem.Click += new System.EventHandler(this.copy_Click);
        // 
        // cutCtrlXToolStripMenuItem
        // 
        this.cutCtrlXToolStripMenuItem.Name = "cutCtrlXToolStripMenuItem";
        this.cutCtrlXToolStripMenuItem.Size = new System.Drawing.Size(152, 30);
        this.cutCtrlXToolStripMenuItem.Text = "删除(Ctrl+D)";
        this.cutCtrlXToolStripMenuItem.Click += new System.EventHandler(this.copy_Click);
        // 
        // selectAllCtrlAToolStripMenuItem
        // 
        this.selectAllCtrlAToolStripMenuItem.Name = "selectAllCtrlAToolStripMenuItem";
        this.selectAllCtrlAToolStripMenuItem.Size = new System.Drawing.Size(152, 30);
        this.selectAllCtrlAToolStripMenuItem.Text = "全选(&A)";
        this.selectAllCtrlAToolStripMenuItem.Click += new System.EventHandler(this.copy_Click);
        // 
        // reviseCommentLineToolStripMenuItem
        // 
        this.reviseCommentLineToolStripMenuItem.Name = "reviseCommentLineToolStripMenuItem";
        this.reviseCommentLineToolStripMenuItem.Size = new System.Drawing.Size(152, 30);
        this.reviseCommentLineToolStripMenuItem.Text = "注释(Ctrl+E)";
        this.reviseCommentLineToolStripMenuItem.Click += new System.EventHandler(this.copy_Click);
        // 
        // uncommentCtrlFToolStripMenuItem
        // 
        this.uncommentCtrlFToolStripMenuItem.Name = "uncommentCtrlFToolStripMenuItem";
        this.uncommentCtrlFToolStripMenuItem.Size = new System.Drawing.Size(152, 30);
        this.uncommentCtrlFToolStripMenuItem.Text = "取消注释(Ctrl+F)";
        this.uncommentCtrlFToolStripMenuItem.Click += new System.EventHandler(this.copy_Click);
        // 
        // toolStripMenuItem3
        // 
        this.toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripMenuItem2,
        this.带换行符保证在剪贴板中的连续性ToolStripMenuItem,
        this.删除空段落ToolStripMenuItem,
        this.连续折行ToolStripMenuItem,
        this.等于ToolStripMenuItem,
        this.转义字符ToolStripMenuItem,
        this.unicode转换ToolStripMenuItem,
        this.hTML标签ToolStripMenuItem,
        this.txt格式ToolStripMenuItem,
        this.xML标签ToolStripMenuItem,
        this.csv格式ToolStripMenuItem,
        this.geojson格式ToolStripMenuItem});
        this.toolStripMenuItem3.Name = "toolStripMenuItem3";
        this.toolStripMenuItem3.Size = new System.Drawing.Size(152, 30);
        this.toolStripMenuItem3.Text = "格式转换";
        this.toolStripMenuItem3.Click += new System.EventHandler(this.copy_Click);
        // 
        // toolStripMenuItem2
        // 
        this.toolStripMenuItem2.Name = "toolStripMenuItem2";
        this.toolStripMenuItem2.Size = new System.Drawing.Size(244, 34);
        this.toolStripMenuItem2.Text = "逐行加前缀";
        this.toolStripMenuItem2.Click += new System.EventHandler(this.TxtType_Click);
        // 
        // 带换行符保证在剪贴板中的连续性ToolStripMenuItem
        // 
        this.带换行符保证在剪贴板中的连续性ToolStripMenuItem.Name = "带换行符保证在剪贴板中的连续性ToolStripMenuItem";
        this.带换行符保证在剪贴板中的连续性ToolStripMenuItem.Size = new System.Drawing.Size(244, 34);
        this.带换行符保证在剪贴板中的连续性ToolStripMenuItem.Text = "带换行符保证在剪贴板中的连续性";
        this.带换行符保证在剪贴板中的连续性ToolStripMenuItem.Click += new System.EventHandler(this.TxtType_Click);
        // 
        // 删除空段落ToolStripMenuItem
        // 
        this.删除空段落ToolStripMenuItem.Name = "删除空段落ToolStripMenuItem";
        this.删除空段落ToolStripMenuItem.Size = new System.Drawing.Size(244, 34);
        this.删除空段落ToolStripMenuItem.Text = "删除空段落";
        this.删除空段落ToolStripMenuItem.Click += new System.EventHandler(this.TxtType_Click);
        // 
        // 连续折行ToolStripMenuItem
        // 
        this.连续折行ToolStripMenuItem.Name = "连续折行ToolStripMenuItem";
        this.连续折行ToolStripMenuItem.Size = new System.Drawing.Size(244, 34);
        this.连续折行ToolStripMenuItem.Text = "连续折行";
        this.连续折行ToolStripMenuItem.Click += new System.EventHandler(this.TxtType_Click);
        // 
        // 等于ToolStripMenuItem
        // 
        this.等于ToolStripMenuItem.Name = "等于ToolStripMenuItem";
        this.等于ToolStripMenuItem.Size = new System.Drawing.Size(244, 34);
        this.等于ToolStripMenuItem.Text = "\' 等于 ; 逗号 , 后口";
        this.等于ToolStripMenuItem.Click += new System.EventHandler(this.TxtType_Click);
        // 
        // 转义字符ToolStripMenuItem
        // 
        this.转义字符ToolStripMenuItem.Name = "转义字符ToolStripMenuItem";
        this.转义字符ToolStripMenuItem.Size = new System.Drawing.Size(244, 34);
        this.转义字符ToolStripMenuItem.Text = "转\\义字符-";
        this.转义字符ToolStripMenuItem.Click += new System.EventHandler(this.TxtType_Click);
        // 
        // unicode转换ToolStripMenuItem
        // 
        this.unicode转换ToolStripMenuItem.Name = "unicode转换ToolStripMenuItem";
        this.unicode转换ToolStripMenuItem.Size = new System.Drawing.Size(244, 34);
        this.unicode转换ToolStripMenuItem.Text = "Unicode转换";
        this.unicode转换ToolStripMenuItem.Click += new System.EventHandler(this.TxtType_Click);
        // 
        // hTML标签ToolStripMenuItem
        // 
        this.hTML标签ToolStripMenuItem.Name = "hTML标签ToolStripMenuItem";
        this.hTML标签ToolStripMenuItem.Size = new System.Drawing.Size(244, 34);
        this.hTML标签ToolStripMenuItem.Text = "HTML标签";
        this.hTML标签ToolStripMenuItem.Click += new System.EventHandler(this.TxtType_Click);
        // 
        // txt格式ToolStripMenuItem
        // 
        this.txt格式ToolStripMenuItem.Name = "txt格式ToolStripMenuItem";
        this.txt格式ToolStripMenuItem.Size = new System.Drawing.Size(244, 34);
        this.txt格式ToolStripMenuItem.Text = "Txt格式";
        this.txt格式ToolStripMenuItem.Click += new System.EventHandler(this.TxtType_Click);
        // 
        // xML标签ToolStripMenuItem
        // 
        this.xML标签ToolStripMenuItem.Name = "xML标签ToolStripMenuItem";
        this.xML标签ToolStripMenuItem.Size = new System.Drawing.Size(244, 34);
        this.xML标签ToolStripMenuItem.Text = "Xml标签";
        this.xML标签ToolStripMenuItem.Click += new System.EventHandler(this.TxtType_Click);
        // 
        // csv格式ToolStripMenuItem
        // 
        this.csv格式ToolStripMenuItem.Name = "csv格式ToolStripMenuItem";
        this.csv格式ToolStripMenuItem.Size = new System.Drawing.Size(244, 34);
        this.csv格式ToolStripMenuItem.Text = "Csv格式";
        this.csv格式ToolStripMenuItem.Click += new System.EventHandler(this.TxtType_Click);
        // 
        // geojson格式ToolStripMenuItem
        // 
        this.geojson格式ToolStripMenuItem.Name = "geojson格式ToolStripMenuItem";
        this.geojson格式ToolStripMenuItem.Size = new System.Drawing.Size(244, 34);
        this.geojson格式ToolStripMenuItem.Text = "Geojson格式";
        this.geojson格式ToolStripMenuItem.Click += new System.EventHandler(this.TxtType_Click);
        // 
        // FileNameBox
        // 
        this.FileNameBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.FileNameBox.Font = new System.Drawing.Font("微软雅黑", 11F);
        this.FileNameBox.ForeColor = System.Drawing.Color.Gray;
        this.FileNameBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
        this.FileNameBox.SetCustomBorder(true);
        this.FileNameBox.Location = new System.Drawing.Point(93, 720);
        this.FileNameBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
        this.FileNameBox.Name = "textBox1";
        this.FileNameBox.Size = new System.Drawing.Size(202, 37);
        this.FileNameBox.TabIndex = 25;
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
        this.label1.ForeColor = System.Drawing.Color.Gray;
        this.label1.Location = new System.Drawing.Point(15, 722);
        this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(68, 31);
        this.label1.TabIndex = 26;
        this.label1.Text = "第1列";
        // 
        // RunButton
        // 
        this.RunButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.RunButton.Font = new System.Drawing.Font("微软雅黑", 9F);
        this.RunButton.Location = new System.Drawing.Point(675, 720);
        this.RunButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
        this.RunButton.Name = "aK1";
        this.RunButton.Size = new System.Drawing.Size(128, 40);
        this.RunButton.TabIndex = 25;
        this.RunButton.Text = "联想码(L)";
        this.RunButton.Click += new System.EventHandler(this.RunButton_Click);
        // 
        // ScriptEditorForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 27F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(1146, 797);
        this.Controls.Add(this.RunButton);
        this.Controls.Add(this.OpenButton);
        this.Controls.Add(this.SaveButton);
        this.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
        this.MinimumSize = new System.Drawing.Size(45, 43);
        this.Name = "ScriptEditorForm";
        this.Padding = new System.Windows.Forms.Padding(1);
        this.Text = "码中文本";
        this.TopMost = true;
        this.Load += new System.EventHandler(this.ScriptEditorForm_Load);
        this.VisibleChanged += new System.EventHandler(this.ScriptEditorForm_VisibleChanged);
        this.Controls.SetChildIndex(this.ContentPanel, 0);
        this.Controls.SetChildIndex(this.SaveButton, 0);
        this.Controls.SetChildIndex(this.OpenButton, 0);
        this.Controls.SetChildIndex(this.RunButton, 0);
        ((System.ComponentModel.ISupportInitialize)(this.MinimizeButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.MaximizeButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).EndInit();
        this.TitleBar.ResumeLayout(false);
        this.ContentPanel.ResumeLayout(false);
        this.ContentPanel.PerformLayout();
        this.groupBox1.ResumeLayout(false);
        this.contextMenuStrip1.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion
    public FlatButton SecondaryButton;
    private System.Windows.Forms.GroupBox groupBox1;
    public FlatButton FormatButton;
    public FlatButton OpenButton;
    public FlatButton SaveButton;
    private System.Windows.Forms.Integration.ElementHost elementHost1;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem copyCtrlCToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
    private System.Windows.Forms.ToolStripMenuItem pasteCtrlVToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem cutCtrlXToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem selectAllCtrlAToolStripMenuItem;
    public BorderedTextBox2 FileNameBox;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ToolStripMenuItem reviseCommentLineToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
    private System.Windows.Forms.ToolStripMenuItem uncommentCtrlFToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
    private System.Windows.Forms.ToolStripMenuItem 带换行符保证在剪贴板中的连续性ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem 连续折行ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem 等于ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem 转义字符ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem unicode转换ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem hTML标签ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem txt格式ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem xML标签ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem csv格式ToolStripMenuItem;
    public FlatButton RunButton;
    private System.Windows.Forms.ToolStripMenuItem geojson格式ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem 删除空段落ToolStripMenuItem;
}
