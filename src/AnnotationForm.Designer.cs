partial class AnnotationForm
{
    public void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnnotationForm));
        this.toolPanel = new System.Windows.Forms.Panel();
        this.toolButton1 = new System.Windows.Forms.PictureBox();
        this.toolButton2 = new System.Windows.Forms.PictureBox();
        this.toolButton3 = new System.Windows.Forms.PictureBox();
        this.toolButton4 = new System.Windows.Forms.PictureBox();
        this.toolButton5 = new System.Windows.Forms.PictureBox();
        this.toolButton6 = new System.Windows.Forms.PictureBox();
        this.toolButton7 = new System.Windows.Forms.PictureBox();
        this.toolButton8 = new System.Windows.Forms.PictureBox();
        this.toolButton9 = new System.Windows.Forms.PictureBox();
        this.toolButton10 = new System.Windows.Forms.PictureBox();
        this.saveToDirectoryButton = new System.Windows.Forms.PictureBox();
        this.toolButton11 = new System.Windows.Forms.PictureBox();
        this.toolIcon1 = new IconPictureBox();
        this.toolIcon2 = new IconPictureBox();
        this.toolButton12 = new System.Windows.Forms.PictureBox();
        this.toolButton13 = new System.Windows.Forms.PictureBox();
        this.toolButton14 = new System.Windows.Forms.PictureBox();
        this.toolButton15 = new System.Windows.Forms.PictureBox();
        this.toolButton16 = new System.Windows.Forms.PictureBox();
        this.toolButton17 = new System.Windows.Forms.PictureBox();
        this.toolButton18 = new System.Windows.Forms.PictureBox();
        this.toolButton19 = new System.Windows.Forms.PictureBox();
        this.toolButton20 = new System.Windows.Forms.PictureBox();
        this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
        this.colorPanel = new System.Windows.Forms.Panel();
        this.colorSpacer = new SpacerBox();
        this.colorPanelButton1 = new FlatButton2();
        this.colorPanelButton2 = new FlatButton2();
        this.colorButton1 = new System.Windows.Forms.PictureBox();
        this.colorButton2 = new System.Windows.Forms.PictureBox();
        this.colorButton3 = new System.Windows.Forms.PictureBox();
        this.colorButton4 = new System.Windows.Forms.PictureBox();
        this.colorButton5 = new System.Windows.Forms.PictureBox();
        this.colorButton6 = new System.Windows.Forms.PictureBox();
        this.colorButton7 = new System.Windows.Forms.PictureBox();
        this.colorButton8 = new System.Windows.Forms.PictureBox();
        this.colorButton9 = new System.Windows.Forms.PictureBox();
        this.colorButton10 = new System.Windows.Forms.PictureBox();
        this.colorButton11 = new System.Windows.Forms.PictureBox();
        this.colorButton12 = new System.Windows.Forms.PictureBox();
        this.colorButton13 = new System.Windows.Forms.PictureBox();
        this.colorButton14 = new System.Windows.Forms.PictureBox();
        this.colorButton15 = new System.Windows.Forms.PictureBox();
        this.colorButton16 = new System.Windows.Forms.PictureBox();
        this.colorButton17 = new System.Windows.Forms.PictureBox();
        this.colorButton18 = new System.Windows.Forms.PictureBox();
        this.colorButton19 = new System.Windows.Forms.PictureBox();
        this.colorButton20 = new System.Windows.Forms.PictureBox();
        this.colorButton21 = new System.Windows.Forms.PictureBox();
        this.colorButton22 = new System.Windows.Forms.PictureBox();
        this.colorButton23 = new System.Windows.Forms.PictureBox();
        this.sidePanel = new System.Windows.Forms.Panel();
        this.sideButton1 = new System.Windows.Forms.PictureBox();
        this.sideButton2 = new System.Windows.Forms.PictureBox();
        this.sideButton3 = new System.Windows.Forms.PictureBox();
        this.dropDownPanel = new System.Windows.Forms.Panel();
        this.dropDownButton1 = new FlatButton2();
        this.dropDownButton2 = new FlatButton2();
        this.dropDownButton3 = new FlatButton2();
        this.dropDownButton4 = new FlatButton2();
        this.dropDownButton5 = new FlatButton2();
        this.optionPanel = new System.Windows.Forms.Panel();
        this.optionIcon1 = new IconPictureBox();
        this.optionIcon2 = new IconPictureBox();
        this.optionIcon3 = new IconPictureBox();
        this.optionIcon4 = new IconPictureBox();
        this.optionIcon5 = new IconPictureBox();
        this.optionIcon6 = new IconPictureBox();
        this.optionIcon7 = new IconPictureBox();
        this.closeButton = new IconPictureBox();
        this.saveAsButton = new IconPictureBox();
        this.trackBar1 = new DSkin.Controls.DSkinTrackBar();
        this.trackBarButton1 = new FlatButton2();
        this.trackBar2 = new DSkin.Controls.DSkinTrackBar();
        this.trackBarButton2 = new FlatButton2();
        this.toolPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton3)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton4)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton5)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton6)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton7)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton8)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton9)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton10)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.saveToDirectoryButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton11)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolIcon1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolIcon2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton12)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton13)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton14)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton15)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton16)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton17)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton18)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton19)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton20)).BeginInit();
        this.colorPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.colorSpacer)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton3)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton4)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton5)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton6)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton7)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton8)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton9)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton10)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton11)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton12)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton13)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton14)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton15)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton16)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton17)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton18)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton19)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton20)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton21)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton22)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton23)).BeginInit();
        this.sidePanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.sideButton1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.sideButton2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.sideButton3)).BeginInit();
        this.dropDownPanel.SuspendLayout();
        this.optionPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.optionIcon1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.optionIcon2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.optionIcon3)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.optionIcon4)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.optionIcon5)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.optionIcon6)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.optionIcon7)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.saveAsButton)).BeginInit();
        this.SuspendLayout();
        // 
        // toolPanel
        // 
        this.toolPanel.AutoSize = true;
        this.toolPanel.BackColor = System.Drawing.Color.White;
        this.toolPanel.Controls.Add(this.toolButton1);
        this.toolPanel.Controls.Add(this.toolButton2);
        this.toolPanel.Controls.Add(this.toolButton3);
        this.toolPanel.Controls.Add(this.toolButton4);
        this.toolPanel.Controls.Add(this.toolButton5);
        this.toolPanel.Controls.Add(this.toolButton6);
        this.toolPanel.Controls.Add(this.toolButton7);
        this.toolPanel.Controls.Add(this.toolButton8);
        this.toolPanel.Controls.Add(this.toolButton9);
        this.toolPanel.Controls.Add(this.toolButton10);
        this.toolPanel.Controls.Add(this.toolButton11);
        this.toolPanel.Controls.Add(this.saveToDirectoryButton);
        this.toolPanel.Controls.Add(this.toolIcon1);
        this.toolPanel.Controls.Add(this.toolIcon2);
        this.toolPanel.Controls.Add(this.toolButton12);
        this.toolPanel.Controls.Add(this.toolButton13);
        this.toolPanel.Controls.Add(this.toolButton14);
        this.toolPanel.Controls.Add(this.toolButton15);
        this.toolPanel.Controls.Add(this.toolButton16);
        this.toolPanel.Controls.Add(this.toolButton17);
        this.toolPanel.Controls.Add(this.toolButton18);
        this.toolPanel.Controls.Add(this.toolButton19);
        this.toolPanel.Controls.Add(this.toolButton20);
        this.toolPanel.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolPanel.Location = new System.Drawing.Point(26, 12);
        this.toolPanel.MaximumSize = new System.Drawing.Size(0, 35);
        this.toolPanel.MinimumSize = new System.Drawing.Size(0, 35);
        this.toolPanel.Name = StringTable.ays(1503819917);
        this.toolPanel.Size = new System.Drawing.Size(793, 35);
        this.toolPanel.TabIndex = 1;
        this.toolPanel.Visible = false;
        // 
        // toolButton1
        // 
        this.toolButton1.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolButton1.Dock = System.Windows.Forms.DockStyle.Right;
        this.toolButton1.Location = new System.Drawing.Point(103, 0);
        this.toolButton1.Name = StringTable.ays(1503819042);
        this.toolButton1.Size = new System.Drawing.Size(30, 35);
        this.toolButton1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.toolButton1.TabIndex = 0;
        this.toolButton1.TabStop = false;
        this.toolButton1.Tag = StringTable.ays(1503819934);
        this.toolButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // toolButton2
        // 
        this.toolButton2.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolButton2.Dock = System.Windows.Forms.DockStyle.Right;
        this.toolButton2.Location = new System.Drawing.Point(133, 0);
        this.toolButton2.Name = StringTable.ays(1503818960);
        this.toolButton2.Size = new System.Drawing.Size(30, 35);
        this.toolButton2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.toolButton2.TabIndex = 1;
        this.toolButton2.TabStop = false;
        this.toolButton2.Tag = StringTable.ays(1503820009);
        this.toolButton2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // toolButton3
        // 
        this.toolButton3.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolButton3.Dock = System.Windows.Forms.DockStyle.Right;
        this.toolButton3.Location = new System.Drawing.Point(163, 0);
        this.toolButton3.Name = StringTable.ays(1503818991);
        this.toolButton3.Size = new System.Drawing.Size(30, 35);
        this.toolButton3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.toolButton3.TabIndex = 2;
        this.toolButton3.TabStop = false;
        this.toolButton3.Tag = StringTable.ays(1503820004);
        this.toolButton3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // toolButton4
        // 
        this.toolButton4.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolButton4.Dock = System.Windows.Forms.DockStyle.Right;
        this.toolButton4.Location = new System.Drawing.Point(193, 0);
        this.toolButton4.Name = StringTable.ays(1503818944);
        this.toolButton4.Size = new System.Drawing.Size(30, 35);
        this.toolButton4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.toolButton4.TabIndex = 15;
        this.toolButton4.TabStop = false;
        this.toolButton4.Tag = StringTable.ays(1503820031);
        this.toolButton4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // toolButton5
        // 
        this.toolButton5.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolButton5.Dock = System.Windows.Forms.DockStyle.Right;
        this.toolButton5.Location = new System.Drawing.Point(223, 0);
        this.toolButton5.Name = StringTable.ays(1503819006);
        this.toolButton5.Size = new System.Drawing.Size(30, 35);
        this.toolButton5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.toolButton5.TabIndex = 18;
        this.toolButton5.TabStop = false;
        this.toolButton5.Tag = StringTable.ays(1503819978);
        this.toolButton5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // toolButton6
        // 
        this.toolButton6.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolButton6.Dock = System.Windows.Forms.DockStyle.Right;
        this.toolButton6.Location = new System.Drawing.Point(253, 0);
        this.toolButton6.Name = StringTable.ays(1503818896);
        this.toolButton6.Size = new System.Drawing.Size(30, 35);
        this.toolButton6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.toolButton6.TabIndex = 4;
        this.toolButton6.TabStop = false;
        this.toolButton6.Tag = StringTable.ays(1503819973);
        this.toolButton6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // toolButton7
        // 
        this.toolButton7.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolButton7.Dock = System.Windows.Forms.DockStyle.Right;
        this.toolButton7.Location = new System.Drawing.Point(283, 0);
        this.toolButton7.Name = StringTable.ays(1503818878);
        this.toolButton7.Size = new System.Drawing.Size(30, 35);
        this.toolButton7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.toolButton7.TabIndex = 6;
        this.toolButton7.TabStop = false;
        this.toolButton7.Tag = StringTable.ays(1503819984);
        this.toolButton7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // toolButton8
        // 
        this.toolButton8.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolButton8.Dock = System.Windows.Forms.DockStyle.Right;
        this.toolButton8.Location = new System.Drawing.Point(313, 0);
        this.toolButton8.Name = StringTable.ays(1503818631);
        this.toolButton8.Size = new System.Drawing.Size(30, 35);
        this.toolButton8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.toolButton8.TabIndex = 17;
        this.toolButton8.TabStop = false;
        this.toolButton8.Tag = StringTable.ays(1503820075);
        this.toolButton8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // toolButton9
        // 
        this.toolButton9.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolButton9.Dock = System.Windows.Forms.DockStyle.Right;
        this.toolButton9.Location = new System.Drawing.Point(343, 0);
        this.toolButton9.Name = StringTable.ays(1503818863);
        this.toolButton9.Size = new System.Drawing.Size(30, 35);
        this.toolButton9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.toolButton9.TabIndex = 7;
        this.toolButton9.TabStop = false;
        this.toolButton9.Tag = StringTable.ays(1503820070);
        this.toolButton9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // toolButton10
        // 
        this.toolButton10.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolButton10.Dock = System.Windows.Forms.DockStyle.Right;
        this.toolButton10.Location = new System.Drawing.Point(373, 0);
        this.toolButton10.Name = StringTable.ays(1503818768);
        this.toolButton10.Size = new System.Drawing.Size(30, 35);
        this.toolButton10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.toolButton10.TabIndex = 8;
        this.toolButton10.TabStop = false;
        this.toolButton10.Tag = StringTable.ays(1503820081);
        this.toolButton10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // saveToDirectoryButton
        // 
        this.saveToDirectoryButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.saveToDirectoryButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.saveToDirectoryButton.Location = new System.Drawing.Point(433, 0);
        this.saveToDirectoryButton.Name = StringTable.ays(1503818675);
        this.saveToDirectoryButton.Size = new System.Drawing.Size(30, 35);
        this.saveToDirectoryButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.saveToDirectoryButton.TabIndex = 38;
        this.saveToDirectoryButton.TabStop = false;
        this.saveToDirectoryButton.Tag = StringTable.ays(1503820044);
        this.saveToDirectoryButton.Visible = false;
        this.saveToDirectoryButton.Click += new System.EventHandler(this.OnSaveToDirectoryButtonClick);
        // 
        // toolButton11
        // 
        this.toolButton11.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolButton11.Dock = System.Windows.Forms.DockStyle.Right;
        this.toolButton11.Location = new System.Drawing.Point(403, 0);
        this.toolButton11.Name = StringTable.ays(1503818657);
        this.toolButton11.Size = new System.Drawing.Size(30, 35);
        this.toolButton11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.toolButton11.TabIndex = 16;
        this.toolButton11.TabStop = false;
        this.toolButton11.Tag = StringTable.ays(1503819545);
        this.toolButton11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // toolIcon1
        // 
        this.toolIcon1.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolIcon1.Dock = System.Windows.Forms.DockStyle.Right;
        this.toolIcon1.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.ays(1503820057))));
        this.toolIcon1.Location = new System.Drawing.Point(463, 0);
        this.toolIcon1.Name = StringTable.ays(1503818939);
        this.toolIcon1.SetDarkTheme(false);
        this.toolIcon1.Size = new System.Drawing.Size(30, 35);
        this.toolIcon1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.toolIcon1.TabIndex = 37;
        this.toolIcon1.TabStop = false;
        this.toolIcon1.Tag = StringTable.ays(1503820132);
        this.toolIcon1.Visible = false;
        this.toolIcon1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // toolIcon2
        // 
        this.toolIcon2.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolIcon2.Dock = System.Windows.Forms.DockStyle.Right;
        this.toolIcon2.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.ays(1503820147))));
        this.toolIcon2.Location = new System.Drawing.Point(493, 0);
        this.toolIcon2.Name = StringTable.ays(1503818594);
        this.toolIcon2.SetDarkTheme(false);
        this.toolIcon2.Size = new System.Drawing.Size(30, 35);
        this.toolIcon2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.toolIcon2.TabIndex = 22;
        this.toolIcon2.TabStop = false;
        this.toolIcon2.Tag = StringTable.ays(1503820121);
        this.toolIcon2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // toolButton12
        // 
        this.toolButton12.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolButton12.Dock = System.Windows.Forms.DockStyle.Right;
        this.toolButton12.Location = new System.Drawing.Point(523, 0);
        this.toolButton12.Name = StringTable.ays(1503818880);
        this.toolButton12.Size = new System.Drawing.Size(30, 35);
        this.toolButton12.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.toolButton12.TabIndex = 5;
        this.toolButton12.TabStop = false;
        this.toolButton12.Tag = StringTable.ays(1503820121);
        this.toolButton12.Visible = false;
        this.toolButton12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // toolButton13
        // 
        this.toolButton13.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolButton13.Dock = System.Windows.Forms.DockStyle.Right;
        this.toolButton13.Location = new System.Drawing.Point(553, 0);
        this.toolButton13.Name = StringTable.ays(1503818800);
        this.toolButton13.Size = new System.Drawing.Size(30, 35);
        this.toolButton13.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.toolButton13.TabIndex = 10;
        this.toolButton13.TabStop = false;
        this.toolButton13.Tag = StringTable.ays(1503820118);
        this.toolButton13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // toolButton14
        // 
        this.toolButton14.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolButton14.Dock = System.Windows.Forms.DockStyle.Right;
        this.toolButton14.Location = new System.Drawing.Point(583, 0);
        this.toolButton14.Name = StringTable.ays(1503818576);
        this.toolButton14.Size = new System.Drawing.Size(30, 35);
        this.toolButton14.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.toolButton14.TabIndex = 19;
        this.toolButton14.TabStop = false;
        this.toolButton14.Tag = StringTable.ays(1503819540);
        this.toolButton14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // toolButton15
        // 
        this.toolButton15.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolButton15.Dock = System.Windows.Forms.DockStyle.Right;
        this.toolButton15.Location = new System.Drawing.Point(613, 0);
        this.toolButton15.Name = StringTable.ays(1503818753);
        this.toolButton15.Size = new System.Drawing.Size(30, 35);
        this.toolButton15.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.toolButton15.TabIndex = 9;
        this.toolButton15.TabStop = false;
        this.toolButton15.Tag = StringTable.ays(1503820193);
        this.toolButton15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // toolButton16
        // 
        this.toolButton16.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolButton16.Dock = System.Windows.Forms.DockStyle.Right;
        this.toolButton16.Location = new System.Drawing.Point(643, 0);
        this.toolButton16.Name = StringTable.ays(1503818714);
        this.toolButton16.Size = new System.Drawing.Size(30, 35);
        this.toolButton16.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.toolButton16.TabIndex = 35;
        this.toolButton16.TabStop = false;
        this.toolButton16.Tag = StringTable.ays(1503820220);
        this.toolButton16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // toolButton17
        // 
        this.toolButton17.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolButton17.Dock = System.Windows.Forms.DockStyle.Right;
        this.toolButton17.Location = new System.Drawing.Point(673, 0);
        this.toolButton17.Name = StringTable.ays(1503818797);
        this.toolButton17.Size = new System.Drawing.Size(30, 35);
        this.toolButton17.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.toolButton17.TabIndex = 36;
        this.toolButton17.TabStop = false;
        this.toolButton17.Tag = StringTable.ays(1503820171);
        this.toolButton17.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // toolButton18
        // 
        this.toolButton18.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolButton18.Dock = System.Windows.Forms.DockStyle.Right;
        this.toolButton18.Location = new System.Drawing.Point(703, 0);
        this.toolButton18.Name = StringTable.ays(1503818610);
        this.toolButton18.Size = new System.Drawing.Size(30, 35);
        this.toolButton18.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.toolButton18.TabIndex = 12;
        this.toolButton18.TabStop = false;
        this.toolButton18.Tag = StringTable.ays(1503820186);
        this.toolButton18.Visible = false;
        this.toolButton18.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // toolButton19
        // 
        this.toolButton19.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolButton19.Dock = System.Windows.Forms.DockStyle.Right;
        this.toolButton19.Location = new System.Drawing.Point(733, 0);
        this.toolButton19.Name = StringTable.ays(1503818698);
        this.toolButton19.Size = new System.Drawing.Size(30, 35);
        this.toolButton19.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.toolButton19.TabIndex = 13;
        this.toolButton19.TabStop = false;
        this.toolButton19.Tag = StringTable.ays(1503820265);
        this.toolButton19.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // toolButton20
        // 
        this.toolButton20.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolButton20.Dock = System.Windows.Forms.DockStyle.Right;
        this.toolButton20.Location = new System.Drawing.Point(763, 0);
        this.toolButton20.Name = StringTable.ays(1503818646);
        this.toolButton20.Size = new System.Drawing.Size(30, 35);
        this.toolButton20.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.toolButton20.TabIndex = 11;
        this.toolButton20.TabStop = false;
        this.toolButton20.Tag = StringTable.ays(1503820260);
        this.toolButton20.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // colorPanel
        // 
        this.colorPanel.BackColor = System.Drawing.Color.White;
        this.colorPanel.Controls.Add(this.colorSpacer);
        this.colorPanel.Controls.Add(this.colorPanelButton1);
        this.colorPanel.Controls.Add(this.colorPanelButton2);
        this.colorPanel.Controls.Add(this.colorButton1);
        this.colorPanel.Controls.Add(this.colorButton2);
        this.colorPanel.Controls.Add(this.colorButton3);
        this.colorPanel.Controls.Add(this.colorButton4);
        this.colorPanel.Controls.Add(this.colorButton5);
        this.colorPanel.Controls.Add(this.colorButton6);
        this.colorPanel.Controls.Add(this.colorButton7);
        this.colorPanel.Controls.Add(this.colorButton8);
        this.colorPanel.Controls.Add(this.colorButton9);
        this.colorPanel.Controls.Add(this.colorButton10);
        this.colorPanel.Controls.Add(this.colorButton11);
        this.colorPanel.Controls.Add(this.colorButton12);
        this.colorPanel.Controls.Add(this.colorButton13);
        this.colorPanel.Controls.Add(this.colorButton14);
        this.colorPanel.Controls.Add(this.colorButton15);
        this.colorPanel.Controls.Add(this.colorButton16);
        this.colorPanel.Controls.Add(this.colorButton17);
        this.colorPanel.Controls.Add(this.colorButton18);
        this.colorPanel.Controls.Add(this.colorButton19);
        this.colorPanel.Controls.Add(this.colorButton20);
        this.colorPanel.Controls.Add(this.colorButton21);
        this.colorPanel.Controls.Add(this.colorButton22);
        this.colorPanel.Controls.Add(this.colorButton23);
        this.colorPanel.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorPanel.Location = new System.Drawing.Point(26, 65);
        this.colorPanel.Margin = new System.Windows.Forms.Padding(0);
        this.colorPanel.Name = StringTable.ays(1503820287);
        this.colorPanel.Size = new System.Drawing.Size(869, 35);
        this.colorPanel.TabIndex = 12;
        this.colorPanel.Visible = false;
        // 
        // colorSpacer
        // 
        this.colorSpacer.BackColor = System.Drawing.Color.White;
        this.colorSpacer.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorSpacer.Location = new System.Drawing.Point(5, 0);
        this.colorSpacer.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
        this.colorSpacer.Name = StringTable.ays(1503820238);
        this.colorSpacer.Size = new System.Drawing.Size(53, 35);
        this.colorSpacer.TabIndex = 17;
        this.colorSpacer.TabStop = false;
        // 
        // colorPanelButton1
        // 
        this.colorPanelButton1.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorPanelButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.colorPanelButton1.Font = new System.Drawing.Font(StringTable.ays(1503818032), 9F);
        this.colorPanelButton1.bxw(false);
        this.colorPanelButton1.bxx(false);
        this.colorPanelButton1.bxv(null);
        this.colorPanelButton1.Location = new System.Drawing.Point(58, 0);
        this.colorPanelButton1.Name = StringTable.ays(1503820243);
        this.colorPanelButton1.Size = new System.Drawing.Size(50, 35);
        this.colorPanelButton1.TabIndex = 16;
        this.colorPanelButton1.Tag = StringTable.ays(1503820344);
        this.colorPanelButton1.Text = StringTable.ays(1503818102);
        this.colorPanelButton1.UseVisualStyleBackColor = true;
        // 
        // colorPanelButton2
        // 
        this.colorPanelButton2.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorPanelButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.colorPanelButton2.Font = new System.Drawing.Font(StringTable.ays(1503818032), 9F);
        this.colorPanelButton2.bxw(false);
        this.colorPanelButton2.bxx(false);
        this.colorPanelButton2.bxv(null);
        this.colorPanelButton2.Location = new System.Drawing.Point(108, 0);
        this.colorPanelButton2.Name = StringTable.ays(1503820343);
        this.colorPanelButton2.Size = new System.Drawing.Size(70, 35);
        this.colorPanelButton2.TabIndex = 15;
        this.colorPanelButton2.Tag = StringTable.ays(1503820317);
        this.colorPanelButton2.Text = StringTable.ays(1503818032);
        this.colorPanelButton2.UseVisualStyleBackColor = true;
        // 
        // colorButton1
        // 
        this.colorButton1.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton1.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton1.Location = new System.Drawing.Point(178, 0);
        this.colorButton1.Name = StringTable.ays(1503819062);
        this.colorButton1.Size = new System.Drawing.Size(30, 35);
        this.colorButton1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton1.TabIndex = 10;
        this.colorButton1.TabStop = false;
        this.colorButton1.Tag = StringTable.ays(1503820396);
        this.colorButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // colorButton2
        // 
        this.colorButton2.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton2.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton2.Location = new System.Drawing.Point(208, 0);
        this.colorButton2.Name = StringTable.ays(1503819033);
        this.colorButton2.Size = new System.Drawing.Size(30, 35);
        this.colorButton2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton2.TabIndex = 12;
        this.colorButton2.TabStop = false;
        this.colorButton2.Tag = StringTable.ays(1503820409);
        this.colorButton2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // colorButton3
        // 
        this.colorButton3.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton3.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton3.Location = new System.Drawing.Point(238, 0);
        this.colorButton3.Name = StringTable.ays(1503819114);
        this.colorButton3.Size = new System.Drawing.Size(30, 35);
        this.colorButton3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton3.TabIndex = 11;
        this.colorButton3.TabStop = false;
        this.colorButton3.Tag = StringTable.ays(1503820406);
        this.colorButton3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // colorButton4
        // 
        this.colorButton4.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton4.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton4.Location = new System.Drawing.Point(268, 0);
        this.colorButton4.Name = StringTable.ays(1503819128);
        this.colorButton4.Size = new System.Drawing.Size(30, 35);
        this.colorButton4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton4.TabIndex = 21;
        this.colorButton4.TabStop = false;
        this.colorButton4.Tag = StringTable.ays(1503820355);
        this.colorButton4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // colorButton5
        // 
        this.colorButton5.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton5.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton5.Location = new System.Drawing.Point(298, 0);
        this.colorButton5.Name = StringTable.ays(1503819097);
        this.colorButton5.Size = new System.Drawing.Size(30, 35);
        this.colorButton5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton5.TabIndex = 20;
        this.colorButton5.TabStop = false;
        this.colorButton5.Tag = StringTable.ays(1503820370);
        this.colorButton5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // colorButton6
        // 
        this.colorButton6.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton6.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton6.Location = new System.Drawing.Point(328, 0);
        this.colorButton6.Name = StringTable.ays(1503819081);
        this.colorButton6.Size = new System.Drawing.Size(30, 35);
        this.colorButton6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton6.TabIndex = 14;
        this.colorButton6.TabStop = false;
        this.colorButton6.Tag = StringTable.ays(1503820449);
        this.colorButton6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // colorButton7
        // 
        this.colorButton7.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton7.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton7.Location = new System.Drawing.Point(358, 0);
        this.colorButton7.Name = StringTable.ays(1503819145);
        this.colorButton7.Size = new System.Drawing.Size(30, 35);
        this.colorButton7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton7.TabIndex = 22;
        this.colorButton7.TabStop = false;
        this.colorButton7.Tag = StringTable.ays(1503820464);
        this.colorButton7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // colorButton8
        // 
        this.colorButton8.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton8.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton8.Location = new System.Drawing.Point(388, 0);
        this.colorButton8.Name = StringTable.ays(1503819162);
        this.colorButton8.Size = new System.Drawing.Size(30, 35);
        this.colorButton8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton8.TabIndex = 23;
        this.colorButton8.TabStop = false;
        this.colorButton8.Tag = StringTable.ays(1503820431);
        this.colorButton8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // colorButton9
        // 
        this.colorButton9.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton9.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton9.Location = new System.Drawing.Point(418, 0);
        this.colorButton9.Name = StringTable.ays(1503819245);
        this.colorButton9.Size = new System.Drawing.Size(30, 35);
        this.colorButton9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton9.TabIndex = 24;
        this.colorButton9.TabStop = false;
        this.colorButton9.Tag = StringTable.ays(1503820444);
        this.colorButton9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // colorButton10
        // 
        this.colorButton10.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton10.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton10.Location = new System.Drawing.Point(448, 0);
        this.colorButton10.Name = StringTable.ays(1503819251);
        this.colorButton10.Size = new System.Drawing.Size(30, 35);
        this.colorButton10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton10.TabIndex = 25;
        this.colorButton10.TabStop = false;
        this.colorButton10.Tag = StringTable.ays(1503820523);
        this.colorButton10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // colorButton11
        // 
        this.colorButton11.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton11.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton11.Location = new System.Drawing.Point(478, 0);
        this.colorButton11.Name = StringTable.ays(1503819179);
        this.colorButton11.Size = new System.Drawing.Size(30, 35);
        this.colorButton11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton11.TabIndex = 13;
        this.colorButton11.TabStop = false;
        this.colorButton11.Tag = StringTable.ays(1503820538);
        this.colorButton11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // colorButton12
        // 
        this.colorButton12.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton12.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton12.Location = new System.Drawing.Point(508, 0);
        this.colorButton12.Name = StringTable.ays(1503819229);
        this.colorButton12.Size = new System.Drawing.Size(30, 35);
        this.colorButton12.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton12.TabIndex = 1;
        this.colorButton12.TabStop = false;
        this.colorButton12.Tag = StringTable.ays(1503820489);
        this.colorButton12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // colorButton13
        // 
        this.colorButton13.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton13.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton13.Location = new System.Drawing.Point(538, 0);
        this.colorButton13.Name = StringTable.ays(1503819308);
        this.colorButton13.Size = new System.Drawing.Size(30, 35);
        this.colorButton13.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton13.TabIndex = 2;
        this.colorButton13.TabStop = false;
        this.colorButton13.Tag = StringTable.ays(1503820482);
        this.colorButton13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // colorButton14
        // 
        this.colorButton14.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton14.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton14.Location = new System.Drawing.Point(568, 0);
        this.colorButton14.Name = StringTable.ays(1503819323);
        this.colorButton14.Size = new System.Drawing.Size(30, 35);
        this.colorButton14.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton14.TabIndex = 3;
        this.colorButton14.TabStop = false;
        this.colorButton14.Tag = StringTable.ays(1503820507);
        this.colorButton14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // colorButton15
        // 
        this.colorButton15.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton15.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton15.Location = new System.Drawing.Point(598, 0);
        this.colorButton15.Name = StringTable.ays(1503819193);
        this.colorButton15.Size = new System.Drawing.Size(30, 35);
        this.colorButton15.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton15.TabIndex = 18;
        this.colorButton15.TabStop = false;
        this.colorButton15.Tag = StringTable.ays(1503820500);
        this.colorButton15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnSpecialColorButtonMouseDown);
        // 
        // colorButton16
        // 
        this.colorButton16.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton16.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton16.Location = new System.Drawing.Point(628, 0);
        this.colorButton16.Name = StringTable.ays(1503819274);
        this.colorButton16.Size = new System.Drawing.Size(30, 35);
        this.colorButton16.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton16.TabIndex = 19;
        this.colorButton16.TabStop = false;
        this.colorButton16.Tag = StringTable.ays(1503820579);
        this.colorButton16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // colorButton17
        // 
        this.colorButton17.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton17.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton17.Location = new System.Drawing.Point(658, 0);
        this.colorButton17.Name = StringTable.ays(1503819293);
        this.colorButton17.Size = new System.Drawing.Size(30, 35);
        this.colorButton17.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton17.TabIndex = 4;
        this.colorButton17.TabStop = false;
        this.colorButton17.Tag = StringTable.ays(1503820594);
        this.colorButton17.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // colorButton18
        // 
        this.colorButton18.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton18.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton18.Location = new System.Drawing.Point(688, 0);
        this.colorButton18.Name = StringTable.ays(1503819374);
        this.colorButton18.Size = new System.Drawing.Size(30, 35);
        this.colorButton18.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton18.TabIndex = 5;
        this.colorButton18.TabStop = false;
        this.colorButton18.Tag = StringTable.ays(1503820557);
        this.colorButton18.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // colorButton19
        // 
        this.colorButton19.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton19.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton19.Location = new System.Drawing.Point(718, 0);
        this.colorButton19.Name = StringTable.ays(1503819391);
        this.colorButton19.Size = new System.Drawing.Size(30, 35);
        this.colorButton19.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton19.TabIndex = 6;
        this.colorButton19.TabStop = false;
        this.colorButton19.Tag = StringTable.ays(1503820568);
        this.colorButton19.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // colorButton20
        // 
        this.colorButton20.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton20.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton20.Location = new System.Drawing.Point(748, 0);
        this.colorButton20.Name = StringTable.ays(1503819328);
        this.colorButton20.Size = new System.Drawing.Size(30, 35);
        this.colorButton20.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton20.TabIndex = 7;
        this.colorButton20.TabStop = false;
        this.colorButton20.Tag = StringTable.ays(1503820563);
        this.colorButton20.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // colorButton21
        // 
        this.colorButton21.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton21.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton21.Location = new System.Drawing.Point(778, 0);
        this.colorButton21.Name = StringTable.ays(1503819345);
        this.colorButton21.Size = new System.Drawing.Size(30, 35);
        this.colorButton21.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton21.TabIndex = 8;
        this.colorButton21.TabStop = false;
        this.colorButton21.Tag = StringTable.ays(1503820654);
        this.colorButton21.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // colorButton22
        // 
        this.colorButton22.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton22.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton22.Location = new System.Drawing.Point(808, 0);
        this.colorButton22.Name = StringTable.ays(1503819426);
        this.colorButton22.Size = new System.Drawing.Size(30, 35);
        this.colorButton22.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton22.TabIndex = 9;
        this.colorButton22.TabStop = false;
        this.colorButton22.Tag = StringTable.ays(1503820665);
        this.colorButton22.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // colorButton23
        // 
        this.colorButton23.Cursor = System.Windows.Forms.Cursors.Default;
        this.colorButton23.Dock = System.Windows.Forms.DockStyle.Right;
        this.colorButton23.Location = new System.Drawing.Point(838, 0);
        this.colorButton23.Name = StringTable.ays(1503819443);
        this.colorButton23.Size = new System.Drawing.Size(31, 35);
        this.colorButton23.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.colorButton23.TabIndex = 0;
        this.colorButton23.TabStop = false;
        this.colorButton23.Tag = StringTable.ays(1503820660);
        this.colorButton23.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // sidePanel
        // 
        this.sidePanel.BackColor = System.Drawing.Color.White;
        this.sidePanel.Controls.Add(this.sideButton1);
        this.sidePanel.Controls.Add(this.sideButton2);
        this.sidePanel.Controls.Add(this.sideButton3);
        this.sidePanel.Cursor = System.Windows.Forms.Cursors.Default;
        this.sidePanel.Location = new System.Drawing.Point(1004, 12);
        this.sidePanel.Margin = new System.Windows.Forms.Padding(0);
        this.sidePanel.Name = StringTable.ays(1503820623);
        this.sidePanel.Size = new System.Drawing.Size(91, 35);
        this.sidePanel.TabIndex = 13;
        this.sidePanel.Visible = false;
        // 
        // sideButton1
        // 
        this.sideButton1.Cursor = System.Windows.Forms.Cursors.Default;
        this.sideButton1.Dock = System.Windows.Forms.DockStyle.Left;
        this.sideButton1.Location = new System.Drawing.Point(61, 0);
        this.sideButton1.Name = StringTable.ays(1503819712);
        this.sideButton1.Size = new System.Drawing.Size(30, 35);
        this.sideButton1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.sideButton1.TabIndex = 8;
        this.sideButton1.TabStop = false;
        this.sideButton1.Tag = StringTable.ays(1503820118);
        this.sideButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnSideButtonMouseDown);
        // 
        // sideButton2
        // 
        this.sideButton2.Cursor = System.Windows.Forms.Cursors.Default;
        this.sideButton2.Dock = System.Windows.Forms.DockStyle.Left;
        this.sideButton2.Location = new System.Drawing.Point(30, 0);
        this.sideButton2.Name = StringTable.ays(1503819732);
        this.sideButton2.Size = new System.Drawing.Size(31, 35);
        this.sideButton2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.sideButton2.TabIndex = 0;
        this.sideButton2.TabStop = false;
        this.sideButton2.Tag = StringTable.ays(1503820638);
        this.sideButton2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnSideButtonMouseDown);
        // 
        // sideButton3
        // 
        this.sideButton3.Cursor = System.Windows.Forms.Cursors.Default;
        this.sideButton3.Dock = System.Windows.Forms.DockStyle.Left;
        this.sideButton3.Location = new System.Drawing.Point(0, 0);
        this.sideButton3.Name = StringTable.ays(1503819813);
        this.sideButton3.Size = new System.Drawing.Size(30, 35);
        this.sideButton3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.sideButton3.TabIndex = 9;
        this.sideButton3.TabStop = false;
        this.sideButton3.Tag = StringTable.ays(1503820719);
        this.sideButton3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnSideButtonMouseDown);
        // 
        // dropDownPanel
        // 
        this.dropDownPanel.BackColor = System.Drawing.Color.White;
        this.dropDownPanel.Controls.Add(this.dropDownButton1);
        this.dropDownPanel.Controls.Add(this.dropDownButton2);
        this.dropDownPanel.Controls.Add(this.dropDownButton3);
        this.dropDownPanel.Controls.Add(this.dropDownButton4);
        this.dropDownPanel.Controls.Add(this.dropDownButton5);
        this.dropDownPanel.Cursor = System.Windows.Forms.Cursors.Default;
        this.dropDownPanel.Location = new System.Drawing.Point(927, 12);
        this.dropDownPanel.Margin = new System.Windows.Forms.Padding(0);
        this.dropDownPanel.Name = StringTable.ays(1503820720);
        this.dropDownPanel.Size = new System.Drawing.Size(43, 130);
        this.dropDownPanel.TabIndex = 14;
        this.dropDownPanel.Visible = false;
        // 
        // dropDownButton1
        // 
        this.dropDownButton1.Dock = System.Windows.Forms.DockStyle.Top;
        this.dropDownButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.dropDownButton1.Font = new System.Drawing.Font(StringTable.ays(1503818032), 9F);
        this.dropDownButton1.bxw(false);
        this.dropDownButton1.bxx(false);
        this.dropDownButton1.bxv(null);
        this.dropDownButton1.Location = new System.Drawing.Point(0, 104);
        this.dropDownButton1.Name = StringTable.ays(1503820685);
        this.dropDownButton1.Size = new System.Drawing.Size(43, 26);
        this.dropDownButton1.TabIndex = 19;
        this.dropDownButton1.Text = StringTable.ays(1503820703);
        this.dropDownButton1.UseVisualStyleBackColor = true;
        this.dropDownButton1.Click += new System.EventHandler(this.OnDropDownButton1Click);
        // 
        // dropDownButton2
        // 
        this.dropDownButton2.Dock = System.Windows.Forms.DockStyle.Top;
        this.dropDownButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.dropDownButton2.Font = new System.Drawing.Font(StringTable.ays(1503818032), 9F);
        this.dropDownButton2.bxw(false);
        this.dropDownButton2.bxx(false);
        this.dropDownButton2.bxv(null);
        this.dropDownButton2.Location = new System.Drawing.Point(0, 78);
        this.dropDownButton2.Name = StringTable.ays(1503820778);
        this.dropDownButton2.Size = new System.Drawing.Size(43, 26);
        this.dropDownButton2.TabIndex = 18;
        this.dropDownButton2.Text = StringTable.ays(1503820796);
        this.dropDownButton2.UseVisualStyleBackColor = true;
        this.dropDownButton2.Click += new System.EventHandler(this.OnDropDownButton2Click);
        // 
        // dropDownButton3
        // 
        this.dropDownButton3.Dock = System.Windows.Forms.DockStyle.Top;
        this.dropDownButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.dropDownButton3.Font = new System.Drawing.Font(StringTable.ays(1503818032), 9F);
        this.dropDownButton3.bxw(false);
        this.dropDownButton3.bxx(false);
        this.dropDownButton3.bxv(null);
        this.dropDownButton3.Location = new System.Drawing.Point(0, 52);
        this.dropDownButton3.Name = StringTable.ays(1503820791);
        this.dropDownButton3.Size = new System.Drawing.Size(43, 26);
        this.dropDownButton3.TabIndex = 20;
        this.dropDownButton3.Text = StringTable.ays(1503820761);
        this.dropDownButton3.UseVisualStyleBackColor = true;
        this.dropDownButton3.Click += new System.EventHandler(this.OnDropDownButton3Click);
        // 
        // dropDownButton4
        // 
        this.dropDownButton4.Dock = System.Windows.Forms.DockStyle.Top;
        this.dropDownButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.dropDownButton4.Font = new System.Drawing.Font(StringTable.ays(1503818032), 9F);
        this.dropDownButton4.bxw(false);
        this.dropDownButton4.bxx(false);
        this.dropDownButton4.bxv(null);
        this.dropDownButton4.Location = new System.Drawing.Point(0, 26);
        this.dropDownButton4.Name = StringTable.ays(1503820756);
        this.dropDownButton4.Size = new System.Drawing.Size(43, 26);
        this.dropDownButton4.TabIndex = 17;
        this.dropDownButton4.Text = StringTable.ays(1503820838);
        this.dropDownButton4.UseVisualStyleBackColor = true;
        this.dropDownButton4.Click += new System.EventHandler(this.OnDropDownButton4Click);
        // 
        // dropDownButton5
        // 
        this.dropDownButton5.Dock = System.Windows.Forms.DockStyle.Top;
        this.dropDownButton5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.dropDownButton5.Font = new System.Drawing.Font(StringTable.ays(1503818032), 9F);
        this.dropDownButton5.bxw(false);
        this.dropDownButton5.bxx(false);
        this.dropDownButton5.bxv(null);
        this.dropDownButton5.Location = new System.Drawing.Point(0, 0);
        this.dropDownButton5.Name = StringTable.ays(1503820849);
        this.dropDownButton5.Size = new System.Drawing.Size(43, 26);
        this.dropDownButton5.TabIndex = 16;
        this.dropDownButton5.Text = StringTable.ays(1503820803);
        this.dropDownButton5.UseVisualStyleBackColor = true;
        this.dropDownButton5.Click += new System.EventHandler(this.OnDropDownButton5Click);
        // 
        // optionPanel
        // 
        this.optionPanel.BackColor = System.Drawing.Color.White;
        this.optionPanel.Controls.Add(this.optionIcon1);
        this.optionPanel.Controls.Add(this.optionIcon2);
        this.optionPanel.Controls.Add(this.optionIcon3);
        this.optionPanel.Controls.Add(this.optionIcon4);
        this.optionPanel.Controls.Add(this.optionIcon5);
        this.optionPanel.Controls.Add(this.optionIcon6);
        this.optionPanel.Controls.Add(this.optionIcon7);
        this.optionPanel.Controls.Add(this.closeButton);
        this.optionPanel.Controls.Add(this.saveAsButton);
        this.optionPanel.Controls.Add(this.trackBar1);
        this.optionPanel.Controls.Add(this.trackBarButton1);
        this.optionPanel.Controls.Add(this.trackBar2);
        this.optionPanel.Controls.Add(this.trackBarButton2);
        this.optionPanel.Cursor = System.Windows.Forms.Cursors.Default;
        this.optionPanel.Location = new System.Drawing.Point(26, 116);
        this.optionPanel.Margin = new System.Windows.Forms.Padding(0);
        this.optionPanel.Name = StringTable.ays(1503820830);
        this.optionPanel.Size = new System.Drawing.Size(643, 35);
        this.optionPanel.TabIndex = 17;
        this.optionPanel.Visible = false;
        // 
        // optionIcon1
        // 
        this.optionIcon1.Cursor = System.Windows.Forms.Cursors.Default;
        this.optionIcon1.Dock = System.Windows.Forms.DockStyle.Left;
        this.optionIcon1.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.ays(1503820898))));
        this.optionIcon1.Location = new System.Drawing.Point(591, 0);
        this.optionIcon1.Name = StringTable.ays(1503820877);
        this.optionIcon1.SetDarkTheme(false);
        this.optionIcon1.Size = new System.Drawing.Size(37, 35);
        this.optionIcon1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.optionIcon1.TabIndex = 41;
        this.optionIcon1.TabStop = false;
        this.optionIcon1.Tag = StringTable.ays(1503820882);
        this.optionIcon1.Click += new System.EventHandler(this.OnOptionIcon1Click);
        // 
        // optionIcon2
        // 
        this.optionIcon2.Cursor = System.Windows.Forms.Cursors.Default;
        this.optionIcon2.Dock = System.Windows.Forms.DockStyle.Left;
        this.optionIcon2.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.ays(1503820961))));
        this.optionIcon2.Location = new System.Drawing.Point(561, 0);
        this.optionIcon2.Name = StringTable.ays(1503820940);
        this.optionIcon2.SetDarkTheme(false);
        this.optionIcon2.Size = new System.Drawing.Size(30, 35);
        this.optionIcon2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.optionIcon2.TabIndex = 27;
        this.optionIcon2.TabStop = false;
        this.optionIcon2.Tag = StringTable.ays(1503820945);
        // 
        // optionIcon3
        // 
        this.optionIcon3.Cursor = System.Windows.Forms.Cursors.Default;
        this.optionIcon3.Dock = System.Windows.Forms.DockStyle.Left;
        this.optionIcon3.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.ays(1503821024))));
        this.optionIcon3.Location = new System.Drawing.Point(531, 0);
        this.optionIcon3.Name = StringTable.ays(1503821003);
        this.optionIcon3.SetDarkTheme(false);
        this.optionIcon3.Size = new System.Drawing.Size(30, 35);
        this.optionIcon3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.optionIcon3.TabIndex = 26;
        this.optionIcon3.TabStop = false;
        this.optionIcon3.Tag = StringTable.ays(1503821008);
        // 
        // optionIcon4
        // 
        this.optionIcon4.Cursor = System.Windows.Forms.Cursors.Default;
        this.optionIcon4.Dock = System.Windows.Forms.DockStyle.Left;
        this.optionIcon4.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.ays(1503821103))));
        this.optionIcon4.Location = new System.Drawing.Point(501, 0);
        this.optionIcon4.Name = StringTable.ays(1503821109);
        this.optionIcon4.SetDarkTheme(false);
        this.optionIcon4.Size = new System.Drawing.Size(30, 35);
        this.optionIcon4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.optionIcon4.TabIndex = 25;
        this.optionIcon4.TabStop = false;
        this.optionIcon4.Tag = StringTable.ays(1503821061);
        // 
        // optionIcon5
        // 
        this.optionIcon5.Cursor = System.Windows.Forms.Cursors.Default;
        this.optionIcon5.Dock = System.Windows.Forms.DockStyle.Left;
        this.optionIcon5.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.ays(1503821076))));
        this.optionIcon5.Location = new System.Drawing.Point(471, 0);
        this.optionIcon5.Name = StringTable.ays(1503821178);
        this.optionIcon5.SetDarkTheme(false);
        this.optionIcon5.Size = new System.Drawing.Size(30, 35);
        this.optionIcon5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.optionIcon5.TabIndex = 24;
        this.optionIcon5.TabStop = false;
        this.optionIcon5.Tag = StringTable.ays(1503821130);
        // 
        // optionIcon6
        // 
        this.optionIcon6.Cursor = System.Windows.Forms.Cursors.Default;
        this.optionIcon6.Dock = System.Windows.Forms.DockStyle.Left;
        this.optionIcon6.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.ays(1503821145))));
        this.optionIcon6.Location = new System.Drawing.Point(441, 0);
        this.optionIcon6.Name = StringTable.ays(1503821218);
        this.optionIcon6.SetDarkTheme(false);
        this.optionIcon6.Size = new System.Drawing.Size(30, 35);
        this.optionIcon6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.optionIcon6.TabIndex = 28;
        this.optionIcon6.TabStop = false;
        this.optionIcon6.Tag = StringTable.ays(1503821237);
        // 
        // optionIcon7
        // 
        this.optionIcon7.Cursor = System.Windows.Forms.Cursors.Default;
        this.optionIcon7.Dock = System.Windows.Forms.DockStyle.Left;
        this.optionIcon7.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.ays(1503821188))));
        this.optionIcon7.Location = new System.Drawing.Point(411, 0);
        this.optionIcon7.Name = StringTable.ays(1503821294);
        this.optionIcon7.SetDarkTheme(false);
        this.optionIcon7.Size = new System.Drawing.Size(30, 35);
        this.optionIcon7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.optionIcon7.TabIndex = 40;
        this.optionIcon7.TabStop = false;
        this.optionIcon7.Tag = StringTable.ays(1503821298);
        this.optionIcon7.Click += new System.EventHandler(this.OnOptionIcon7Click);
        // 
        // closeButton
        // 
        this.closeButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.closeButton.Dock = System.Windows.Forms.DockStyle.Left;
        this.closeButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.ays(1503821249))));
        this.closeButton.Location = new System.Drawing.Point(381, 0);
        this.closeButton.Name = StringTable.ays(1503821355);
        this.closeButton.SetDarkTheme(false);
        this.closeButton.Size = new System.Drawing.Size(30, 35);
        this.closeButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.closeButton.TabIndex = 42;
        this.closeButton.TabStop = false;
        this.closeButton.Tag = StringTable.ays(1503821375);
        this.closeButton.Click += new System.EventHandler(this.OnCloseButtonClick);
        // 
        // saveAsButton
        // 
        this.saveAsButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.saveAsButton.Dock = System.Windows.Forms.DockStyle.Left;
        this.saveAsButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.ays(1503821314))));
        this.saveAsButton.Location = new System.Drawing.Point(351, 0);
        this.saveAsButton.Name = StringTable.ays(1503821335);
        this.saveAsButton.SetDarkTheme(false);
        this.saveAsButton.Size = new System.Drawing.Size(30, 35);
        this.saveAsButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.saveAsButton.TabIndex = 43;
        this.saveAsButton.TabStop = false;
        this.saveAsButton.Tag = StringTable.ays(1503821414);
        this.saveAsButton.Click += new System.EventHandler(this.OnSaveAsButtonClick);
        // 
        // trackBar1
        // 
        ((System.Windows.Forms.Control)this.trackBar1).Dock = System.Windows.Forms.DockStyle.Left;
        this.trackBar1.ForeImageDrawMode = DSkin.DirectUI.ForeImageDrawModes.None;
        this.trackBar1.InnerPadding = 8;
        this.trackBar1.IsEllipsePointButton = false;
        ((System.Windows.Forms.Control)this.trackBar1).Location = new System.Drawing.Point(229, 0);
        this.trackBar1.MainLineBorderColor = System.Drawing.Color.Black;
        this.trackBar1.MainLineBorderWidth = 1;
        this.trackBar1.MainLineBrushDown = null;
        this.trackBar1.MainLineBrushUp = null;
        this.trackBar1.MainLineColorDown = System.Drawing.Color.White;
        this.trackBar1.MainLineColorUp = System.Drawing.Color.Silver;
        this.trackBar1.MainLineWidth = 5;
        this.trackBar1.Maximum = 150;
        this.trackBar1.Minimum = 100;
        ((System.Windows.Forms.Control)this.trackBar1).Name = StringTable.ays(1503821429);
        this.trackBar1.Orientation = System.Windows.Forms.Orientation.Horizontal;
        this.trackBar1.PointButtonBorderColor = System.Drawing.Color.Black;
        this.trackBar1.PointButtonBorderWidth = 1;
        this.trackBar1.PointButtonHoverColor = System.Drawing.Color.White;
        this.trackBar1.PointButtonHoverImage = null;
        this.trackBar1.PointButtonNormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
        this.trackBar1.PointButtonNormalImage = null;
        this.trackBar1.PointButtonPressColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
        this.trackBar1.PointButtonPressImage = null;
        this.trackBar1.PointButtonSize = new System.Drawing.Size(10, 10);
        ((System.Windows.Forms.Control)this.trackBar1).Size = new System.Drawing.Size(122, 35);
        ((System.Windows.Forms.Control)this.trackBar1).TabIndex = 37;
        ((System.Windows.Forms.Control)this.trackBar1).Text = StringTable.ays(1503821429);
        this.trackBar1.Value = 100;
        ((System.Windows.Forms.Control)this.trackBar1).MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnTrackBar1MouseUp);
        // 
        // trackBarButton1
        // 
        this.trackBarButton1.Dock = System.Windows.Forms.DockStyle.Left;
        this.trackBarButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.trackBarButton1.Font = new System.Drawing.Font(StringTable.ays(1503818032), 9F);
        this.trackBarButton1.bxw(false);
        this.trackBarButton1.bxx(true);
        this.trackBarButton1.bxv(null);
        this.trackBarButton1.Location = new System.Drawing.Point(167, 0);
        this.trackBarButton1.Name = StringTable.ays(1503821401);
        this.trackBarButton1.Size = new System.Drawing.Size(62, 35);
        this.trackBarButton1.TabIndex = 35;
        this.trackBarButton1.Tag = StringTable.ays(1503820344);
        this.trackBarButton1.Text = StringTable.ays(1503821485);
        this.trackBarButton1.UseVisualStyleBackColor = true;
        // 
        // trackBar2
        // 
        ((System.Windows.Forms.Control)this.trackBar2).Dock = System.Windows.Forms.DockStyle.Left;
        this.trackBar2.ForeImageDrawMode = DSkin.DirectUI.ForeImageDrawModes.None;
        this.trackBar2.InnerPadding = 8;
        this.trackBar2.IsEllipsePointButton = false;
        ((System.Windows.Forms.Control)this.trackBar2).Location = new System.Drawing.Point(51, 0);
        this.trackBar2.MainLineBorderColor = System.Drawing.Color.Black;
        this.trackBar2.MainLineBorderWidth = 1;
        this.trackBar2.MainLineBrushDown = null;
        this.trackBar2.MainLineBrushUp = null;
        this.trackBar2.MainLineColorDown = System.Drawing.Color.White;
        this.trackBar2.MainLineColorUp = System.Drawing.Color.Silver;
        this.trackBar2.MainLineWidth = 5;
        this.trackBar2.Maximum = 150;
        this.trackBar2.Minimum = 100;
        ((System.Windows.Forms.Control)this.trackBar2).Name = StringTable.ays(1503821498);
        this.trackBar2.Orientation = System.Windows.Forms.Orientation.Horizontal;
        this.trackBar2.PointButtonBorderColor = System.Drawing.Color.Black;
        this.trackBar2.PointButtonBorderWidth = 1;
        this.trackBar2.PointButtonHoverColor = System.Drawing.Color.White;
        this.trackBar2.PointButtonHoverImage = null;
        this.trackBar2.PointButtonNormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
        this.trackBar2.PointButtonNormalImage = null;
        this.trackBar2.PointButtonPressColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
        this.trackBar2.PointButtonPressImage = null;
        this.trackBar2.PointButtonSize = new System.Drawing.Size(10, 10);
        ((System.Windows.Forms.Control)this.trackBar2).Size = new System.Drawing.Size(116, 35);
        ((System.Windows.Forms.Control)this.trackBar2).TabIndex = 39;
        ((System.Windows.Forms.Control)this.trackBar2).Text = StringTable.ays(1503821498);
        this.trackBar2.Value = 100;
        ((System.Windows.Forms.Control)this.trackBar2).MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnTrackBar2MouseUp);
        // 
        // trackBarButton2
        // 
        this.trackBarButton2.Dock = System.Windows.Forms.DockStyle.Left;
        this.trackBarButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.trackBarButton2.Font = new System.Drawing.Font(StringTable.ays(1503818032), 9F);
        this.trackBarButton2.bxw(false);
        this.trackBarButton2.bxx(true);
        this.trackBarButton2.bxv(null);
        this.trackBarButton2.Location = new System.Drawing.Point(0, 0);
        this.trackBarButton2.Name = StringTable.ays(1503821440);
        this.trackBarButton2.Size = new System.Drawing.Size(51, 35);
        this.trackBarButton2.TabIndex = 38;
        this.trackBarButton2.Tag = StringTable.ays(1503820344);
        this.trackBarButton2.Text = StringTable.ays(1503821462);
        this.trackBarButton2.UseVisualStyleBackColor = true;
        // 
        // AnnotationForm
        // 
        this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
        this.ClientSize = new System.Drawing.Size(1106, 161);
        this.ControlBox = false;
        this.Controls.Add(this.optionPanel);
        this.Controls.Add(this.dropDownPanel);
        this.Controls.Add(this.sidePanel);
        this.Controls.Add(this.colorPanel);
        this.Controls.Add(this.toolPanel);
        this.DoubleBuffered = true;
        this.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10F);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringTable.ays(1503821537);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.Text = StringTable.ays(1503818456);
        this.TopMost = true;
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
        this.Load += new System.EventHandler(this.SetupToolButtons);
        this.Shown += new System.EventHandler(this.OnFormShown);
        this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.HandleLeftClick);
        this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleMouseUp);
        this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnEmptyMouseDown);
        this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnFormMouseUp);
        this.toolPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.toolButton1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton3)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton4)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton5)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton6)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton7)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton8)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton9)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton10)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.saveToDirectoryButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton11)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolIcon1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolIcon2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton12)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton13)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton14)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton15)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton16)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton17)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton18)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton19)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton20)).EndInit();
        this.colorPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.colorSpacer)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton3)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton4)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton5)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton6)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton7)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton8)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton9)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton10)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton11)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton12)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton13)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton14)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton15)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton16)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton17)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton18)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton19)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton20)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton21)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton22)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorButton23)).EndInit();
        this.sidePanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.sideButton1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.sideButton2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.sideButton3)).EndInit();
        this.dropDownPanel.ResumeLayout(false);
        this.optionPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.optionIcon1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.optionIcon2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.optionIcon3)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.optionIcon4)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.optionIcon5)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.optionIcon6)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.optionIcon7)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.saveAsButton)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
