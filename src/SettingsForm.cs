using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;

public sealed partial class SettingsForm : CaptionForm
{

    #region 变量
    AnimatedImageForm pageHost;
    public DSkinTabControl MainTabs;
    private DSkinTabPage tabPageOcr;
    private DSkinTabPage ocrTab;
    private DSkinTabPage tabPageSet;
    private DSkinTabPage tabPageProxy;
    private DSkinCheckBox chkCopyAfter;
    private DSkinCheckBox chkAfterShow;
    private DSkinCheckBox chkBeforeShow;
    private DSkinCheckBox chkBeforeStart;
    private BorderedTextBox txtSoundPath;
    private DSkinLabel lblSound;
    private DropDownButton boxLoadAnim;
    private DSkinCheckBox chkSoundOn;
    private DropDownButton boxLoading;
    private DSkinLabel lblLoading;
    private DSkinLabel lblProxyUrlCap;
    private DSkinLabel lblProxyPortCap;
    private DSkinLabel lblProxyNameCap;
    private DSkinRadioButton radioProxyCustom;
    private DSkinRadioButton radioProxySystem;
    private DSkinRadioButton radioProxyNone;
    private DSkinLabel lblProxyPassCap;
    private DSkinLabel lblProxyNote;
    private BorderedTextBox txtProxyPassword;
    private BorderedTextBox txtProxyName;
    private DSkinLabel lblPortLabel;
    private DSkinLabel lblUrlLabel;
    private BorderedTextBox txtProxyPort;
    private BorderedTextBox txtProxyUrl;
    private DSkinLabel lblImagePath;
    private DropDownButton boxCheckTime;
    private DSkinCheckBox chkCheckUpdate;
    private DSkinTabPage tabPageAbout;
    private DropDownButton boxColor;
    private DSkinLabel lblColorCap;
    private DSkinLabel lblCapKey;
    private DSkinLabel lblTrayCap;
    private DSkinCheckBox chkOcrCross;
    private DSkinTabPage tabPageLicense;
    private System.Windows.Forms.Label lblCursorHint;
    private DSkinLabel lblHotkeyCap;
    private HotKeyControl hotkeyShow;
    private HotKeyControl hotkeyMulti;
    private HotKeyControl hotkeyRecord;
    private HotKeyControl hotkeyPaste;
    private HotKeyControl hotkeyCatch;
    private HotKeyControl hotkeyOcrText;
    public DropDownButton AppIdBox;
    private DSkinLabel lblTransCap;
    public DropDownButton MathBox;
    private DSkinLabel lblMathCap;
    public DropDownButton ServiceBox;
    private DSkinLabel lblTableCap;
    public DropDownButton EngineBox;
    private DSkinLabel lblTxtCap;
    private System.Windows.Forms.Label lblLoadingHint;
    private DropDownButton boxSearchApi;
    private DSkinLabel lblSearchCap;
    private DropDownButton boxCountModel;
    private DSkinLabel lblCountCap;
    private DSkinLabel lblVoiceCap;
    private DSkinLabel lblSpeedCap;
    private DSkinTrackBar QualityTrackBar;
    private DSkinLabel QualityValueLabel;
    private DSkinLabel lblToneCap;
    private DSkinTrackBar ScaleTrackBar;
    private DSkinLabel ScaleValueLabel;
    private DSkinRadioButton radioBaiduGirl;
    private DSkinRadioButton radioBaiduBoy;
    private DSkinRadioButton radioGirl;
    private DSkinRadioButton radioBoy;
    private DSkinHtmlLabel htmlNote;
    private System.Windows.Forms.Label lblNote0;
    private System.Windows.Forms.Label lblDescription;
    private System.Windows.Forms.Label lblVersion;
    private DropDownButton boxIsClosing;
    private DSkinLabel lblClosingCap;
    private DropDownButton boxThemeColor;
    private DSkinLabel lblThemeCap;
    private BorderedTextBox txtAnimationPath;
    private DSkinLabel lblAnimationCap;
    private DropDownButton boxSpareA;
    private DSkinLabel lblMarkCap;
    private DSkinLabel lblFpsCap;
    private DSkinLabel lblFpsValue;
    private DSkinTrackBar trackAnimFps;
    private DropDownButton boxSpareB;
    private System.Windows.Forms.Label lblCursorHint2;
    private DSkinCheckBox chkCatchCross;
    private DropDownButton boxDoubleTray;
    private DSkinLabel lblTrayCap2;
    private DSkinCheckBox chkCover;
    private DSkinLabel lblHintCursorA;
    private DSkinLabel lblHintCursorB;
    private DSkinLabel lblHintCursorC;
    private DSkinLabel lblHintCursorD;
    private HotKeyControl hotkeyOcrRect;
    private DSkinLabel lblRectCap;
    private DropDownButton boxToolsMode;
    private DSkinLabel lblToolsCap;
    private BorderedTextBox txtCatchRect;
    private HotKeyControl hotkeyQuickTrans;
    private DSkinLabel lblQuickCap;
    private DSkinHtmlLabel htmlLink;
    private System.Windows.Forms.PictureBox picLogo;
    public DSkinTabPage TabPageCatch;
    private DropDownButton HotkeyModeSelector;
    private DSkinLabel lblCenterCap;
    private DropDownButton LanguageSelector;
    private DSkinLabel lblSpaceCap;
    private DropDownButton OutputFormatSelector;
    private DSkinLabel lblStyleCap;
    private DropDownButton ClickActionSelector;
    private DSkinLabel lblSizeCap;
    private DSkinLabel lblHintCursorE;
    private DropDownButton boxMarkLocation;
    private DSkinLabel lblDetectCap;
    private DropDownButton boxRecorderMode;
    private DSkinLabel lblRecorderCap;
    private HotKeyControl hotkeyQuickPanel;
    private DSkinLabel lblQuickPanelCap;
    private DSkinTabControl tabControlLayout;
    private DSkinTabPage tabPageLayout;
    private DSkinLabel lblLayoutCap;
    private DropDownButton CloudTargetSelector;
    private DSkinLabel lblImageFmtCap;
    private DropDownButton boxUploadImage;
    private DSkinLabel lblUploadCap;
    private DSkinTabPage tabPageCapture;
    private BorderedTextBox txtCatchName;
    private System.Windows.Forms.Label lblSpacerA;
    private System.Windows.Forms.Label lblSpacerB;
    private DSkinCheckBox chkCatchShowOcr;
    public System.Windows.Forms.Panel panelPictures;
    public System.Windows.Forms.PictureBox RectangleToolButton;
    private System.Windows.Forms.PictureBox EllipseToolButton;
    public System.Windows.Forms.PictureBox PolygonToolButton;
    private System.Windows.Forms.PictureBox LineToolButton;
    private System.Windows.Forms.PictureBox ArrowToolButton;
    private System.Windows.Forms.PictureBox TextToolButton;
    private System.Windows.Forms.PictureBox StepToolButton;
    private System.Windows.Forms.PictureBox RecorderToolButton;
    public System.Windows.Forms.PictureBox UploadToolButton;
    private DSkinCheckBox chkOcrZoom;
    private System.Windows.Forms.Panel panelTop;
    private DSkinPanel panelFirst;
    private System.Windows.Forms.Label lblFirst;
    private DSkinPanel panelSecond;
    private System.Windows.Forms.Label lblSecond;
    private System.Windows.Forms.Label lblThird;
    private DSkinPanel panelThird;
    private System.Windows.Forms.Label lblFourth;
    private System.Windows.Forms.Panel panelFourth;
    private System.Windows.Forms.Label lblFifth;
    private DSkinPanel panelFifth;
    private System.Windows.Forms.Label lblSixth;
    private System.Windows.Forms.Panel panelSixth;
    private System.Windows.Forms.Label lblSeventh;
    private DSkinPanel panelSeventh;
    private System.Windows.Forms.Label lblEighth;
    private DSkinPanel panelEighth;
    private System.Windows.Forms.Label lblNinth;
    private System.Windows.Forms.Panel panelNinth;
    private System.Windows.Forms.Label lblTenth;
    private DSkinPanel panelTenth;
    private System.Windows.Forms.Label lblEleventh;
    private DSkinPanel panelEleventh;
    private System.Windows.Forms.Label lblTwelfth;
    private DSkinPanel panelTwelfth;
    private System.Windows.Forms.Label lblThirteenth;
    private DSkinTabPage tabPageFloat;
    private System.Windows.Forms.Label lblCursorF;
    private System.Windows.Forms.Panel panelFourteenth;
    private System.Windows.Forms.Label lblFourteenth;
    private DSkinPanel panelFifteenth;
    private System.Windows.Forms.Label lblFifteenth;
    private System.Windows.Forms.Panel panelSixteenth;
    private System.Windows.Forms.Label lblSixteenth;
    private DSkinPanel panelSeventeenth;
    private System.Windows.Forms.Label lblSeventeenth;
    private DSkinTabPage tabPageHint;
    private HotKeyControl hotkeyOcrMath;
    private DSkinLabel lblMathHk;
    private HotKeyControl hotkeyOcrTable;
    private DSkinLabel lblTableHk;
    private DSkinLabel lblColumnHk;
    private DSkinTabPage tabPageQuick;
    private DSkinLabel lblQuickHk;
    private DSkinTabPage tabPageNote;
    private DSkinLabel lblNoteCap;
    private DSkinCheckBox chkStartFloat;
    private HotKeyControl hotkeyFloatPanel;
    private DSkinLabel lblFloatCap;
    private DropDownButton boxCatchExName;
    private System.Windows.Forms.Label lblExCap;
    private DSkinLabel lblExtHint;
    private DSkinLabel lblExtHint2;
    private System.Windows.Forms.Label lblCursorG;
    private DSkinCheckBox chkCopyWithFile;
    public DropDownButton OCRFormat;
    private DSkinLabel lblOcrFormatCap;
    private System.Windows.Forms.Label lblHelpA;
    private DropDownButton ProxyTypeSelector;
    private DSkinLabel lblToolMode;
    private DropDownButton boxGifCopy;
    private DSkinLabel lblGifCap;
    private DropDownButton boxTransparent;
    private DSkinLabel lblTransparentCap;
    private DSkinLabel lblNoteHidden;
    private DSkinButton btnBase1;
    private DSkinButton btnBase2;
    private DSkinButton btnBase3;
    private DSkinButton btnBase4;
    private DSkinPanel panelA;
    private DSkinPanel contentPanel;
    private System.Windows.Forms.Label lblHelpB;
    private DSkinLabel lblHelpC;
    private DSkinButton btnBase5;
    public DropDownButton ColumnBox;
    private DSkinLabel lblColumnSpaceCap;
    private DSkinLabel lblCursorE;
    private DropDownButton boxColumnGuid;
    private DSkinLabel lblColGuid;
    private DSkinLabel lblColCap;
    private HotKeyControl hotkeyOcrColumn;
    private DSkinLabel lblColumnHkCap;
    private HotKeyControl hotkeyQuickSearch;
    private DSkinLabel lblSearchHk;
    private DropDownButton boxSpace;
    private DropDownButton boxPicCompress;
    private DSkinLabel lblPicCap;
    private DropDownButton boxHidden;
    public DSkinHtmlLabel htmlHint;
    private HotKeyControl hotkeyVoice;
    private DSkinLabel lblVoiceHk;
    public System.Windows.Forms.PictureBox GaussToolButton;
    private System.Windows.Forms.Label lblHint;
    private BorderedTextBox ImagePathTextBox;
    private DSkinLabel lblImgPathCap;
    private DropDownButton boxLoadImg;
    private DSkinPanel panelLast;
    private DSkinCheckBox chkIsImgPath;
    private DSkinCheckBox chkOcrMath;
    private System.Windows.Forms.Label lblTooltipB;
    private DSkinLabel lblCjh;
    private HotKeyControl hotkeySelectTrans;
    private DSkinLabel lblClickHint;
    private DSkinCheckBox chkStartAdmin;
    private DSkinCheckBox chkCatchZoom;
    #endregion

