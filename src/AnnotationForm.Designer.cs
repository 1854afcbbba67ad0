partial class AnnotationForm
{
    public void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnnotationForm));
        this.panelNavigator = new System.Windows.Forms.Panel();
        this.rectangleButton = new System.Windows.Forms.PictureBox();
        this.ellipseButton = new System.Windows.Forms.PictureBox();
        this.arrowButton = new System.Windows.Forms.PictureBox();
        this.cornerButton = new System.Windows.Forms.PictureBox();
        this.diagonalButton = new System.Windows.Forms.PictureBox();
        this.splitLinesButton = new System.Windows.Forms.PictureBox();
        this.fillButton = new System.Windows.Forms.PictureBox();
        this.numberButton = new System.Windows.Forms.PictureBox();
        this.toolButton9 = new System.Windows.Forms.PictureBox();
        this.toolButton10 = new System.Windows.Forms.PictureBox();
        this.saveToDirectoryButton = new System.Windows.Forms.PictureBox();
        this.toolButton11 = new System.Windows.Forms.PictureBox();
        this.toolIcon1 = new IconPictureBox();
        this.selectButton = new IconPictureBox();
        this.shadedShapeButton = new System.Windows.Forms.PictureBox();
        this.toolButton13 = new System.Windows.Forms.PictureBox();
        this.toolButton14 = new System.Windows.Forms.PictureBox();
        this.toolButton15 = new System.Windows.Forms.PictureBox();
        this.toolButton16 = new System.Windows.Forms.PictureBox();
        this.toolButton17 = new System.Windows.Forms.PictureBox();
        this.toolButton18 = new System.Windows.Forms.PictureBox();
        this.toolButton19 = new System.Windows.Forms.PictureBox();
        this.toolButton20 = new System.Windows.Forms.PictureBox();
        this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
        this.toolOptionsPanel = new System.Windows.Forms.Panel();
        this.colorSpacer = new SpacerBox();
        this.colorPanelButton1 = new FlatButton2();
        this.colorPanelButton2 = new FlatButton2();
        this.rectangleFillButton = new System.Windows.Forms.PictureBox();
        this.ellipseFillButton = new System.Windows.Forms.PictureBox();
        this.arrowFillButton = new System.Windows.Forms.PictureBox();
        this.capLeftButton = new System.Windows.Forms.PictureBox();
        this.capPartialButton = new System.Windows.Forms.PictureBox();
        this.capOutlineButton = new System.Windows.Forms.PictureBox();
        this.brushSolidButton = new System.Windows.Forms.PictureBox();
        this.brushHalfButton = new System.Windows.Forms.PictureBox();
        this.brushCircleButton = new System.Windows.Forms.PictureBox();
        this.brushSoftButton = new System.Windows.Forms.PictureBox();
        this.highlightButton = new System.Windows.Forms.PictureBox();
        this.sizeButton1 = new System.Windows.Forms.PictureBox();
        this.sizeButton2 = new System.Windows.Forms.PictureBox();
        this.sizeButton3 = new System.Windows.Forms.PictureBox();
        this.penOptionButton1 = new System.Windows.Forms.PictureBox();
        this.customColorButton = new System.Windows.Forms.PictureBox();
        this.redColorButton = new System.Windows.Forms.PictureBox();
        this.orangeColorButton = new System.Windows.Forms.PictureBox();
        this.blueColorButton = new System.Windows.Forms.PictureBox();
        this.greenColorButton = new System.Windows.Forms.PictureBox();
        this.extraColorButton = new System.Windows.Forms.PictureBox();
        this.darkGrayColorButton = new System.Windows.Forms.PictureBox();
        this.lightGrayColorButton = new System.Windows.Forms.PictureBox();
        this.sidePanel = new System.Windows.Forms.Panel();
        this.actionButton1 = new System.Windows.Forms.PictureBox();
        this.actionButton2 = new System.Windows.Forms.PictureBox();
        this.actionButton3 = new System.Windows.Forms.PictureBox();
        this.dropDownPanel = new System.Windows.Forms.Panel();
        this.dropDownButton1 = new FlatButton2();
        this.dropDownButton2 = new FlatButton2();
        this.dropDownButton3 = new FlatButton2();
        this.dropDownButton4 = new FlatButton2();
        this.dropDownButton5 = new FlatButton2();
        this.captureOptionsPanel = new System.Windows.Forms.Panel();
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
        this.panelNavigator.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.rectangleButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ellipseButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.arrowButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cornerButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.diagonalButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.splitLinesButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.fillButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numberButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton9)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton10)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.saveToDirectoryButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton11)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolIcon1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.selectButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.shadedShapeButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton13)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton14)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton15)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton16)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton17)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton18)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton19)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton20)).BeginInit();
        this.toolOptionsPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.colorSpacer)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.rectangleFillButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ellipseFillButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.arrowFillButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.capLeftButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.capPartialButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.capOutlineButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.brushSolidButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.brushHalfButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.brushCircleButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.brushSoftButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.highlightButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.sizeButton1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.sizeButton2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.sizeButton3)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.penOptionButton1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.customColorButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.redColorButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.orangeColorButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.blueColorButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.greenColorButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.extraColorButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.darkGrayColorButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lightGrayColorButton)).BeginInit();
        this.sidePanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.actionButton1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.actionButton2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.actionButton3)).BeginInit();
        this.dropDownPanel.SuspendLayout();
        this.captureOptionsPanel.SuspendLayout();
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
        // panelNavigator
        // 
        this.panelNavigator.AutoSize = true;
        this.panelNavigator.BackColor = System.Drawing.Color.White;
        this.panelNavigator.Controls.Add(this.rectangleButton);
        this.panelNavigator.Controls.Add(this.ellipseButton);
        this.panelNavigator.Controls.Add(this.arrowButton);
        this.panelNavigator.Controls.Add(this.cornerButton);
        this.panelNavigator.Controls.Add(this.diagonalButton);
        this.panelNavigator.Controls.Add(this.splitLinesButton);
        this.panelNavigator.Controls.Add(this.fillButton);
        this.panelNavigator.Controls.Add(this.numberButton);
        this.panelNavigator.Controls.Add(this.toolButton9);
        this.panelNavigator.Controls.Add(this.toolButton10);
        this.panelNavigator.Controls.Add(this.toolButton11);
        this.panelNavigator.Controls.Add(this.saveToDirectoryButton);
        this.panelNavigator.Controls.Add(this.toolIcon1);
        this.panelNavigator.Controls.Add(this.selectButton);
        this.panelNavigator.Controls.Add(this.shadedShapeButton);
        this.panelNavigator.Controls.Add(this.toolButton13);
        this.panelNavigator.Controls.Add(this.toolButton14);
        this.panelNavigator.Controls.Add(this.toolButton15);
        this.panelNavigator.Controls.Add(this.toolButton16);
        this.panelNavigator.Controls.Add(this.toolButton17);
        this.panelNavigator.Controls.Add(this.toolButton18);
        this.panelNavigator.Controls.Add(this.toolButton19);
        this.panelNavigator.Controls.Add(this.toolButton20);
        this.panelNavigator.Cursor = System.Windows.Forms.Cursors.Default;
        this.panelNavigator.Location = new System.Drawing.Point(26, 12);
        this.panelNavigator.MaximumSize = new System.Drawing.Size(0, 35);
        this.panelNavigator.MinimumSize = new System.Drawing.Size(0, 35);
        this.panelNavigator.Name = StringTable.ays(1503819917);
        this.panelNavigator.Size = new System.Drawing.Size(793, 35);
        this.panelNavigator.TabIndex = 1;
        this.panelNavigator.Visible = false;
        // 
        // rectangleButton
        // 
        this.rectangleButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.rectangleButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.rectangleButton.Location = new System.Drawing.Point(103, 0);
        this.rectangleButton.Name = StringTable.ays(1503819042);
        this.rectangleButton.Size = new System.Drawing.Size(30, 35);
        this.rectangleButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.rectangleButton.TabIndex = 0;
        this.rectangleButton.TabStop = false;
        this.rectangleButton.Tag = StringTable.ays(1503819934);
        this.rectangleButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // ellipseButton
        // 
        this.ellipseButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.ellipseButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.ellipseButton.Location = new System.Drawing.Point(133, 0);
        this.ellipseButton.Name = StringTable.ays(1503818960);
        this.ellipseButton.Size = new System.Drawing.Size(30, 35);
        this.ellipseButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.ellipseButton.TabIndex = 1;
        this.ellipseButton.TabStop = false;
        this.ellipseButton.Tag = StringTable.ays(1503820009);
        this.ellipseButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // arrowButton
        // 
        this.arrowButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.arrowButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.arrowButton.Location = new System.Drawing.Point(163, 0);
        this.arrowButton.Name = StringTable.ays(1503818991);
        this.arrowButton.Size = new System.Drawing.Size(30, 35);
        this.arrowButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.arrowButton.TabIndex = 2;
        this.arrowButton.TabStop = false;
        this.arrowButton.Tag = StringTable.ays(1503820004);
        this.arrowButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // cornerButton
        // 
        this.cornerButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.cornerButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.cornerButton.Location = new System.Drawing.Point(193, 0);
        this.cornerButton.Name = StringTable.ays(1503818944);
        this.cornerButton.Size = new System.Drawing.Size(30, 35);
        this.cornerButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.cornerButton.TabIndex = 15;
        this.cornerButton.TabStop = false;
        this.cornerButton.Tag = StringTable.ays(1503820031);
        this.cornerButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // diagonalButton
        // 
        this.diagonalButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.diagonalButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.diagonalButton.Location = new System.Drawing.Point(223, 0);
        this.diagonalButton.Name = StringTable.ays(1503819006);
        this.diagonalButton.Size = new System.Drawing.Size(30, 35);
        this.diagonalButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.diagonalButton.TabIndex = 18;
        this.diagonalButton.TabStop = false;
        this.diagonalButton.Tag = StringTable.ays(1503819978);
        this.diagonalButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // splitLinesButton
        // 
        this.splitLinesButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.splitLinesButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.splitLinesButton.Location = new System.Drawing.Point(253, 0);
        this.splitLinesButton.Name = StringTable.ays(1503818896);
        this.splitLinesButton.Size = new System.Drawing.Size(30, 35);
        this.splitLinesButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.splitLinesButton.TabIndex = 4;
        this.splitLinesButton.TabStop = false;
        this.splitLinesButton.Tag = StringTable.ays(1503819973);
        this.splitLinesButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // fillButton
        // 
        this.fillButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.fillButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.fillButton.Location = new System.Drawing.Point(283, 0);
        this.fillButton.Name = StringTable.ays(1503818878);
        this.fillButton.Size = new System.Drawing.Size(30, 35);
        this.fillButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.fillButton.TabIndex = 6;
        this.fillButton.TabStop = false;
        this.fillButton.Tag = StringTable.ays(1503819984);
        this.fillButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // numberButton
        // 
        this.numberButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.numberButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.numberButton.Location = new System.Drawing.Point(313, 0);
        this.numberButton.Name = StringTable.ays(1503818631);
        this.numberButton.Size = new System.Drawing.Size(30, 35);
        this.numberButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.numberButton.TabIndex = 17;
        this.numberButton.TabStop = false;
        this.numberButton.Tag = StringTable.ays(1503820075);
        this.numberButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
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
        // selectButton
        // 
        this.selectButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.selectButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.selectButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.ays(1503820147))));
        this.selectButton.Location = new System.Drawing.Point(493, 0);
        this.selectButton.Name = StringTable.ays(1503818594);
        this.selectButton.SetDarkTheme(false);
        this.selectButton.Size = new System.Drawing.Size(30, 35);
        this.selectButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.selectButton.TabIndex = 22;
        this.selectButton.TabStop = false;
        this.selectButton.Tag = StringTable.ays(1503820121);
        this.selectButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
        // 
        // shadedShapeButton
        // 
        this.shadedShapeButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.shadedShapeButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.shadedShapeButton.Location = new System.Drawing.Point(523, 0);
        this.shadedShapeButton.Name = StringTable.ays(1503818880);
        this.shadedShapeButton.Size = new System.Drawing.Size(30, 35);
        this.shadedShapeButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.shadedShapeButton.TabIndex = 5;
        this.shadedShapeButton.TabStop = false;
        this.shadedShapeButton.Tag = StringTable.ays(1503820121);
        this.shadedShapeButton.Visible = false;
        this.shadedShapeButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnToolButtonClick);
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
        // toolOptionsPanel
        // 
        this.toolOptionsPanel.BackColor = System.Drawing.Color.White;
        this.toolOptionsPanel.Controls.Add(this.colorSpacer);
        this.toolOptionsPanel.Controls.Add(this.colorPanelButton1);
        this.toolOptionsPanel.Controls.Add(this.colorPanelButton2);
        this.toolOptionsPanel.Controls.Add(this.rectangleFillButton);
        this.toolOptionsPanel.Controls.Add(this.ellipseFillButton);
        this.toolOptionsPanel.Controls.Add(this.arrowFillButton);
        this.toolOptionsPanel.Controls.Add(this.capLeftButton);
        this.toolOptionsPanel.Controls.Add(this.capPartialButton);
        this.toolOptionsPanel.Controls.Add(this.capOutlineButton);
        this.toolOptionsPanel.Controls.Add(this.brushSolidButton);
        this.toolOptionsPanel.Controls.Add(this.brushHalfButton);
        this.toolOptionsPanel.Controls.Add(this.brushCircleButton);
        this.toolOptionsPanel.Controls.Add(this.brushSoftButton);
        this.toolOptionsPanel.Controls.Add(this.highlightButton);
        this.toolOptionsPanel.Controls.Add(this.sizeButton1);
        this.toolOptionsPanel.Controls.Add(this.sizeButton2);
        this.toolOptionsPanel.Controls.Add(this.sizeButton3);
        this.toolOptionsPanel.Controls.Add(this.penOptionButton1);
        this.toolOptionsPanel.Controls.Add(this.customColorButton);
        this.toolOptionsPanel.Controls.Add(this.redColorButton);
        this.toolOptionsPanel.Controls.Add(this.orangeColorButton);
        this.toolOptionsPanel.Controls.Add(this.blueColorButton);
        this.toolOptionsPanel.Controls.Add(this.greenColorButton);
        this.toolOptionsPanel.Controls.Add(this.extraColorButton);
        this.toolOptionsPanel.Controls.Add(this.darkGrayColorButton);
        this.toolOptionsPanel.Controls.Add(this.lightGrayColorButton);
        this.toolOptionsPanel.Cursor = System.Windows.Forms.Cursors.Default;
        this.toolOptionsPanel.Location = new System.Drawing.Point(26, 65);
        this.toolOptionsPanel.Margin = new System.Windows.Forms.Padding(0);
        this.toolOptionsPanel.Name = StringTable.ays(1503820287);
        this.toolOptionsPanel.Size = new System.Drawing.Size(869, 35);
        this.toolOptionsPanel.TabIndex = 12;
        this.toolOptionsPanel.Visible = false;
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
        this.colorPanelButton1.SetBorder(false);
        this.colorPanelButton1.SetHoverFill(false);
        this.colorPanelButton1.SetItemNames(null);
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
        this.colorPanelButton2.SetBorder(false);
        this.colorPanelButton2.SetHoverFill(false);
        this.colorPanelButton2.SetItemNames(null);
        this.colorPanelButton2.Location = new System.Drawing.Point(108, 0);
        this.colorPanelButton2.Name = StringTable.ays(1503820343);
        this.colorPanelButton2.Size = new System.Drawing.Size(70, 35);
        this.colorPanelButton2.TabIndex = 15;
        this.colorPanelButton2.Tag = StringTable.ays(1503820317);
        this.colorPanelButton2.Text = StringTable.ays(1503818032);
        this.colorPanelButton2.UseVisualStyleBackColor = true;
        // 
        // rectangleFillButton
        // 
        this.rectangleFillButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.rectangleFillButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.rectangleFillButton.Location = new System.Drawing.Point(178, 0);
        this.rectangleFillButton.Name = StringTable.ays(1503819062);
        this.rectangleFillButton.Size = new System.Drawing.Size(30, 35);
        this.rectangleFillButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.rectangleFillButton.TabIndex = 10;
        this.rectangleFillButton.TabStop = false;
        this.rectangleFillButton.Tag = StringTable.ays(1503820396);
        this.rectangleFillButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // ellipseFillButton
        // 
        this.ellipseFillButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.ellipseFillButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.ellipseFillButton.Location = new System.Drawing.Point(208, 0);
        this.ellipseFillButton.Name = StringTable.ays(1503819033);
        this.ellipseFillButton.Size = new System.Drawing.Size(30, 35);
        this.ellipseFillButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.ellipseFillButton.TabIndex = 12;
        this.ellipseFillButton.TabStop = false;
        this.ellipseFillButton.Tag = StringTable.ays(1503820409);
        this.ellipseFillButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // arrowFillButton
        // 
        this.arrowFillButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.arrowFillButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.arrowFillButton.Location = new System.Drawing.Point(238, 0);
        this.arrowFillButton.Name = StringTable.ays(1503819114);
        this.arrowFillButton.Size = new System.Drawing.Size(30, 35);
        this.arrowFillButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.arrowFillButton.TabIndex = 11;
        this.arrowFillButton.TabStop = false;
        this.arrowFillButton.Tag = StringTable.ays(1503820406);
        this.arrowFillButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // capLeftButton
        // 
        this.capLeftButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.capLeftButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.capLeftButton.Location = new System.Drawing.Point(268, 0);
        this.capLeftButton.Name = StringTable.ays(1503819128);
        this.capLeftButton.Size = new System.Drawing.Size(30, 35);
        this.capLeftButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.capLeftButton.TabIndex = 21;
        this.capLeftButton.TabStop = false;
        this.capLeftButton.Tag = StringTable.ays(1503820355);
        this.capLeftButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // capPartialButton
        // 
        this.capPartialButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.capPartialButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.capPartialButton.Location = new System.Drawing.Point(298, 0);
        this.capPartialButton.Name = StringTable.ays(1503819097);
        this.capPartialButton.Size = new System.Drawing.Size(30, 35);
        this.capPartialButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.capPartialButton.TabIndex = 20;
        this.capPartialButton.TabStop = false;
        this.capPartialButton.Tag = StringTable.ays(1503820370);
        this.capPartialButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // capOutlineButton
        // 
        this.capOutlineButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.capOutlineButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.capOutlineButton.Location = new System.Drawing.Point(328, 0);
        this.capOutlineButton.Name = StringTable.ays(1503819081);
        this.capOutlineButton.Size = new System.Drawing.Size(30, 35);
        this.capOutlineButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.capOutlineButton.TabIndex = 14;
        this.capOutlineButton.TabStop = false;
        this.capOutlineButton.Tag = StringTable.ays(1503820449);
        this.capOutlineButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // brushSolidButton
        // 
        this.brushSolidButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.brushSolidButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.brushSolidButton.Location = new System.Drawing.Point(358, 0);
        this.brushSolidButton.Name = StringTable.ays(1503819145);
        this.brushSolidButton.Size = new System.Drawing.Size(30, 35);
        this.brushSolidButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.brushSolidButton.TabIndex = 22;
        this.brushSolidButton.TabStop = false;
        this.brushSolidButton.Tag = StringTable.ays(1503820464);
        this.brushSolidButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // brushHalfButton
        // 
        this.brushHalfButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.brushHalfButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.brushHalfButton.Location = new System.Drawing.Point(388, 0);
        this.brushHalfButton.Name = StringTable.ays(1503819162);
        this.brushHalfButton.Size = new System.Drawing.Size(30, 35);
        this.brushHalfButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.brushHalfButton.TabIndex = 23;
        this.brushHalfButton.TabStop = false;
        this.brushHalfButton.Tag = StringTable.ays(1503820431);
        this.brushHalfButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // brushCircleButton
        // 
        this.brushCircleButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.brushCircleButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.brushCircleButton.Location = new System.Drawing.Point(418, 0);
        this.brushCircleButton.Name = StringTable.ays(1503819245);
        this.brushCircleButton.Size = new System.Drawing.Size(30, 35);
        this.brushCircleButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.brushCircleButton.TabIndex = 24;
        this.brushCircleButton.TabStop = false;
        this.brushCircleButton.Tag = StringTable.ays(1503820444);
        this.brushCircleButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // brushSoftButton
        // 
        this.brushSoftButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.brushSoftButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.brushSoftButton.Location = new System.Drawing.Point(448, 0);
        this.brushSoftButton.Name = StringTable.ays(1503819251);
        this.brushSoftButton.Size = new System.Drawing.Size(30, 35);
        this.brushSoftButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.brushSoftButton.TabIndex = 25;
        this.brushSoftButton.TabStop = false;
        this.brushSoftButton.Tag = StringTable.ays(1503820523);
        this.brushSoftButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // highlightButton
        // 
        this.highlightButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.highlightButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.highlightButton.Location = new System.Drawing.Point(478, 0);
        this.highlightButton.Name = StringTable.ays(1503819179);
        this.highlightButton.Size = new System.Drawing.Size(30, 35);
        this.highlightButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.highlightButton.TabIndex = 13;
        this.highlightButton.TabStop = false;
        this.highlightButton.Tag = StringTable.ays(1503820538);
        this.highlightButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // sizeButton1
        // 
        this.sizeButton1.Cursor = System.Windows.Forms.Cursors.Default;
        this.sizeButton1.Dock = System.Windows.Forms.DockStyle.Right;
        this.sizeButton1.Location = new System.Drawing.Point(508, 0);
        this.sizeButton1.Name = StringTable.ays(1503819229);
        this.sizeButton1.Size = new System.Drawing.Size(30, 35);
        this.sizeButton1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.sizeButton1.TabIndex = 1;
        this.sizeButton1.TabStop = false;
        this.sizeButton1.Tag = StringTable.ays(1503820489);
        this.sizeButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // sizeButton2
        // 
        this.sizeButton2.Cursor = System.Windows.Forms.Cursors.Default;
        this.sizeButton2.Dock = System.Windows.Forms.DockStyle.Right;
        this.sizeButton2.Location = new System.Drawing.Point(538, 0);
        this.sizeButton2.Name = StringTable.ays(1503819308);
        this.sizeButton2.Size = new System.Drawing.Size(30, 35);
        this.sizeButton2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.sizeButton2.TabIndex = 2;
        this.sizeButton2.TabStop = false;
        this.sizeButton2.Tag = StringTable.ays(1503820482);
        this.sizeButton2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // sizeButton3
        // 
        this.sizeButton3.Cursor = System.Windows.Forms.Cursors.Default;
        this.sizeButton3.Dock = System.Windows.Forms.DockStyle.Right;
        this.sizeButton3.Location = new System.Drawing.Point(568, 0);
        this.sizeButton3.Name = StringTable.ays(1503819323);
        this.sizeButton3.Size = new System.Drawing.Size(30, 35);
        this.sizeButton3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.sizeButton3.TabIndex = 3;
        this.sizeButton3.TabStop = false;
        this.sizeButton3.Tag = StringTable.ays(1503820507);
        this.sizeButton3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // penOptionButton1
        // 
        this.penOptionButton1.Cursor = System.Windows.Forms.Cursors.Default;
        this.penOptionButton1.Dock = System.Windows.Forms.DockStyle.Right;
        this.penOptionButton1.Location = new System.Drawing.Point(598, 0);
        this.penOptionButton1.Name = StringTable.ays(1503819193);
        this.penOptionButton1.Size = new System.Drawing.Size(30, 35);
        this.penOptionButton1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.penOptionButton1.TabIndex = 18;
        this.penOptionButton1.TabStop = false;
        this.penOptionButton1.Tag = StringTable.ays(1503820500);
        this.penOptionButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnSpecialColorButtonMouseDown);
        // 
        // customColorButton
        // 
        this.customColorButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.customColorButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.customColorButton.Location = new System.Drawing.Point(628, 0);
        this.customColorButton.Name = StringTable.ays(1503819274);
        this.customColorButton.Size = new System.Drawing.Size(30, 35);
        this.customColorButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.customColorButton.TabIndex = 19;
        this.customColorButton.TabStop = false;
        this.customColorButton.Tag = StringTable.ays(1503820579);
        this.customColorButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // redColorButton
        // 
        this.redColorButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.redColorButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.redColorButton.Location = new System.Drawing.Point(658, 0);
        this.redColorButton.Name = StringTable.ays(1503819293);
        this.redColorButton.Size = new System.Drawing.Size(30, 35);
        this.redColorButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.redColorButton.TabIndex = 4;
        this.redColorButton.TabStop = false;
        this.redColorButton.Tag = StringTable.ays(1503820594);
        this.redColorButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // orangeColorButton
        // 
        this.orangeColorButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.orangeColorButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.orangeColorButton.Location = new System.Drawing.Point(688, 0);
        this.orangeColorButton.Name = StringTable.ays(1503819374);
        this.orangeColorButton.Size = new System.Drawing.Size(30, 35);
        this.orangeColorButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.orangeColorButton.TabIndex = 5;
        this.orangeColorButton.TabStop = false;
        this.orangeColorButton.Tag = StringTable.ays(1503820557);
        this.orangeColorButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // blueColorButton
        // 
        this.blueColorButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.blueColorButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.blueColorButton.Location = new System.Drawing.Point(718, 0);
        this.blueColorButton.Name = StringTable.ays(1503819391);
        this.blueColorButton.Size = new System.Drawing.Size(30, 35);
        this.blueColorButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.blueColorButton.TabIndex = 6;
        this.blueColorButton.TabStop = false;
        this.blueColorButton.Tag = StringTable.ays(1503820568);
        this.blueColorButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // greenColorButton
        // 
        this.greenColorButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.greenColorButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.greenColorButton.Location = new System.Drawing.Point(748, 0);
        this.greenColorButton.Name = StringTable.ays(1503819328);
        this.greenColorButton.Size = new System.Drawing.Size(30, 35);
        this.greenColorButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.greenColorButton.TabIndex = 7;
        this.greenColorButton.TabStop = false;
        this.greenColorButton.Tag = StringTable.ays(1503820563);
        this.greenColorButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // extraColorButton
        // 
        this.extraColorButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.extraColorButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.extraColorButton.Location = new System.Drawing.Point(778, 0);
        this.extraColorButton.Name = StringTable.ays(1503819345);
        this.extraColorButton.Size = new System.Drawing.Size(30, 35);
        this.extraColorButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.extraColorButton.TabIndex = 8;
        this.extraColorButton.TabStop = false;
        this.extraColorButton.Tag = StringTable.ays(1503820654);
        this.extraColorButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // darkGrayColorButton
        // 
        this.darkGrayColorButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.darkGrayColorButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.darkGrayColorButton.Location = new System.Drawing.Point(808, 0);
        this.darkGrayColorButton.Name = StringTable.ays(1503819426);
        this.darkGrayColorButton.Size = new System.Drawing.Size(30, 35);
        this.darkGrayColorButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.darkGrayColorButton.TabIndex = 9;
        this.darkGrayColorButton.TabStop = false;
        this.darkGrayColorButton.Tag = StringTable.ays(1503820665);
        this.darkGrayColorButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // lightGrayColorButton
        // 
        this.lightGrayColorButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.lightGrayColorButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.lightGrayColorButton.Location = new System.Drawing.Point(838, 0);
        this.lightGrayColorButton.Name = StringTable.ays(1503819443);
        this.lightGrayColorButton.Size = new System.Drawing.Size(31, 35);
        this.lightGrayColorButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.lightGrayColorButton.TabIndex = 0;
        this.lightGrayColorButton.TabStop = false;
        this.lightGrayColorButton.Tag = StringTable.ays(1503820660);
        this.lightGrayColorButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnColorButtonClick);
        // 
        // sidePanel
        // 
        this.sidePanel.BackColor = System.Drawing.Color.White;
        this.sidePanel.Controls.Add(this.actionButton1);
        this.sidePanel.Controls.Add(this.actionButton2);
        this.sidePanel.Controls.Add(this.actionButton3);
        this.sidePanel.Cursor = System.Windows.Forms.Cursors.Default;
        this.sidePanel.Location = new System.Drawing.Point(1004, 12);
        this.sidePanel.Margin = new System.Windows.Forms.Padding(0);
        this.sidePanel.Name = StringTable.ays(1503820623);
        this.sidePanel.Size = new System.Drawing.Size(91, 35);
        this.sidePanel.TabIndex = 13;
        this.sidePanel.Visible = false;
        // 
        // actionButton1
        // 
        this.actionButton1.Cursor = System.Windows.Forms.Cursors.Default;
        this.actionButton1.Dock = System.Windows.Forms.DockStyle.Left;
        this.actionButton1.Location = new System.Drawing.Point(61, 0);
        this.actionButton1.Name = StringTable.ays(1503819712);
        this.actionButton1.Size = new System.Drawing.Size(30, 35);
        this.actionButton1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.actionButton1.TabIndex = 8;
        this.actionButton1.TabStop = false;
        this.actionButton1.Tag = StringTable.ays(1503820118);
        this.actionButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnSideButtonMouseDown);
        // 
        // actionButton2
        // 
        this.actionButton2.Cursor = System.Windows.Forms.Cursors.Default;
        this.actionButton2.Dock = System.Windows.Forms.DockStyle.Left;
        this.actionButton2.Location = new System.Drawing.Point(30, 0);
        this.actionButton2.Name = StringTable.ays(1503819732);
        this.actionButton2.Size = new System.Drawing.Size(31, 35);
        this.actionButton2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.actionButton2.TabIndex = 0;
        this.actionButton2.TabStop = false;
        this.actionButton2.Tag = StringTable.ays(1503820638);
        this.actionButton2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnSideButtonMouseDown);
        // 
        // actionButton3
        // 
        this.actionButton3.Cursor = System.Windows.Forms.Cursors.Default;
        this.actionButton3.Dock = System.Windows.Forms.DockStyle.Left;
        this.actionButton3.Location = new System.Drawing.Point(0, 0);
        this.actionButton3.Name = StringTable.ays(1503819813);
        this.actionButton3.Size = new System.Drawing.Size(30, 35);
        this.actionButton3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.actionButton3.TabIndex = 9;
        this.actionButton3.TabStop = false;
        this.actionButton3.Tag = StringTable.ays(1503820719);
        this.actionButton3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnSideButtonMouseDown);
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
        this.dropDownButton1.SetBorder(false);
        this.dropDownButton1.SetHoverFill(false);
        this.dropDownButton1.SetItemNames(null);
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
        this.dropDownButton2.SetBorder(false);
        this.dropDownButton2.SetHoverFill(false);
        this.dropDownButton2.SetItemNames(null);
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
        this.dropDownButton3.SetBorder(false);
        this.dropDownButton3.SetHoverFill(false);
        this.dropDownButton3.SetItemNames(null);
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
        this.dropDownButton4.SetBorder(false);
        this.dropDownButton4.SetHoverFill(false);
        this.dropDownButton4.SetItemNames(null);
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
        this.dropDownButton5.SetBorder(false);
        this.dropDownButton5.SetHoverFill(false);
        this.dropDownButton5.SetItemNames(null);
        this.dropDownButton5.Location = new System.Drawing.Point(0, 0);
        this.dropDownButton5.Name = StringTable.ays(1503820849);
        this.dropDownButton5.Size = new System.Drawing.Size(43, 26);
        this.dropDownButton5.TabIndex = 16;
        this.dropDownButton5.Text = StringTable.ays(1503820803);
        this.dropDownButton5.UseVisualStyleBackColor = true;
        this.dropDownButton5.Click += new System.EventHandler(this.OnDropDownButton5Click);
        // 
        // captureOptionsPanel
        // 
        this.captureOptionsPanel.BackColor = System.Drawing.Color.White;
        this.captureOptionsPanel.Controls.Add(this.optionIcon1);
        this.captureOptionsPanel.Controls.Add(this.optionIcon2);
        this.captureOptionsPanel.Controls.Add(this.optionIcon3);
        this.captureOptionsPanel.Controls.Add(this.optionIcon4);
        this.captureOptionsPanel.Controls.Add(this.optionIcon5);
        this.captureOptionsPanel.Controls.Add(this.optionIcon6);
        this.captureOptionsPanel.Controls.Add(this.optionIcon7);
        this.captureOptionsPanel.Controls.Add(this.closeButton);
        this.captureOptionsPanel.Controls.Add(this.saveAsButton);
        this.captureOptionsPanel.Controls.Add(this.trackBar1);
        this.captureOptionsPanel.Controls.Add(this.trackBarButton1);
        this.captureOptionsPanel.Controls.Add(this.trackBar2);
        this.captureOptionsPanel.Controls.Add(this.trackBarButton2);
        this.captureOptionsPanel.Cursor = System.Windows.Forms.Cursors.Default;
        this.captureOptionsPanel.Location = new System.Drawing.Point(26, 116);
        this.captureOptionsPanel.Margin = new System.Windows.Forms.Padding(0);
        this.captureOptionsPanel.Name = StringTable.ays(1503820830);
        this.captureOptionsPanel.Size = new System.Drawing.Size(643, 35);
        this.captureOptionsPanel.TabIndex = 17;
        this.captureOptionsPanel.Visible = false;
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
        this.trackBarButton1.SetBorder(false);
        this.trackBarButton1.SetHoverFill(true);
        this.trackBarButton1.SetItemNames(null);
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
        this.trackBarButton2.SetBorder(false);
        this.trackBarButton2.SetHoverFill(true);
        this.trackBarButton2.SetItemNames(null);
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
        this.Controls.Add(this.captureOptionsPanel);
        this.Controls.Add(this.dropDownPanel);
        this.Controls.Add(this.sidePanel);
        this.Controls.Add(this.toolOptionsPanel);
        this.Controls.Add(this.panelNavigator);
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
        this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnFormMouseDown);
        this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnEmptyMouseDown);
        this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnFormMouseUp);
        this.panelNavigator.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.rectangleButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ellipseButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.arrowButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cornerButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.diagonalButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.splitLinesButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.fillButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numberButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton9)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton10)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.saveToDirectoryButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton11)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolIcon1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.selectButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.shadedShapeButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton13)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton14)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton15)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton16)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton17)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton18)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton19)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.toolButton20)).EndInit();
        this.toolOptionsPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.colorSpacer)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.rectangleFillButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ellipseFillButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.arrowFillButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.capLeftButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.capPartialButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.capOutlineButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.brushSolidButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.brushHalfButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.brushCircleButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.brushSoftButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.highlightButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.sizeButton1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.sizeButton2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.sizeButton3)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.penOptionButton1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.customColorButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.redColorButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.orangeColorButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.blueColorButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.greenColorButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.extraColorButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.darkGrayColorButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lightGrayColorButton)).EndInit();
        this.sidePanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.actionButton1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.actionButton2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.actionButton3)).EndInit();
        this.dropDownPanel.ResumeLayout(false);
        this.captureOptionsPanel.ResumeLayout(false);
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