    #region 载入选项
    [DllImport("User32.dll")]
    private static extern IntPtr SendMessage(IntPtr hWnd, int wMsg, int wParam);

    bool hasLoaded = false;
    System.Windows.Forms.ToolTip helpToolTip = new System.Windows.Forms.ToolTip();
    public string BasePath = StringTable.Get(1503798549);
    System.ComponentModel.IContainer Components = null;
    /// <summary>
    /// l names the tab to open first and defaults to "常规". The constructor wires handlers, scales
    /// controls for DPI and fills the engine lists. Saved values are not read here; LoadSettings
    /// does that.
    /// </summary>
    public SettingsForm(string l = "常规")
    {
        InitializeComponent();
        // Each engine box gets its own hint updater, so picking an item in one box refreshes only
        // that box's hint.
        this.AppIdBox.AddClickListener(new DropDownButton.ClickHandler(UpdateTransOcrHint));
        this.MathBox.AddClickListener(new DropDownButton.ClickHandler(UpdateMathOcrHint));
        this.ServiceBox.AddClickListener(new DropDownButton.ClickHandler(UpdateTableOcrHint));
        this.ColumnBox.AddClickListener(new DropDownButton.ClickHandler(UpdateColumnOcrHint));
        this.EngineBox.AddClickListener(new DropDownButton.ClickHandler(UpdateTxtOcrHint));
        // The title bar and closing handlers come from the shared EventCache instance rather than
        // from this form.
        this.TitleBar.MouseUp += EventCache.Instance.OnTitleBarMouseUp;
        this.Shown += new EventHandler(MarkDirty);
        this.IsDraggable = false;
        // Saving is tied to MouseDown on the close button, so it runs when the button is pressed,
        // before the mouse is released.
        this.CloseButton.MouseDown += new MouseEventHandler(CloseAndSave);
        this.FormClosing += EventCache.Instance.OnFormClosing;
        // Both strings go through the same MD5 hex function, so the hashes match exactly when the
        // two inputs are equal.
        string bnf = OcrHelper2.ComputeMd5Hex(ApiKeys.UserLevel);
        string hhb = OcrHelper2.ComputeMd5Hex(StringTable.Get(1503793421));
        if (bnf.Equals(hhb))
        {
            tabPageLicense.Enabled = true;
            // lblNoteHidden is hidden only in the matching branch; otherwise it keeps whatever
            // visibility the designer gave it.
            this.lblNoteHidden.Visible = false;
        }
        else
        {
            this.tabPageLicense.Enabled = false;
        }
        lblCursorHint2.Cursor = CursorSet.CursorNine;
        lblCursorHint.Cursor = CursorSet.CursorNine;
        lblCursorG.Cursor = CursorSet.CursorNine;
        lblLoadingHint.Cursor = CursorSet.CursorNine;
        lblHintCursorA.Cursor = CursorSet.CursorNine;
        lblHintCursorB.Cursor = CursorSet.CursorNine;
        lblHintCursorC.Cursor = CursorSet.CursorNine;
        lblHintCursorD.Cursor = CursorSet.CursorNine;
        lblCursorE.Cursor = CursorSet.CursorNine;
        lblHintCursorE.Cursor = CursorSet.CursorNine;
        lblClickHint.Cursor = CursorSet.CursorNine;
        ((Control)lblClickHint).Click += new EventHandler(ExportFile);
        lblCursorF.Cursor = CursorSet.CursorNine;
        lblHelpA.Cursor = CursorSet.CursorNine;
        lblHelpB.Cursor = CursorSet.CursorNine;
        lblTooltipB.Cursor = CursorSet.CursorNine;
        // Font scaling is switched on after InitializeComponent, and the 10 pt font below is then
        // applied to the whole form.
        AutoScaleMode = AutoScaleMode.Font;
        Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
        MainTabs.SelectTab(l);
        // Every size goes through DpiScaler.Scale and then an int cast, which drops any fraction
        // of the scaled value.
        MainTabs.ItemSize = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(30), (int)DpiHelper.ScaleByDpi(90));
        tabControlLayout.ItemSize = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(90), (int)DpiHelper.ScaleByDpi(30));
        QualityTrackBar.MainLineWidth = (int)DpiHelper.ScaleByDpi(5);
        QualityTrackBar.PointButtonSize = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(10), (int)DpiHelper.ScaleByDpi(10));
        ScaleTrackBar.MainLineWidth = (int)DpiHelper.ScaleByDpi(5);
        ScaleTrackBar.PointButtonSize = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(10), (int)DpiHelper.ScaleByDpi(10));
        trackAnimFps.MainLineWidth = (int)DpiHelper.ScaleByDpi(5);
        trackAnimFps.PointButtonSize = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(10), (int)DpiHelper.ScaleByDpi(10));
        // Hotkey codes are set before the tooltips and sizes. Double buffering is enabled last, so
        // it reaches every control created up to this point.
        this.InitHotkeys();
        this.boxHidden.Visible = false;
        this.InitTooltips();
        this.ApplySizes();
        ShellExtensions.EnableDoubleBufferingRecursive(this);
    }

    /// <summary>
    /// No two controls share a code here. When adding a hotkey control, give it a code that none of
    /// the others use.
    /// </summary>
    public void InitHotkeys()
    {
        hotkeyOcrText.SetKeyCode(501);
        hotkeyOcrTable.SetKeyCode(801);
        hotkeyOcrMath.SetKeyCode(802);
        hotkeyFloatPanel.SetKeyCode(805);
        hotkeyOcrColumn.SetKeyCode(806);
        hotkeyVoice.SetKeyCode(808);
        this.hotkeyCatch.SetKeyCode(502);
        this.hotkeyPaste.SetKeyCode(503);
        this.hotkeyRecord.SetKeyCode(504);
        this.hotkeyMulti.SetKeyCode(505);
        this.hotkeyShow.SetKeyCode(506);
        this.hotkeyOcrRect.SetKeyCode(508);
        this.hotkeyQuickTrans.SetKeyCode(509);
        this.hotkeyQuickSearch.SetKeyCode(510);
        this.hotkeyQuickPanel.SetKeyCode(511);
        this.hotkeySelectTrans.SetKeyCode(512);            
    }       
    /// <summary>
    /// Each engine box is 30 tall only while SetItems fills its list and ends at 25. Keep the three
    /// steps together and in this order for every box.
    /// </summary>
    public void ApplySizes()
    {
        this.EngineBox.Size = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(136), (int)DpiHelper.ScaleByDpi(30));
        this.EngineBox.SetItems(AppSettings3.GetTextItems());
        this.EngineBox.Size = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(136), (int)DpiHelper.ScaleByDpi(25));

        this.ServiceBox.Size = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(136), (int)DpiHelper.ScaleByDpi(30));
        this.ServiceBox.SetItems(AppSettings3.GetTableItems());
        this.ServiceBox.Size = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(136), (int)DpiHelper.ScaleByDpi(25));

        this.MathBox.Size = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(136), (int)DpiHelper.ScaleByDpi(30));
        this.MathBox.SetItems(AppSettings3.GetMathItems());
        this.MathBox.Size = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(136), (int)DpiHelper.ScaleByDpi(25));

        this.AppIdBox.Size = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(136), (int)DpiHelper.ScaleByDpi(30));
        this.AppIdBox.SetItems(AppSettings3.GetTransItems());
        this.AppIdBox.Size = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(136), (int)DpiHelper.ScaleByDpi(25));

        this.ColumnBox.Size = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(136), (int)DpiHelper.ScaleByDpi(30));
        this.ColumnBox.SetItems(AppSettings3.GetColumnItems());
        this.ColumnBox.Size = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(136), (int)DpiHelper.ScaleByDpi(25));

        // The five side buttons share one scaled 20 by 20 icon size.
        this.btnBase4.ImageSize = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(20), (int)DpiHelper.ScaleByDpi(20));
        this.btnBase2.ImageSize = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(20), (int)DpiHelper.ScaleByDpi(20));
        this.btnBase1.ImageSize = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(20), (int)DpiHelper.ScaleByDpi(20));
        this.btnBase3.ImageSize = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(20), (int)DpiHelper.ScaleByDpi(20));
        this.btnBase5.ImageSize = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(20), (int)DpiHelper.ScaleByDpi(20));
    }
    /// <summary>
    /// The request is synchronous and returns the response body as a string. When called on the UI
    /// thread, the dialog waits until the request completes.
    /// </summary>
    public string FetchRemoteConfig()
    {
        HttpClientHelper req = new HttpClientHelper();
        RequestOptions apiRequest = new RequestOptions();
        // The URL is built from two table strings around the current config name.
        apiRequest.SetUrl(StringTable.Get(1503851151) + AppSettings3.GetConfigName() + StringTable.Get(1503851166));
        apiRequest.SetUserAgent(StringTable.Get(1503799140));
        // The response is limited to 8000 through SetMaxResponseSize.
        apiRequest.SetMaxResponseSize(8000);
        apiRequest.SetKeepAlive(true);
        apiRequest.SetRequestEncoding(System.Text.Encoding.UTF8);
        apiRequest.SetCachePolicy(ResponseFormat.String);
        var response = req.Send(apiRequest, false, false).GetHtml();
        string Packages = response;
        return Packages;
    }
    /// <summary>
    /// 提示信息
    /// </summary>
    public void InitTooltips()
    {
        // The tooltip stays visible for 5 s, appears after 300 ms and takes 500 ms to show again
        // when moving between labels. ShowAlways lets it appear even when the form is not active.
        helpToolTip.AutoPopDelay = 5000;
        helpToolTip.InitialDelay = 300;
        helpToolTip.ReshowDelay = 500;
        helpToolTip.ShowAlways = true;
        helpToolTip.SetToolTip(this.lblHelpA, StringTable.Get(1503851257));
        helpToolTip.SetToolTip(this.lblHelpB, StringTable.Get(1503851300));
        helpToolTip.SetToolTip(this.lblTooltipB, StringTable.Get(1503851343));
        // Only PictureBox children of panelPictures are set up here; other controls in the panel
        // are skipped.
        foreach (Control c in this.panelPictures.Controls)
        {
            if (c is PictureBox)
            {
                var p = ((PictureBox)c);                   
                // Each tool button needs a non-null Tag, because its text becomes the tooltip and
                // ToString is called on it directly.
                helpToolTip.SetToolTip(p, c.Tag.ToString());
                // Calling InitTooltips again would add a second MouseDown handler to each button.
                // The constructor calls it once.
                p.MouseDown += this.OnToolButtonClick;
                p.Size = new Size((int)DpiHelper.ScaleByDpi(30), (int)DpiHelper.ScaleByDpi(35));
                this.RefreshToolIcons(c.Name);
            }
        }                        
    }
   
    /// <summary>
    /// 设置窗口
    /// </summary>
    public void LoadSettings()
    {
        // The proxy hint starts hidden and is shown again further down only when the custom proxy
        // option is checked.
        this.lblLoadingHint.Visible = false;
        // The config is loaded, or created when none exists. Every control below reads from this
        // one object m.
        var m = UserDataStore.LoadOrCreateConfig();
        this.chkBeforeStart.Checked = m.Set.BeforeStart;
        // Opening the dialog re-applies the saved auto-start choice, not only when the box is
        // changed.
        SetAutoBootup(this.chkBeforeStart.Checked);
        this.chkBeforeShow.Checked = m.Set.BeforeShow;
        this.chkAfterShow.Checked = m.Set.AfterShow;
        this.chkOcrMath.Checked = m.Set.AfterOfficeMath;
        this.chkCopyAfter.Checked = m.Set.AfterCopy;
        this.ImagePathTextBox.Text = m.Set.ImgPath;
        this.chkOcrCross.Checked = m.Set.OCRIsCross;
        this.boxLoading.SetText(m.Set.Loadinganimation);//这个变量使用来选中列表项的
        this.boxColor.SetText(m.Set.GetColor);
        this.txtSoundPath.Text = m.Set.SoundPath;
        this.chkSoundOn.Checked = m.Set.ISSound;
        this.boxColumnGuid.SetText(m.Set.ColumnGuid);
        
        // For every hotkey, the saved Text is assigned after SetKeys on the same control, so the
        // saved label replaces anything SetKeys writes there. Keep that order.
        this.hotkeyOcrText.keyTextBox.SetKeys(m.Hotkey.HotKeyOCRTxt.Hotkeys);
        this.hotkeyShow.keyTextBox.SetKeys(m.Hotkey.HotKeyShow.Hotkeys);
        this.hotkeyMulti.keyTextBox.SetKeys(m.Hotkey.HotKeyMuliti.Hotkeys);
        this.hotkeyRecord.keyTextBox.SetKeys(m.Hotkey.HotKeyRecoder.Hotkeys);
        this.hotkeyPaste.keyTextBox.SetKeys(m.Hotkey.HotKeyPaste.Hotkeys);
        this.hotkeyCatch.keyTextBox.SetKeys(m.Hotkey.HotKeyCatch.Hotkeys);
        this.hotkeyOcrRect.keyTextBox.SetKeys(m.Hotkey.HotKeyOCRRect.Hotkeys);
        // From here on, SetKeys and Text for the same control sit in adjacent lines. The first
        // seven hotkeys instead have their Text assigned further down.
        this.hotkeyQuickTrans.keyTextBox.SetKeys(m.Hotkey.HotKeyQuicktrans.Hotkeys);
        this.hotkeyQuickTrans.keyTextBox.Text = m.Hotkey.HotKeyQuicktrans.Text;
        this.hotkeyQuickSearch.keyTextBox.SetKeys(m.Hotkey.HotKeySearch.Hotkeys);
        this.hotkeyQuickSearch.keyTextBox.Text = m.Hotkey.HotKeySearch.Text;
        this.hotkeyQuickPanel.keyTextBox.SetKeys(m.Hotkey.QuickPanel.Hotkeys);
        this.hotkeyQuickPanel.keyTextBox.Text = m.Hotkey.QuickPanel.Text;


        // This block completes the hotkeys whose SetKeys calls appear above.
        this.hotkeyOcrRect.keyTextBox.Text = m.Hotkey.HotKeyOCRRect.Text;
        this.hotkeyCatch.keyTextBox.Text = m.Hotkey.HotKeyCatch.Text;
        this.hotkeyPaste.keyTextBox.Text = m.Hotkey.HotKeyPaste.Text;
        this.hotkeyRecord.keyTextBox.Text = m.Hotkey.HotKeyRecoder.Text;
        this.hotkeyMulti.keyTextBox.Text = m.Hotkey.HotKeyMuliti.Text;
        this.hotkeyShow.keyTextBox.Text = m.Hotkey.HotKeyShow.Text;
        this.hotkeyOcrText.keyTextBox.Text = m.Hotkey.HotKeyOCRTxt.Text;

        this.hotkeyOcrTable.keyTextBox.SetKeys(m.Hotkey.HotKeyOCRTable.Hotkeys);
        this.hotkeyOcrTable.keyTextBox.Text = m.Hotkey.HotKeyOCRTable.Text;
        this.hotkeyOcrMath.keyTextBox.SetKeys(m.Hotkey.HotKeyOCRMath.Hotkeys);
        this.hotkeyOcrMath.keyTextBox.Text = m.Hotkey.HotKeyOCRMath.Text;
        this.hotkeyOcrColumn.keyTextBox.SetKeys(m.Hotkey.HotKeyOCRColumn.Hotkeys);
        this.hotkeyOcrColumn.keyTextBox.Text = m.Hotkey.HotKeyOCRColumn.Text;
        this.hotkeyFloatPanel.keyTextBox.SetKeys(m.Hotkey.HotkeyFloatPanel.Hotkeys);
        this.hotkeyFloatPanel.keyTextBox.Text = m.Hotkey.HotkeyFloatPanel.Text;
        this.hotkeyVoice.keyTextBox.SetKeys(m.Hotkey.HotkeyVoice.Hotkeys);
        this.hotkeyVoice.keyTextBox.Text = m.Hotkey.HotkeyVoice.Text;
        this.hotkeySelectTrans.keyTextBox.SetKeys(m.Hotkey.HotKeySelecttrans.Hotkeys);
        this.hotkeySelectTrans.keyTextBox.Text = m.Hotkey.HotKeySelecttrans.Text;

        this.ClickActionSelector.SetText(m.Form.OCR.OCRFontSize);
        this.OutputFormatSelector.SetText(m.Form.OCR.OCRFontStyle);
        this.LanguageSelector.SetText(m.Form.OCR.OCRSpace);
        this.HotkeyModeSelector.SetText(m.Form.OCR.OCRCenter);
        this.txtProxyUrl.Text = m.Set.ProxyUrl; 
        this.txtProxyPort.Text = m.Set.ProxyPort;
        this.txtProxyName.Text = m.Set.ProxyName;
        this.txtProxyPassword.Text = m.Set.ProxyPassWord;
        this.radioProxyNone.Checked = m.Set.ProxyNo;
        this.radioProxySystem.Checked = m.Set.ProxySystem;
        this.radioProxyCustom.Checked = m.Set.ProxyCustom;
        this.boxPicCompress.SetText(m.Set.ColumnSpace);
        this.boxSpace.SetText(m.Set.PicCompress.ToString());
        // This reads the radio state just assigned, not m directly.
        if (this.radioProxyCustom.Checked)
        {
            this.lblLoadingHint.Visible = true;
        }
        //界面设置项目
        this.EngineBox.SetText(m.Interface.TxtOCR);
        this.ServiceBox.SetText(m.Interface.TableOCR);
        this.AppIdBox.SetText(m.Interface.Trans);
        this.MathBox.SetText(m.Interface.MathOCR);
        this.ColumnBox.SetText(m.Interface.ColumnOCR);
        this.boxSearchApi.SetText(m.Set.SearchApi);
        this.boxCountModel.SetText(m.Set.CountModel);

        this.radioBaiduBoy.Checked = m.Set.actorBaiduBoy;
        this.radioBaiduGirl.Checked = m.Set.actorBaiduGirl;
        this.radioBoy.Checked = m.Set.actorBoy;
        this.radioGirl.Checked = m.Set.actorGirl;
        // The value labels below read back from the track bars rather than from m, so they show
        // what the bars hold after assignment.
        this.QualityTrackBar.Value = m.Set.VoiceTone;
        this.ScaleTrackBar.Value = m.Set.VoiceSpeed;
        this.txtCatchRect.Text = m.Set.CatchRect;
        this.chkIsImgPath.Checked = m.Set.IsImgPath;
        this.QualityValueLabel.Text = QualityTrackBar.Value.ToString();
        this.ScaleValueLabel.Text = ScaleTrackBar.Value.ToString();
        this.chkCheckUpdate.Checked = m.Set.IsCheckupdate;
        // The stored check time is wrapped between two table strings before being matched in the
        // list.
        this.boxCheckTime.SetText(StringTable.Get(1503851412) + m.Set.CheckTime + StringTable.Get(1503851503));
        System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
        // GetCustomAttribute returns null when the assembly has no AssemblyDescription attribute.
        // This line and the next rely on that attribute being present.
        System.Reflection.AssemblyDescriptionAttribute dbt = (System.Reflection.AssemblyDescriptionAttribute)System.Attribute.GetCustomAttribute(asm, typeof(System.Reflection.AssemblyDescriptionAttribute));
        this.lblDescription.Text = StringTable.Get(1503851514) + dbt.Description;
        // The version comes from the executing assembly's name, formatted through a table string.
        this.lblVersion.Text = string.Format(StringTable.Get(1503851467), asm.GetName().Version);
        this.chkCatchCross.Checked = m.Set.CatchIsShowCross;
        this.boxDoubleTray.SetText(m.Set.DoubleTray);
        this.boxIsClosing.SetText(m.Set.IsClosing);
        this.boxRecorderMode.SetText(m.Set.Recodermode);
        this.boxThemeColor.SetText(m.Set.ThemeColor);
        this.txtAnimationPath.Text = m.Set.AnimationPath;
        this.chkCover.Checked = m.Set.IsCover;
        this.trackAnimFps.Value = m.Set.Animationfps;
        this.boxMarkLocation.SetText(m.Set.MarkLocation);

        this.ProxyTypeSelector.SetText(m.Set.ToolsMode);
        this.chkStartAdmin.Checked = m.Set.StartAdmin;
        this.OCRFormat.SetText(m.Set.OCRFormat);
        this.chkCopyWithFile.Checked = m.Set.CopyWithFile;
        // Only an exact empty string gets the default extension; a null value goes to SetText as
        // it is. The default is written into m in memory only and is not saved here.
        if (m.Set.CatchExName == string.Empty)
        {
            m.Set.CatchExName = StringTable.Get(1503817809);
        }
        this.boxCatchExName.SetText(m.Set.CatchExName);
        // The fps label is formatted from the track bar value set above, not from
        // m.Set.Animationfps.
        this.lblFpsValue.Text = string.Format(StringTable.Get(1503851474), trackAnimFps.Value);
        this.chkStartFloat.Checked = m.Set.StartFloatPanel;
        this.chkCatchShowOcr.Checked = m.Set.CatchShowOCR;
        this.chkOcrZoom.Checked = m.Set.OCRIsZoom;
        this.chkCatchZoom.Checked = m.Set.CatchIsZoom;
        this.boxUploadImage.SetText(m.Set.UpLoadimage);
        this.CloudTargetSelector.SetText(m.Set.Imageupdateformat);
        this.txtCatchName.Text = m.Set.CatchName;
        this.boxGifCopy.SetText(m.Set.IsGifCopy);
        this.boxTransparent.SetText(m.Set.TransparentColor);
        if (ApiKeys.UserLevel == StringTable.Get(1503851555))
        {
            this.boxHidden.Visible = false;
        }
        else
        {
            this.boxHidden.Visible = false;
        }
    }
    #endregion
}
