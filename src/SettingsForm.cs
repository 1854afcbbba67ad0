/*
 * Builds and fills a settings window whose pages sit on a left-aligned tab strip: general options,
 * OCR interfaces, recognition and layout, screenshot, recording, hotkeys, quick actions,
 * read-aloud voice, proxy, an advanced page and an about page. The constructor first runs
 * InitializeComponent, then wires the five interface dropdowns, enables or disables the advanced
 * page by comparing two MD5 hex strings, applies DPI-scaled sizes, gives each hotkey control its
 * code, sets up tooltips and fills the dropdowns. LoadSettings is a separate step that the
 * constructor does not call. It reads the stored configuration and pushes every value into its
 * control. Closing goes through CloseAndSave on the close button's MouseDown and OnFormClosing on
 * FormClosing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using VelnoVel;

public sealed partial class SettingsForm : CaptionForm
{

    #region 变量
    AnimatedImageForm pageHost;
    /// <summary>
    /// Public so callers can switch pages. The constructor selects a page by its Name, and only the
    /// general page is named in Chinese ("常规"); the others carry English names such as "ocrTab".
    /// </summary>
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
    /// <summary>
    /// Enabled only when the MD5 check in the constructor matches. Otherwise the whole advanced
    /// page is disabled.
    /// </summary>
    private DSkinTabPage tabPageLicense;
    private System.Windows.Forms.Label lblCursorHint;
    private DSkinLabel lblHotkeyCap;
    private HotKeyControl hotkeyShow;
    private HotKeyControl hotkeyMulti;
    private HotKeyControl hotkeyRecord;
    private HotKeyControl hotkeyPaste;
    private HotKeyControl hotkeyCatch;
    private HotKeyControl hotkeyOcrText;
    /// <summary>
    /// AppIdBox, MathBox, ServiceBox, EngineBox and ColumnBox are the five interface dropdowns.
    /// ApplySizes fills each one from its own SharedState list, and the constructor gives each one
    /// a click listener.
    /// </summary>
    public DropDownButton AppIdBox;
    private DSkinLabel lblTransCap;
    public DropDownButton MathBox;
    private DSkinLabel lblMathCap;
    public DropDownButton ServiceBox;
    private DSkinLabel lblTableCap;
    public DropDownButton EngineBox;
    private DSkinLabel lblTxtCap;
    /// <summary>
    /// Hidden at the start of LoadSettings and shown again only when the custom-proxy radio ends up
    /// checked.
    /// </summary>
    private System.Windows.Forms.Label lblLoadingHint;
    private DropDownButton boxSearchApi;
    private DSkinLabel lblSearchCap;
    private DropDownButton boxCountModel;
    private DSkinLabel lblCountCap;
    private DSkinLabel lblVoiceCap;
    private DSkinLabel lblSpeedCap;
    /// <summary>
    /// Read-aloud tone, range up to 15 per the designer. LoadSettings fills it from VoiceTone and
    /// copies the number into QualityValueLabel.
    /// </summary>
    private DSkinTrackBar QualityTrackBar;
    private DSkinLabel QualityValueLabel;
    private DSkinLabel lblToneCap;
    /// <summary>
    /// Read-aloud speed, also capped at 15. It is filled from VoiceSpeed and mirrored into
    /// ScaleValueLabel.
    /// </summary>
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
    /// <summary>
    /// Recording frame rate with a maximum of 60. It is loaded from Animationfps and shown through
    /// a format string in lblFpsValue.
    /// </summary>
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
    /// <summary>
    /// HotkeyModeSelector, LanguageSelector, OutputFormatSelector and ClickActionSelector sit on
    /// the layout sub-tab. They are loaded from OCRCenter, OCRSpace, OCRFontStyle and OCRFontSize
    /// respectively, so their names do not match what they hold.
    /// </summary>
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
    /// <summary>
    /// Holds the annotation tool buttons. InitTooltips walks its children and treats each
    /// PictureBox's Tag as tooltip text.
    /// </summary>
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
    /// <summary>
    /// Loaded from the ToolsMode setting, not from any proxy value.
    /// </summary>
    private DropDownButton ProxyTypeSelector;
    private DSkinLabel lblToolMode;
    private DropDownButton boxGifCopy;
    private DSkinLabel lblGifCap;
    private DropDownButton boxTransparent;
    private DSkinLabel lblTransparentCap;
    /// <summary>
    /// Hidden when the MD5 check passes; otherwise it keeps its designer visibility.
    /// </summary>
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
    /// <summary>
    /// Hidden by the constructor and again by LoadSettings.
    /// </summary>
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
    /// <summary>
    /// One ToolTip instance shared by the three "?" labels and every tool button. Its timings are
    /// set in InitTooltips.
    /// </summary>
    System.Windows.Forms.ToolTip helpToolTip = new System.Windows.Forms.ToolTip();
    public string BasePath = StringTable.Get(1503798549);
    System.ComponentModel.IContainer Components = null;
    /// <summary>
    /// The argument l is a tab page Name. The default "常规" matches the general page.
    /// </summary>
    public SettingsForm(string l = "常规")
    {
        // Must run first, because every following line dereferences controls that
        // InitializeComponent creates.
        InitializeComponent();
        // These five listeners are added here, while the other dropdown listeners are added inside
        // InitializeComponent.
        this.AppIdBox.AddClickListener(new DropDownButton.ClickHandler(OnAppIdChanged));
        this.MathBox.AddClickListener(new DropDownButton.ClickHandler(OnMathChanged));
        this.ServiceBox.AddClickListener(new DropDownButton.ClickHandler(OnServiceChanged));
        this.ColumnBox.AddClickListener(new DropDownButton.ClickHandler(UpdateColumnOcrHint));
        this.EngineBox.AddClickListener(new DropDownButton.ClickHandler(UpdateTxtOcrHint));
        this.Shown += new EventHandler(MarkDirty);
        this.IsDraggable = false;
        // Hooked to MouseDown, so saving and closing start on the button press rather than on
        // release.
        this.CloseButton.MouseDown += new MouseEventHandler(CloseAndSave);
        this.FormClosing += new FormClosingEventHandler(OnFormClosing);
        // Both sides are hashed by the same ComputeMd5Hex and compared with ordinal Equals, so the
        // advanced page unlocks only when the two inputs produce the same hash text.
        string bnf = OcrEngines.ComputeMd5Hex(ApiKeys.UserLevel);
        string hhb = OcrEngines.ComputeMd5Hex(StringTable.Get(1503793421));
        if (bnf.Equals(hhb))
        {
            // A match enables the advanced page and hides its note label.
            tabPageLicense.Enabled = true;
            this.lblNoteHidden.Visible = false;
        }
        else
        {
            // On a mismatch the page is disabled and lblNoteHidden stays visible.
            this.tabPageLicense.Enabled = false;
        }
        // Every clickable text label gets the same CursorSet cursor, so links look alike. A new
        // clickable label should get it too.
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
        // Set after InitializeComponent, so font-based autoscaling uses the font from the string
        // table at 10 points.
        AutoScaleMode = AutoScaleMode.Font;
        Font = new System.Drawing.Font(StringTable.Get(1503818032), 10F);
        MainTabs.SelectTab(l);
        // With left-aligned tabs, ItemSize's width is the tab's vertical extent, so (30, 90) gives
        // short, wide tabs. The top-aligned layout control uses (90, 30) for the same visual
        // shape.
        MainTabs.ItemSize = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(30), (int)DpiHelper.ScaleByDpi(90));
        tabControlLayout.ItemSize = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(90), (int)DpiHelper.ScaleByDpi(30));
        // All three track bars get the same DPI-scaled line width of 5 and a 10×10 thumb.
        QualityTrackBar.MainLineWidth = (int)DpiHelper.ScaleByDpi(5);
        QualityTrackBar.PointButtonSize = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(10), (int)DpiHelper.ScaleByDpi(10));
        ScaleTrackBar.MainLineWidth = (int)DpiHelper.ScaleByDpi(5);
        ScaleTrackBar.PointButtonSize = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(10), (int)DpiHelper.ScaleByDpi(10));
        trackAnimFps.MainLineWidth = (int)DpiHelper.ScaleByDpi(5);
        trackAnimFps.PointButtonSize = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(10), (int)DpiHelper.ScaleByDpi(10));
        // The order matters: hotkey codes, hiding boxHidden, tooltips, then sizes and items, with
        // double buffering applied last to the whole control tree.
        this.InitHotkeys();
        this.boxHidden.Visible = false;
        this.InitTooltips();
        this.ApplySizes();
        ShellExtensions.EnableDoubleBufferingRecursive(this);
    }

    /// <summary>
    /// Gives each of the sixteen HotKeyControls a numeric code: 501–512 without 507, plus 801, 802,
    /// 805, 806 and 808. All sixteen codes are distinct.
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
    /// Each interface box is set to height 30, filled by SetItems, then set to its final height of
    /// 25, which matches the designer's 136×25 scaled by DPI. The items come from the matching
    /// SharedState getter for text, table, math, translation and column OCR.
    /// </summary>
    public void ApplySizes()
    {
        this.EngineBox.Size = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(136), (int)DpiHelper.ScaleByDpi(30));
        this.EngineBox.SetItems(SharedState.GetTextItems());
        this.EngineBox.Size = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(136), (int)DpiHelper.ScaleByDpi(25));

        this.ServiceBox.Size = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(136), (int)DpiHelper.ScaleByDpi(30));
        this.ServiceBox.SetItems(SharedState.GetTableItems());
        this.ServiceBox.Size = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(136), (int)DpiHelper.ScaleByDpi(25));

        this.MathBox.Size = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(136), (int)DpiHelper.ScaleByDpi(30));
        this.MathBox.SetItems(SharedState.GetMathItems());
        this.MathBox.Size = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(136), (int)DpiHelper.ScaleByDpi(25));

        this.AppIdBox.Size = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(136), (int)DpiHelper.ScaleByDpi(30));
        this.AppIdBox.SetItems(SharedState.GetTransItems());
        this.AppIdBox.Size = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(136), (int)DpiHelper.ScaleByDpi(25));

        this.ColumnBox.Size = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(136), (int)DpiHelper.ScaleByDpi(30));
        this.ColumnBox.SetItems(SharedState.GetColumnItems());
        this.ColumnBox.Size = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(136), (int)DpiHelper.ScaleByDpi(25));

        // The five "…" buttons next to the interface boxes get a DPI-scaled 20×20 image area.
        this.btnBase4.ImageSize = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(20), (int)DpiHelper.ScaleByDpi(20));
        this.btnBase2.ImageSize = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(20), (int)DpiHelper.ScaleByDpi(20));
        this.btnBase1.ImageSize = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(20), (int)DpiHelper.ScaleByDpi(20));
        this.btnBase3.ImageSize = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(20), (int)DpiHelper.ScaleByDpi(20));
        this.btnBase5.ImageSize = new System.Drawing.Size((int)DpiHelper.ScaleByDpi(20), (int)DpiHelper.ScaleByDpi(20));
    }
    /// <summary>
    /// Sends one request to the server address from SharedState and returns the response body text
    /// unchanged.
    /// </summary>
    public string FetchRemoteConfig()
    {
        HttpClientHelper req = new HttpClientHelper();
        RequestOptions apiRequest = new RequestOptions();
        // The URL is built from two table strings around the server address.
        apiRequest.SetUrl(StringTable.Get(1503851151) + SharedState.GetServerAddress() + StringTable.Get(1503851166));
        apiRequest.SetUserAgent(StringTable.Get(1503799140));
        // The response size is capped at 8000, with keep-alive on and UTF-8 encoding for the
        // request.
        apiRequest.SetMaxResponseSize(8000);
        apiRequest.SetKeepAlive(true);
        apiRequest.SetRequestEncoding(System.Text.Encoding.UTF8);
        apiRequest.SetCachePolicy(ResponseFormat.String);
        // The response is read as text through GetHtml. No parsing or error handling happens here,
        // so any failure raised by Send or GetHtml reaches the caller.
        var response = req.Send(apiRequest, false, false).GetHtml();
        string Packages = response;
        return Packages;
    }
    /// <summary>
    /// 提示信息
    /// </summary>
    public void InitTooltips()
    {
        // The tip stays up for 5000 ms, appears after 300 ms and reappears after 500 ms.
        // ShowAlways lets tips show even when the form is not active.
        helpToolTip.AutoPopDelay = 5000;
        helpToolTip.InitialDelay = 300;
        helpToolTip.ReshowDelay = 500;
        helpToolTip.ShowAlways = true;
        helpToolTip.SetToolTip(this.lblHelpA, StringTable.Get(1503851257));
        helpToolTip.SetToolTip(this.lblHelpB, StringTable.Get(1503851300));
        helpToolTip.SetToolTip(this.lblTooltipB, StringTable.Get(1503851343));
        // Only PictureBox children are handled. Each one must have a non-null Tag, because
        // Tag.ToString() is called with no check; every tool button gets a Chinese Tag in
        // InitializeComponent.
        foreach (Control c in this.panelPictures.Controls)
        {
            if (c is PictureBox)
            {
                var p = ((PictureBox)c);                   
                helpToolTip.SetToolTip(p, c.Tag.ToString());
                // The handler is added on every call, so calling InitTooltips a second time makes
                // each button fire OnToolButtonClick twice.
                p.MouseDown += this.OnToolButtonClick;
                p.Size = new Size((int)DpiHelper.ScaleByDpi(30), (int)DpiHelper.ScaleByDpi(35));
                // Each button's icon is refreshed by its Name, and those names come from
                // StringTable.ays in InitializeComponent.
                this.RefreshToolIcons(c.Name);
            }
        }                        
    }
   
    /// <summary>
    /// 设置窗口
    /// </summary>
    public void LoadSettings()
    {
        // The proxy hint is reset to hidden first, so a second load does not keep it visible after
        // the custom proxy has been turned off.
        this.lblLoadingHint.Visible = false;
        // The returned object's Set, Hotkey, Form and Interface sections feed every control below.
        var m = UserDataStore.LoadOrCreateConfig();
        this.chkBeforeStart.Checked = m.Set.BeforeStart;
        // Applies the autostart setting as soon as the checkbox reflects it.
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
        
        // Each hotkey control takes two values: SetLastKeyText with the stored key data and the
        // Text shown in its box. The first seven get their key data here and their Text lower
        // down.
        this.hotkeyOcrText.keyTextBox.SetLastKeyText(m.Hotkey.HotKeyOCRTxt.Hotkeys);
        this.hotkeyShow.keyTextBox.SetLastKeyText(m.Hotkey.HotKeyShow.Hotkeys);
        this.hotkeyMulti.keyTextBox.SetLastKeyText(m.Hotkey.HotKeyMuliti.Hotkeys);
        this.hotkeyRecord.keyTextBox.SetLastKeyText(m.Hotkey.HotKeyRecoder.Hotkeys);
        this.hotkeyPaste.keyTextBox.SetLastKeyText(m.Hotkey.HotKeyPaste.Hotkeys);
        this.hotkeyCatch.keyTextBox.SetLastKeyText(m.Hotkey.HotKeyCatch.Hotkeys);
        this.hotkeyOcrRect.keyTextBox.SetLastKeyText(m.Hotkey.HotKeyOCRRect.Hotkeys);
        this.hotkeyQuickTrans.keyTextBox.SetLastKeyText(m.Hotkey.HotKeyQuicktrans.Hotkeys);
        this.hotkeyQuickTrans.keyTextBox.Text = m.Hotkey.HotKeyQuicktrans.Text;
        this.hotkeyQuickSearch.keyTextBox.SetLastKeyText(m.Hotkey.HotKeySearch.Hotkeys);
        this.hotkeyQuickSearch.keyTextBox.Text = m.Hotkey.HotKeySearch.Text;
        this.hotkeyQuickPanel.keyTextBox.SetLastKeyText(m.Hotkey.QuickPanel.Hotkeys);
        this.hotkeyQuickPanel.keyTextBox.Text = m.Hotkey.QuickPanel.Text;


        this.hotkeyOcrRect.keyTextBox.Text = m.Hotkey.HotKeyOCRRect.Text;
        this.hotkeyCatch.keyTextBox.Text = m.Hotkey.HotKeyCatch.Text;
        this.hotkeyPaste.keyTextBox.Text = m.Hotkey.HotKeyPaste.Text;
        this.hotkeyRecord.keyTextBox.Text = m.Hotkey.HotKeyRecoder.Text;
        this.hotkeyMulti.keyTextBox.Text = m.Hotkey.HotKeyMuliti.Text;
        this.hotkeyShow.keyTextBox.Text = m.Hotkey.HotKeyShow.Text;
        this.hotkeyOcrText.keyTextBox.Text = m.Hotkey.HotKeyOCRTxt.Text;

        this.hotkeyOcrTable.keyTextBox.SetLastKeyText(m.Hotkey.HotKeyOCRTable.Hotkeys);
        this.hotkeyOcrTable.keyTextBox.Text = m.Hotkey.HotKeyOCRTable.Text;
        this.hotkeyOcrMath.keyTextBox.SetLastKeyText(m.Hotkey.HotKeyOCRMath.Hotkeys);
        this.hotkeyOcrMath.keyTextBox.Text = m.Hotkey.HotKeyOCRMath.Text;
        this.hotkeyOcrColumn.keyTextBox.SetLastKeyText(m.Hotkey.HotKeyOCRColumn.Hotkeys);
        this.hotkeyOcrColumn.keyTextBox.Text = m.Hotkey.HotKeyOCRColumn.Text;
        this.hotkeyFloatPanel.keyTextBox.SetLastKeyText(m.Hotkey.HotkeyFloatPanel.Hotkeys);
        this.hotkeyFloatPanel.keyTextBox.Text = m.Hotkey.HotkeyFloatPanel.Text;
        this.hotkeyVoice.keyTextBox.SetLastKeyText(m.Hotkey.HotkeyVoice.Hotkeys);
        this.hotkeyVoice.keyTextBox.Text = m.Hotkey.HotkeyVoice.Text;
        this.hotkeySelectTrans.keyTextBox.SetLastKeyText(m.Hotkey.HotKeySelecttrans.Hotkeys);
        this.hotkeySelectTrans.keyTextBox.Text = m.Hotkey.HotKeySelecttrans.Text;

        // The four layout selectors are filled from the OCR layout section.
        this.ClickActionSelector.SetText(m.Form.OCR.OCRFontSize);
        this.OutputFormatSelector.SetText(m.Form.OCR.OCRFontStyle);
        this.LanguageSelector.SetText(m.Form.OCR.OCRSpace);
        this.HotkeyModeSelector.SetText(m.Form.OCR.OCRCenter);
        this.txtProxyUrl.Text = m.Set.ProxyUrl; 
        this.txtProxyPort.Text = m.Set.ProxyPort;
        this.txtProxyName.Text = m.Set.ProxyName;
        this.txtProxyPassword.Text = m.Set.ProxyPassWord;
        // The three proxy radios are set one after another from three separate stored flags.
        this.radioProxyNone.Checked = m.Set.ProxyNo;
        this.radioProxySystem.Checked = m.Set.ProxySystem;
        this.radioProxyCustom.Checked = m.Set.ProxyCustom;
        this.boxPicCompress.SetText(m.Set.ColumnSpace);
        this.boxSpace.SetText(m.Set.PicCompress.ToString());
        // The proxy hint becomes visible only in custom-proxy mode, undoing the reset at the top
        // of the method.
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
        // The track values are copied into the labels by hand right after they are set.
        this.QualityTrackBar.Value = m.Set.VoiceTone;
        this.ScaleTrackBar.Value = m.Set.VoiceSpeed;
        this.txtCatchRect.Text = m.Set.CatchRect;
        this.chkIsImgPath.Checked = m.Set.IsImgPath;
        this.QualityValueLabel.Text = QualityTrackBar.Value.ToString();
        this.ScaleValueLabel.Text = ScaleTrackBar.Value.ToString();
        this.chkCheckUpdate.Checked = m.Set.IsCheckupdate;
        // The stored CheckTime is wrapped between two table strings to form the visible text,
        // which is then matched against the hour items set on boxCheckTime.
        this.boxCheckTime.SetText(StringTable.Get(1503851412) + m.Set.CheckTime + StringTable.Get(1503851503));
        System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
        // GetCustomAttribute returns null when the assembly has no AssemblyDescriptionAttribute,
        // and the next line would then throw. The executing assembly must carry that attribute.
        System.Reflection.AssemblyDescriptionAttribute dbt = (System.Reflection.AssemblyDescriptionAttribute)System.Attribute.GetCustomAttribute(asm, typeof(System.Reflection.AssemblyDescriptionAttribute));
        this.lblDescription.Text = StringTable.Get(1503851514) + dbt.Description;
        // The version is placed into the table format string as argument {0}.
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
        // Only an exactly empty name is replaced; a null value skips the test and is passed as is.
        // The replacement changes the in-memory config only, and this method does not write it
        // back.
        if (m.Set.CatchExName == string.Empty)
        {
            m.Set.CatchExName = StringTable.Get(1503817809);
        }
        this.boxCatchExName.SetText(m.Set.CatchExName);
        // Shows the current track value through a format string whose placeholder receives the
        // frame rate.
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

    /// <summary>
    /// Creates the view: the tabs on the left, each holding its options; a change in one of
    /// them saves through the handlers OnFormLoad registers.
    /// </summary>
    private void InitializeComponent()
    {
        this.MainTabs = new DSkinTabControl();
        this.tabPageSet = new DSkinTabPage();
        this.ocrTab = new DSkinTabPage();
        this.tabPageOcr = new DSkinTabPage();
        this.TabPageCatch = new DSkinTabPage();
        this.tabPageCapture = new DSkinTabPage();
        this.tabPageHint = new DSkinTabPage();
        this.tabPageQuick = new DSkinTabPage();
        this.tabPageNote = new DSkinTabPage();
        this.tabPageProxy = new DSkinTabPage();
        this.tabPageLicense = new DSkinTabPage();
        this.tabPageAbout = new DSkinTabPage();
        this.tabControlLayout = new DSkinTabControl();
        this.tabPageLayout = new DSkinTabPage();
        this.panelA = new DSkinPanel();
        this.contentPanel = new DSkinPanel();
        this.panelTop = new System.Windows.Forms.Panel();
        this.chkBeforeStart = new DSkinCheckBox();
        this.chkBeforeShow = new DSkinCheckBox();
        this.chkAfterShow = new DSkinCheckBox();
        this.chkCopyAfter = new DSkinCheckBox();
        this.chkStartAdmin = new DSkinCheckBox();
        this.chkStartFloat = new DSkinCheckBox();
        this.chkCheckUpdate = new DSkinCheckBox();
        this.boxCheckTime = new DropDownButton();
        this.boxIsClosing = new DropDownButton();
        this.boxDoubleTray = new DropDownButton();
        this.boxThemeColor = new DropDownButton();
        this.boxColor = new DropDownButton();
        this.boxLoading = new DropDownButton();
        this.ProxyTypeSelector = new DropDownButton();
        this.chkSoundOn = new DSkinCheckBox();
        this.txtSoundPath = new BorderedTextBox();
        this.lblSound = new DSkinLabel();
        this.lblCursorHint = new System.Windows.Forms.Label();
        this.lblHelpA = new System.Windows.Forms.Label();
        this.lblClickHint = new DSkinLabel();
        this.lblHint = new System.Windows.Forms.Label();
        this.panelFourth = new System.Windows.Forms.Panel();
        this.EngineBox = new DropDownButton();
        this.btnBase1 = new DSkinButton();
        this.lblHintCursorD = new DSkinLabel();
        this.ServiceBox = new DropDownButton();
        this.btnBase2 = new DSkinButton();
        this.lblHintCursorC = new DSkinLabel();
        this.MathBox = new DropDownButton();
        this.btnBase3 = new DSkinButton();
        this.lblHintCursorB = new DSkinLabel();
        this.AppIdBox = new DropDownButton();
        this.btnBase4 = new DSkinButton();
        this.lblHintCursorA = new DSkinLabel();
        this.ColumnBox = new DropDownButton();
        this.btnBase5 = new DSkinButton();
        this.lblCursorE = new DSkinLabel();
        this.boxColumnGuid = new DropDownButton();
        this.lblColCap = new DSkinLabel();
        this.lblHintCursorE = new DSkinLabel();
        this.lblHelpB = new System.Windows.Forms.Label();
        this.lblExtHint = new DSkinLabel();
        this.lblExtHint2 = new DSkinLabel();
        this.panelSixth = new System.Windows.Forms.Panel();
        this.chkOcrCross = new DSkinCheckBox();
        this.chkOcrZoom = new DSkinCheckBox();
        this.chkOcrMath = new DSkinCheckBox();
        this.chkCopyWithFile = new DSkinCheckBox();
        this.OCRFormat = new DropDownButton();
        this.boxSpace = new DropDownButton();
        this.boxPicCompress = new DropDownButton();
        this.boxSearchApi = new DropDownButton();
        this.boxCountModel = new DropDownButton();
        this.boxHidden = new DropDownButton();
        this.chkIsImgPath = new DSkinCheckBox();
        this.ImagePathTextBox = new BorderedTextBox();
        this.lblImagePath = new DSkinLabel();
        this.ClickActionSelector = new DropDownButton();
        this.OutputFormatSelector = new DropDownButton();
        this.LanguageSelector = new DropDownButton();
        this.HotkeyModeSelector = new DropDownButton();
        this.panelNinth = new System.Windows.Forms.Panel();
        this.panelPictures = new System.Windows.Forms.Panel();
        this.chkCatchCross = new DSkinCheckBox();
        this.chkCatchZoom = new DSkinCheckBox();
        this.chkCatchShowOcr = new DSkinCheckBox();
        this.chkCover = new DSkinCheckBox();
        this.txtCatchName = new BorderedTextBox();
        this.boxCatchExName = new DropDownButton();
        this.boxGifCopy = new DropDownButton();
        this.boxTransparent = new DropDownButton();
        this.boxMarkLocation = new DropDownButton();
        this.boxUploadImage = new DropDownButton();
        this.CloudTargetSelector = new DropDownButton();
        this.txtCatchRect = new BorderedTextBox();
        this.lblCursorF = new System.Windows.Forms.Label();
        this.RectangleToolButton = new System.Windows.Forms.PictureBox();
        this.EllipseToolButton = new System.Windows.Forms.PictureBox();
        this.PolygonToolButton = new System.Windows.Forms.PictureBox();
        this.LineToolButton = new System.Windows.Forms.PictureBox();
        this.ArrowToolButton = new System.Windows.Forms.PictureBox();
        this.TextToolButton = new System.Windows.Forms.PictureBox();
        this.GaussToolButton = new System.Windows.Forms.PictureBox();
        this.StepToolButton = new System.Windows.Forms.PictureBox();
        this.UploadToolButton = new System.Windows.Forms.PictureBox();
        this.RecorderToolButton = new System.Windows.Forms.PictureBox();
        this.panelFourteenth = new System.Windows.Forms.Panel();
        this.boxRecorderMode = new DropDownButton();
        this.txtAnimationPath = new BorderedTextBox();
        this.lblCursorG = new System.Windows.Forms.Label();
        this.trackAnimFps = new DSkinTrackBar();
        this.lblFpsValue = new DSkinLabel();
        this.lblCursorHint2 = new System.Windows.Forms.Label();
        this.hotkeyOcrText = new HotKeyControl();
        this.hotkeyOcrRect = new HotKeyControl();
        this.hotkeyOcrTable = new HotKeyControl();
        this.hotkeyOcrMath = new HotKeyControl();
        this.hotkeyOcrColumn = new HotKeyControl();
        this.hotkeyCatch = new HotKeyControl();
        this.hotkeyPaste = new HotKeyControl();
        this.hotkeyRecord = new HotKeyControl();
        this.hotkeyMulti = new HotKeyControl();
        this.hotkeyShow = new HotKeyControl();
        this.hotkeyQuickTrans = new HotKeyControl();
        this.hotkeyQuickSearch = new HotKeyControl();
        this.hotkeyQuickPanel = new HotKeyControl();
        this.hotkeyFloatPanel = new HotKeyControl();
        this.hotkeyVoice = new HotKeyControl();
        this.hotkeySelectTrans = new HotKeyControl();
        this.radioBaiduGirl = new DSkinRadioButton();
        this.radioBaiduBoy = new DSkinRadioButton();
        this.radioGirl = new DSkinRadioButton();
        this.radioBoy = new DSkinRadioButton();
        this.QualityTrackBar = new DSkinTrackBar();
        this.QualityValueLabel = new DSkinLabel();
        this.ScaleTrackBar = new DSkinTrackBar();
        this.ScaleValueLabel = new DSkinLabel();
        this.lblVoiceCap = new DSkinLabel();
        this.radioProxyNone = new DSkinRadioButton();
        this.radioProxySystem = new DSkinRadioButton();
        this.radioProxyCustom = new DSkinRadioButton();
        this.txtProxyUrl = new BorderedTextBox();
        this.txtProxyPort = new BorderedTextBox();
        this.txtProxyName = new BorderedTextBox();
        this.txtProxyPassword = new BorderedTextBox();
        this.lblLoadingHint = new System.Windows.Forms.Label();
        this.lblNoteHidden = new DSkinLabel();
        this.htmlHint = new DSkinHtmlLabel();
        this.lblTooltipB = new System.Windows.Forms.Label();
        this.picLogo = new System.Windows.Forms.PictureBox();
        this.lblVersion = new System.Windows.Forms.Label();
        this.lblDescription = new System.Windows.Forms.Label();
        this.lblNote0 = new System.Windows.Forms.Label();
        this.lblHelpC = new DSkinLabel();
        this.lblCjh = new DSkinLabel();
        this.lblNoteCap = new DSkinLabel();
        this.htmlLink = new DSkinHtmlLabel();
        this.htmlNote = new DSkinHtmlLabel();
        this.lblThirteenth = new System.Windows.Forms.Label();
        this.MainTabs.SuspendLayout();
        this.tabControlLayout.SuspendLayout();
        this.tabPageSet.SuspendLayout();
        this.ocrTab.SuspendLayout();
        this.tabPageOcr.SuspendLayout();
        this.TabPageCatch.SuspendLayout();
        this.tabPageCapture.SuspendLayout();
        this.tabPageHint.SuspendLayout();
        this.tabPageQuick.SuspendLayout();
        this.tabPageNote.SuspendLayout();
        this.tabPageProxy.SuspendLayout();
        this.tabPageLicense.SuspendLayout();
        this.tabPageAbout.SuspendLayout();
        this.tabPageLayout.SuspendLayout();
        this.panelTop.SuspendLayout();
        this.panelFourth.SuspendLayout();
        this.panelSixth.SuspendLayout();
        this.panelNinth.SuspendLayout();
        this.panelPictures.SuspendLayout();
        this.panelFourteenth.SuspendLayout();
        this.ContentPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // MainTabs
        // 
        this.MainTabs.Alignment = System.Windows.Forms.TabAlignment.Left;
        this.MainTabs.Controls.Add(this.tabPageSet);
        this.MainTabs.Controls.Add(this.ocrTab);
        this.MainTabs.Controls.Add(this.tabPageOcr);
        this.MainTabs.Controls.Add(this.TabPageCatch);
        this.MainTabs.Controls.Add(this.tabPageCapture);
        this.MainTabs.Controls.Add(this.tabPageHint);
        this.MainTabs.Controls.Add(this.tabPageQuick);
        this.MainTabs.Controls.Add(this.tabPageNote);
        this.MainTabs.Controls.Add(this.tabPageProxy);
        this.MainTabs.Controls.Add(this.tabPageLicense);
        this.MainTabs.Controls.Add(this.tabPageAbout);
        this.MainTabs.Dock = System.Windows.Forms.DockStyle.Fill;
        this.MainTabs.Multiline = true;
        this.MainTabs.Name = "MainTabs";
        this.MainTabs.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
        // 
        // tabPageSet
        // 
        this.tabPageSet.BackColor = System.Drawing.Color.White;
        this.tabPageSet.Controls.Add(this.panelTop);
        this.tabPageSet.Name = "常规";
        this.tabPageSet.Text = "常规";
        // 
        // ocrTab
        // 
        this.ocrTab.BackColor = System.Drawing.Color.White;
        this.ocrTab.Controls.Add(this.panelFourth);
        this.ocrTab.Name = "ocrTab";
        this.ocrTab.Text = "接口";
        // 
        // tabPageOcr
        // 
        this.tabPageOcr.BackColor = System.Drawing.Color.White;
        this.tabPageOcr.Controls.Add(this.panelSixth);
        this.tabPageOcr.Controls.Add(this.tabControlLayout);
        this.tabPageOcr.Name = "tabPageOcr";
        this.tabPageOcr.Text = "识别";
        // 
        // TabPageCatch
        // 
        this.TabPageCatch.BackColor = System.Drawing.Color.White;
        this.TabPageCatch.Controls.Add(this.panelNinth);
        this.TabPageCatch.Controls.Add(this.panelPictures);
        this.TabPageCatch.Name = "TabPageCatch";
        this.TabPageCatch.Text = "截图";
        // 
        // tabPageCapture
        // 
        this.tabPageCapture.BackColor = System.Drawing.Color.White;
        this.tabPageCapture.Controls.Add(this.panelFourteenth);
        this.tabPageCapture.Name = "tabPageCapture";
        this.tabPageCapture.Text = "录制";
        // 
        // tabPageHint
        // 
        this.tabPageHint.BackColor = System.Drawing.Color.White;
        this.tabPageHint.Controls.Add(this.hotkeyOcrText);
        this.tabPageHint.Controls.Add(this.hotkeyOcrRect);
        this.tabPageHint.Controls.Add(this.hotkeyOcrTable);
        this.tabPageHint.Controls.Add(this.hotkeyOcrMath);
        this.tabPageHint.Controls.Add(this.hotkeyOcrColumn);
        this.tabPageHint.Controls.Add(this.hotkeyCatch);
        this.tabPageHint.Controls.Add(this.hotkeyPaste);
        this.tabPageHint.Controls.Add(this.hotkeyRecord);
        this.tabPageHint.Controls.Add(this.hotkeyMulti);
        this.tabPageHint.Controls.Add(this.hotkeyShow);
        this.tabPageHint.Name = "tabPageHint";
        this.tabPageHint.Text = "快捷键";
        // 
        // tabPageQuick
        // 
        this.tabPageQuick.BackColor = System.Drawing.Color.White;
        this.tabPageQuick.Controls.Add(this.hotkeyQuickTrans);
        this.tabPageQuick.Controls.Add(this.hotkeyQuickSearch);
        this.tabPageQuick.Controls.Add(this.hotkeyQuickPanel);
        this.tabPageQuick.Controls.Add(this.hotkeyFloatPanel);
        this.tabPageQuick.Controls.Add(this.hotkeyVoice);
        this.tabPageQuick.Controls.Add(this.hotkeySelectTrans);
        this.tabPageQuick.Name = "tabPageQuick";
        this.tabPageQuick.Text = "快捷操作";
        // 
        // tabPageNote
        // 
        this.tabPageNote.BackColor = System.Drawing.Color.White;
        this.tabPageNote.Controls.Add(this.radioBaiduGirl);
        this.tabPageNote.Controls.Add(this.radioBaiduBoy);
        this.tabPageNote.Controls.Add(this.radioGirl);
        this.tabPageNote.Controls.Add(this.radioBoy);
        this.tabPageNote.Controls.Add(this.QualityTrackBar);
        this.tabPageNote.Controls.Add(this.QualityValueLabel);
        this.tabPageNote.Controls.Add(this.ScaleTrackBar);
        this.tabPageNote.Controls.Add(this.ScaleValueLabel);
        this.tabPageNote.Controls.Add(this.lblVoiceCap);
        this.tabPageNote.Name = "tabPageNote";
        this.tabPageNote.Text = "朗读";
        // 
        // tabPageProxy
        // 
        this.tabPageProxy.BackColor = System.Drawing.Color.White;
        this.tabPageProxy.Controls.Add(this.radioProxyNone);
        this.tabPageProxy.Controls.Add(this.radioProxySystem);
        this.tabPageProxy.Controls.Add(this.radioProxyCustom);
        this.tabPageProxy.Controls.Add(this.txtProxyUrl);
        this.tabPageProxy.Controls.Add(this.txtProxyPort);
        this.tabPageProxy.Controls.Add(this.txtProxyName);
        this.tabPageProxy.Controls.Add(this.txtProxyPassword);
        this.tabPageProxy.Controls.Add(this.lblLoadingHint);
        this.tabPageProxy.Name = "tabPageProxy";
        this.tabPageProxy.Text = "代理";
        // 
        // tabPageLicense
        // 
        this.tabPageLicense.BackColor = System.Drawing.Color.White;
        this.tabPageLicense.Controls.Add(this.lblNoteHidden);
        this.tabPageLicense.Controls.Add(this.htmlHint);
        this.tabPageLicense.Controls.Add(this.lblTooltipB);
        this.tabPageLicense.Name = "tabPageLicense";
        this.tabPageLicense.Text = "高级";
        // 
        // tabPageAbout
        // 
        this.tabPageAbout.BackColor = System.Drawing.Color.White;
        this.tabPageAbout.Controls.Add(this.picLogo);
        this.tabPageAbout.Controls.Add(this.lblVersion);
        this.tabPageAbout.Controls.Add(this.lblDescription);
        this.tabPageAbout.Controls.Add(this.lblNote0);
        this.tabPageAbout.Controls.Add(this.lblHelpC);
        this.tabPageAbout.Controls.Add(this.lblCjh);
        this.tabPageAbout.Controls.Add(this.lblNoteCap);
        this.tabPageAbout.Controls.Add(this.htmlLink);
        this.tabPageAbout.Controls.Add(this.htmlNote);
        this.tabPageAbout.Controls.Add(this.lblThirteenth);
        this.tabPageAbout.Name = "tabPageAbout";
        this.tabPageAbout.Text = "关于";
        // 
        // tabControlLayout
        // 
        this.tabControlLayout.Controls.Add(this.tabPageLayout);
        // 
        // tabPageLayout
        // 
        this.tabPageLayout.BackColor = System.Drawing.Color.White;
        this.tabPageLayout.Controls.Add(this.ClickActionSelector);
        this.tabPageLayout.Controls.Add(this.OutputFormatSelector);
        this.tabPageLayout.Controls.Add(this.LanguageSelector);
        this.tabPageLayout.Controls.Add(this.HotkeyModeSelector);
        this.tabPageLayout.Name = "tabPageLayout";
        this.tabPageLayout.Text = "排版";
        // 
        // panelTop
        // 
        this.panelTop.Controls.Add(this.chkBeforeStart);
        this.panelTop.Controls.Add(this.chkBeforeShow);
        this.panelTop.Controls.Add(this.chkAfterShow);
        this.panelTop.Controls.Add(this.chkCopyAfter);
        this.panelTop.Controls.Add(this.chkStartAdmin);
        this.panelTop.Controls.Add(this.chkStartFloat);
        this.panelTop.Controls.Add(this.chkCheckUpdate);
        this.panelTop.Controls.Add(this.boxCheckTime);
        this.panelTop.Controls.Add(this.boxIsClosing);
        this.panelTop.Controls.Add(this.boxDoubleTray);
        this.panelTop.Controls.Add(this.boxThemeColor);
        this.panelTop.Controls.Add(this.boxColor);
        this.panelTop.Controls.Add(this.boxLoading);
        this.panelTop.Controls.Add(this.ProxyTypeSelector);
        this.panelTop.Controls.Add(this.chkSoundOn);
        this.panelTop.Controls.Add(this.txtSoundPath);
        this.panelTop.Controls.Add(this.lblSound);
        this.panelTop.Controls.Add(this.lblCursorHint);
        this.panelTop.Controls.Add(this.lblHelpA);
        this.panelTop.Controls.Add(this.lblClickHint);
        this.panelTop.Controls.Add(this.lblHint);
        this.panelTop.Location = new System.Drawing.Point(10, 10);
        this.panelTop.Name = "panelTop";
        this.panelTop.Size = new System.Drawing.Size(560, 430);
        // 
        // chkBeforeStart
        // 
        this.chkBeforeStart.Location = new System.Drawing.Point(10, 10);
        this.chkBeforeStart.Name = "chkBeforeStart";
        this.chkBeforeStart.Size = new System.Drawing.Size(200, 24);
        this.chkBeforeStart.Text = "开机启动";
        // 
        // chkBeforeShow
        // 
        this.chkBeforeShow.Location = new System.Drawing.Point(270, 10);
        this.chkBeforeShow.Name = "chkBeforeShow";
        this.chkBeforeShow.Size = new System.Drawing.Size(200, 24);
        this.chkBeforeShow.Text = "启动时显示主窗口";
        // 
        // chkAfterShow
        // 
        this.chkAfterShow.Location = new System.Drawing.Point(10, 42);
        this.chkAfterShow.Name = "chkAfterShow";
        this.chkAfterShow.Size = new System.Drawing.Size(200, 24);
        this.chkAfterShow.Text = "识别后显示主窗口";
        // 
        // chkCopyAfter
        // 
        this.chkCopyAfter.Location = new System.Drawing.Point(270, 42);
        this.chkCopyAfter.Name = "chkCopyAfter";
        this.chkCopyAfter.Size = new System.Drawing.Size(200, 24);
        this.chkCopyAfter.Text = "识别后复制结果";
        // 
        // chkStartAdmin
        // 
        this.chkStartAdmin.Location = new System.Drawing.Point(10, 74);
        this.chkStartAdmin.Name = "chkStartAdmin";
        this.chkStartAdmin.Size = new System.Drawing.Size(200, 24);
        this.chkStartAdmin.Text = "以管理员身份启动";
        // 
        // chkStartFloat
        // 
        this.chkStartFloat.Location = new System.Drawing.Point(270, 74);
        this.chkStartFloat.Name = "chkStartFloat";
        this.chkStartFloat.Size = new System.Drawing.Size(200, 24);
        this.chkStartFloat.Text = "启动时显示悬浮工具栏";
        // 
        // chkCheckUpdate
        // 
        this.chkCheckUpdate.Location = new System.Drawing.Point(10, 110);
        this.chkCheckUpdate.Name = "chkCheckUpdate";
        this.chkCheckUpdate.Size = new System.Drawing.Size(200, 24);
        this.chkCheckUpdate.Text = "自动检查更新";
        // 
        // boxCheckTime
        // 
        this.boxCheckTime.Location = new System.Drawing.Point(270, 110);
        this.boxCheckTime.Name = "boxCheckTime";
        this.boxCheckTime.Size = new System.Drawing.Size(136, 25);
        // The save strips the unit and the timer counts hours; no file gives the choices.
        this.boxCheckTime.SetItems(new string[] { "1小时", "6小时", "12小时", "24小时" });
        // 
        // boxIsClosing
        // 
        this.boxIsClosing.Location = new System.Drawing.Point(10, 146);
        this.boxIsClosing.Name = "boxIsClosing";
        this.boxIsClosing.Size = new System.Drawing.Size(136, 25);
        // 
        // boxDoubleTray
        // 
        this.boxDoubleTray.Location = new System.Drawing.Point(270, 146);
        this.boxDoubleTray.Name = "boxDoubleTray";
        this.boxDoubleTray.Size = new System.Drawing.Size(136, 25);
        // The tray icon's click compares these labels; no file gives the choices.
        this.boxDoubleTray.SetItems(new string[] { "打开主窗口", "OCR截屏", "搜图", "截屏翻译", "截屏保存", "翻译窗口" });
        // 
        // boxThemeColor
        // 
        this.boxThemeColor.Location = new System.Drawing.Point(10, 182);
        this.boxThemeColor.Name = "boxThemeColor";
        this.boxThemeColor.Size = new System.Drawing.Size(136, 25);
        // 
        // boxColor
        // 
        this.boxColor.Location = new System.Drawing.Point(270, 182);
        this.boxColor.Name = "boxColor";
        this.boxColor.Size = new System.Drawing.Size(136, 25);
        // 
        // boxLoading
        // 
        this.boxLoading.Location = new System.Drawing.Point(10, 218);
        this.boxLoading.Name = "boxLoading";
        this.boxLoading.Size = new System.Drawing.Size(136, 25);
        // 
        // ProxyTypeSelector
        // 
        this.ProxyTypeSelector.Location = new System.Drawing.Point(270, 218);
        this.ProxyTypeSelector.Name = "ProxyTypeSelector";
        this.ProxyTypeSelector.Size = new System.Drawing.Size(136, 25);
        // 
        // chkSoundOn
        // 
        this.chkSoundOn.Location = new System.Drawing.Point(10, 254);
        this.chkSoundOn.Name = "chkSoundOn";
        this.chkSoundOn.Size = new System.Drawing.Size(200, 24);
        this.chkSoundOn.Text = "识别完成提示音";
        // 
        // txtSoundPath
        // 
        this.txtSoundPath.Location = new System.Drawing.Point(10, 286);
        this.txtSoundPath.Name = "txtSoundPath";
        this.txtSoundPath.Size = new System.Drawing.Size(300, 26);
        // 
        // lblSound
        // 
        this.lblSound.Location = new System.Drawing.Point(320, 289);
        this.lblSound.Name = "lblSound";
        this.lblSound.Size = new System.Drawing.Size(50, 22);
        this.lblSound.Text = "选择";
        this.lblSound.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
        // 
        // lblCursorHint
        // 
        this.lblCursorHint.Location = new System.Drawing.Point(380, 289);
        this.lblCursorHint.Name = "lblCursorHint";
        this.lblCursorHint.Size = new System.Drawing.Size(50, 22);
        this.lblCursorHint.Text = "试听";
        this.lblCursorHint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
        // 
        // lblHelpA
        // 
        this.lblHelpA.Location = new System.Drawing.Point(440, 289);
        this.lblHelpA.Name = "lblHelpA";
        this.lblHelpA.Size = new System.Drawing.Size(20, 22);
        this.lblHelpA.Text = "?";
        this.lblHelpA.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
        // 
        // lblClickHint
        // 
        this.lblClickHint.Location = new System.Drawing.Point(10, 326);
        this.lblClickHint.Name = "lblClickHint";
        this.lblClickHint.Size = new System.Drawing.Size(100, 22);
        this.lblClickHint.Text = "导出配置";
        this.lblClickHint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
        // 
        // lblHint
        // 
        this.lblHint.Location = new System.Drawing.Point(130, 326);
        this.lblHint.Name = "lblHint";
        this.lblHint.Size = new System.Drawing.Size(120, 22);
        this.lblHint.Text = "恢复默认设置";
        this.lblHint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
        // 
        // panelFourth
        // 
        this.panelFourth.Controls.Add(this.EngineBox);
        this.panelFourth.Controls.Add(this.btnBase1);
        this.panelFourth.Controls.Add(this.lblHintCursorD);
        this.panelFourth.Controls.Add(this.ServiceBox);
        this.panelFourth.Controls.Add(this.btnBase2);
        this.panelFourth.Controls.Add(this.lblHintCursorC);
        this.panelFourth.Controls.Add(this.MathBox);
        this.panelFourth.Controls.Add(this.btnBase3);
        this.panelFourth.Controls.Add(this.lblHintCursorB);
        this.panelFourth.Controls.Add(this.AppIdBox);
        this.panelFourth.Controls.Add(this.btnBase4);
        this.panelFourth.Controls.Add(this.lblHintCursorA);
        this.panelFourth.Controls.Add(this.ColumnBox);
        this.panelFourth.Controls.Add(this.btnBase5);
        this.panelFourth.Controls.Add(this.lblCursorE);
        this.panelFourth.Controls.Add(this.boxColumnGuid);
        this.panelFourth.Controls.Add(this.lblColCap);
        this.panelFourth.Controls.Add(this.lblHintCursorE);
        this.panelFourth.Controls.Add(this.lblHelpB);
        this.panelFourth.Controls.Add(this.lblExtHint);
        this.panelFourth.Controls.Add(this.lblExtHint2);
        this.panelFourth.Location = new System.Drawing.Point(10, 40);
        this.panelFourth.Name = "panelFourth";
        this.panelFourth.Size = new System.Drawing.Size(560, 400);
        // 
        // EngineBox
        // 
        this.EngineBox.Location = new System.Drawing.Point(10, 10);
        this.EngineBox.Name = "EngineBox";
        this.EngineBox.Size = new System.Drawing.Size(136, 25);
        // 
        // btnBase1
        // 
        this.btnBase1.Location = new System.Drawing.Point(156, 10);
        this.btnBase1.Name = "btnBase1";
        this.btnBase1.Size = new System.Drawing.Size(30, 26);
        this.btnBase1.Text = "…";
        // 
        // lblHintCursorD
        // 
        this.lblHintCursorD.Location = new System.Drawing.Point(196, 13);
        this.lblHintCursorD.Name = "lblHintCursorD";
        this.lblHintCursorD.Size = new System.Drawing.Size(300, 22);
        this.lblHintCursorD.Text = "";
        // 
        // ServiceBox
        // 
        this.ServiceBox.Location = new System.Drawing.Point(10, 50);
        this.ServiceBox.Name = "ServiceBox";
        this.ServiceBox.Size = new System.Drawing.Size(136, 25);
        // 
        // btnBase2
        // 
        this.btnBase2.Location = new System.Drawing.Point(156, 50);
        this.btnBase2.Name = "btnBase2";
        this.btnBase2.Size = new System.Drawing.Size(30, 26);
        this.btnBase2.Text = "…";
        // 
        // lblHintCursorC
        // 
        this.lblHintCursorC.Location = new System.Drawing.Point(196, 53);
        this.lblHintCursorC.Name = "lblHintCursorC";
        this.lblHintCursorC.Size = new System.Drawing.Size(300, 22);
        this.lblHintCursorC.Text = "";
        // 
        // MathBox
        // 
        this.MathBox.Location = new System.Drawing.Point(10, 90);
        this.MathBox.Name = "MathBox";
        this.MathBox.Size = new System.Drawing.Size(136, 25);
        // 
        // btnBase3
        // 
        this.btnBase3.Location = new System.Drawing.Point(156, 90);
        this.btnBase3.Name = "btnBase3";
        this.btnBase3.Size = new System.Drawing.Size(30, 26);
        this.btnBase3.Text = "…";
        // 
        // lblHintCursorB
        // 
        this.lblHintCursorB.Location = new System.Drawing.Point(196, 93);
        this.lblHintCursorB.Name = "lblHintCursorB";
        this.lblHintCursorB.Size = new System.Drawing.Size(300, 22);
        this.lblHintCursorB.Text = "";
        // 
        // AppIdBox
        // 
        this.AppIdBox.Location = new System.Drawing.Point(10, 130);
        this.AppIdBox.Name = "AppIdBox";
        this.AppIdBox.Size = new System.Drawing.Size(136, 25);
        // 
        // btnBase4
        // 
        this.btnBase4.Location = new System.Drawing.Point(156, 130);
        this.btnBase4.Name = "btnBase4";
        this.btnBase4.Size = new System.Drawing.Size(30, 26);
        this.btnBase4.Text = "…";
        // 
        // lblHintCursorA
        // 
        this.lblHintCursorA.Location = new System.Drawing.Point(196, 133);
        this.lblHintCursorA.Name = "lblHintCursorA";
        this.lblHintCursorA.Size = new System.Drawing.Size(300, 22);
        this.lblHintCursorA.Text = "";
        // 
        // ColumnBox
        // 
        this.ColumnBox.Location = new System.Drawing.Point(10, 170);
        this.ColumnBox.Name = "ColumnBox";
        this.ColumnBox.Size = new System.Drawing.Size(136, 25);
        // 
        // btnBase5
        // 
        this.btnBase5.Location = new System.Drawing.Point(156, 170);
        this.btnBase5.Name = "btnBase5";
        this.btnBase5.Size = new System.Drawing.Size(30, 26);
        this.btnBase5.Text = "…";
        // 
        // lblCursorE
        // 
        this.lblCursorE.Location = new System.Drawing.Point(196, 173);
        this.lblCursorE.Name = "lblCursorE";
        this.lblCursorE.Size = new System.Drawing.Size(300, 22);
        this.lblCursorE.Text = "";
        // 
        // boxColumnGuid
        // 
        this.boxColumnGuid.Location = new System.Drawing.Point(10, 210);
        this.boxColumnGuid.Name = "boxColumnGuid";
        this.boxColumnGuid.Size = new System.Drawing.Size(136, 25);
        // 
        // lblColCap
        // 
        this.lblColCap.Location = new System.Drawing.Point(156, 213);
        this.lblColCap.Name = "lblColCap";
        this.lblColCap.Size = new System.Drawing.Size(200, 22);
        this.lblColCap.Text = "";
        // 
        // lblHintCursorE
        // 
        this.lblHintCursorE.Location = new System.Drawing.Point(10, 250);
        this.lblHintCursorE.Name = "lblHintCursorE";
        this.lblHintCursorE.Size = new System.Drawing.Size(100, 22);
        this.lblHintCursorE.Text = "导出脚本";
        this.lblHintCursorE.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
        // 
        // lblHelpB
        // 
        this.lblHelpB.Location = new System.Drawing.Point(120, 250);
        this.lblHelpB.Name = "lblHelpB";
        this.lblHelpB.Size = new System.Drawing.Size(20, 22);
        this.lblHelpB.Text = "?";
        this.lblHelpB.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
        // 
        // lblExtHint
        // 
        this.lblExtHint.Location = new System.Drawing.Point(10, 282);
        this.lblExtHint.Name = "lblExtHint";
        this.lblExtHint.Size = new System.Drawing.Size(400, 22);
        this.lblExtHint.Text = "";
        // 
        // lblExtHint2
        // 
        this.lblExtHint2.Location = new System.Drawing.Point(10, 308);
        this.lblExtHint2.Name = "lblExtHint2";
        this.lblExtHint2.Size = new System.Drawing.Size(400, 22);
        this.lblExtHint2.Text = "";
        // 
        // panelSixth
        // 
        this.panelSixth.Controls.Add(this.chkOcrCross);
        this.panelSixth.Controls.Add(this.chkOcrZoom);
        this.panelSixth.Controls.Add(this.chkOcrMath);
        this.panelSixth.Controls.Add(this.chkCopyWithFile);
        this.panelSixth.Controls.Add(this.OCRFormat);
        this.panelSixth.Controls.Add(this.boxSpace);
        this.panelSixth.Controls.Add(this.boxPicCompress);
        this.panelSixth.Controls.Add(this.boxSearchApi);
        this.panelSixth.Controls.Add(this.boxCountModel);
        this.panelSixth.Controls.Add(this.boxHidden);
        this.panelSixth.Controls.Add(this.chkIsImgPath);
        this.panelSixth.Controls.Add(this.ImagePathTextBox);
        this.panelSixth.Controls.Add(this.lblImagePath);
        this.panelSixth.Location = new System.Drawing.Point(10, 10);
        this.panelSixth.Name = "panelSixth";
        this.panelSixth.Size = new System.Drawing.Size(560, 260);
        // 
        // tabControlLayout
        // 
        this.tabControlLayout.Location = new System.Drawing.Point(10, 280);
        this.tabControlLayout.Name = "tabControlLayout";
        this.tabControlLayout.Size = new System.Drawing.Size(560, 150);
        // 
        // chkOcrCross
        // 
        this.chkOcrCross.Location = new System.Drawing.Point(10, 10);
        this.chkOcrCross.Name = "chkOcrCross";
        this.chkOcrCross.Size = new System.Drawing.Size(200, 24);
        this.chkOcrCross.Text = "识别时显示十字线";
        // 
        // chkOcrZoom
        // 
        this.chkOcrZoom.Location = new System.Drawing.Point(270, 10);
        this.chkOcrZoom.Name = "chkOcrZoom";
        this.chkOcrZoom.Size = new System.Drawing.Size(200, 24);
        this.chkOcrZoom.Text = "识别时显示放大镜";
        // 
        // chkOcrMath
        // 
        this.chkOcrMath.Location = new System.Drawing.Point(10, 42);
        this.chkOcrMath.Name = "chkOcrMath";
        this.chkOcrMath.Size = new System.Drawing.Size(200, 24);
        this.chkOcrMath.Text = "公式识别后转为Office公式";
        // 
        // chkCopyWithFile
        // 
        this.chkCopyWithFile.Location = new System.Drawing.Point(270, 42);
        this.chkCopyWithFile.Name = "chkCopyWithFile";
        this.chkCopyWithFile.Size = new System.Drawing.Size(200, 24);
        this.chkCopyWithFile.Text = "复制时带上文件";
        // 
        // OCRFormat
        // 
        this.OCRFormat.Location = new System.Drawing.Point(10, 80);
        this.OCRFormat.Name = "OCRFormat";
        this.OCRFormat.Size = new System.Drawing.Size(136, 25);
        // 
        // boxSpace
        // 
        this.boxSpace.Location = new System.Drawing.Point(156, 80);
        this.boxSpace.Name = "boxSpace";
        this.boxSpace.Size = new System.Drawing.Size(136, 25);
        // 
        // boxPicCompress
        // 
        this.boxPicCompress.Location = new System.Drawing.Point(302, 80);
        this.boxPicCompress.Name = "boxPicCompress";
        this.boxPicCompress.Size = new System.Drawing.Size(136, 25);
        // 
        // boxSearchApi
        // 
        this.boxSearchApi.Location = new System.Drawing.Point(10, 116);
        this.boxSearchApi.Name = "boxSearchApi";
        this.boxSearchApi.Size = new System.Drawing.Size(136, 25);
        // 
        // boxCountModel
        // 
        this.boxCountModel.Location = new System.Drawing.Point(156, 116);
        this.boxCountModel.Name = "boxCountModel";
        this.boxCountModel.Size = new System.Drawing.Size(136, 25);
        // 
        // boxHidden
        // 
        this.boxHidden.Location = new System.Drawing.Point(302, 116);
        this.boxHidden.Name = "boxHidden";
        this.boxHidden.Size = new System.Drawing.Size(136, 25);
        // 
        // chkIsImgPath
        // 
        this.chkIsImgPath.Location = new System.Drawing.Point(10, 152);
        this.chkIsImgPath.Name = "chkIsImgPath";
        this.chkIsImgPath.Size = new System.Drawing.Size(200, 24);
        this.chkIsImgPath.Text = "保存识别的图片";
        // 
        // ImagePathTextBox
        // 
        this.ImagePathTextBox.Location = new System.Drawing.Point(10, 184);
        this.ImagePathTextBox.Name = "ImagePathTextBox";
        this.ImagePathTextBox.Size = new System.Drawing.Size(300, 26);
        // 
        // lblImagePath
        // 
        this.lblImagePath.Location = new System.Drawing.Point(320, 187);
        this.lblImagePath.Name = "lblImagePath";
        this.lblImagePath.Size = new System.Drawing.Size(50, 22);
        this.lblImagePath.Text = "选择";
        this.lblImagePath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
        // 
        // ClickActionSelector
        // 
        this.ClickActionSelector.Location = new System.Drawing.Point(10, 10);
        this.ClickActionSelector.Name = "ClickActionSelector";
        this.ClickActionSelector.Size = new System.Drawing.Size(136, 25);
        // 
        // OutputFormatSelector
        // 
        this.OutputFormatSelector.Location = new System.Drawing.Point(156, 10);
        this.OutputFormatSelector.Name = "OutputFormatSelector";
        this.OutputFormatSelector.Size = new System.Drawing.Size(136, 25);
        // 
        // LanguageSelector
        // 
        this.LanguageSelector.Location = new System.Drawing.Point(10, 46);
        this.LanguageSelector.Name = "LanguageSelector";
        this.LanguageSelector.Size = new System.Drawing.Size(136, 25);
        // 
        // HotkeyModeSelector
        // 
        this.HotkeyModeSelector.Location = new System.Drawing.Point(156, 46);
        this.HotkeyModeSelector.Name = "HotkeyModeSelector";
        this.HotkeyModeSelector.Size = new System.Drawing.Size(136, 25);
        // 
        // panelNinth
        // 
        this.panelNinth.Controls.Add(this.chkCatchCross);
        this.panelNinth.Controls.Add(this.chkCatchZoom);
        this.panelNinth.Controls.Add(this.chkCatchShowOcr);
        this.panelNinth.Controls.Add(this.chkCover);
        this.panelNinth.Controls.Add(this.txtCatchName);
        this.panelNinth.Controls.Add(this.boxCatchExName);
        this.panelNinth.Controls.Add(this.boxGifCopy);
        this.panelNinth.Controls.Add(this.boxTransparent);
        this.panelNinth.Controls.Add(this.boxMarkLocation);
        this.panelNinth.Controls.Add(this.boxUploadImage);
        this.panelNinth.Controls.Add(this.CloudTargetSelector);
        this.panelNinth.Controls.Add(this.txtCatchRect);
        this.panelNinth.Controls.Add(this.lblCursorF);
        this.panelNinth.Location = new System.Drawing.Point(10, 10);
        this.panelNinth.Name = "panelNinth";
        this.panelNinth.Size = new System.Drawing.Size(560, 300);
        // 
        // panelPictures
        // 
        this.panelPictures.Controls.Add(this.RectangleToolButton);
        this.panelPictures.Controls.Add(this.EllipseToolButton);
        this.panelPictures.Controls.Add(this.PolygonToolButton);
        this.panelPictures.Controls.Add(this.LineToolButton);
        this.panelPictures.Controls.Add(this.ArrowToolButton);
        this.panelPictures.Controls.Add(this.TextToolButton);
        this.panelPictures.Controls.Add(this.GaussToolButton);
        this.panelPictures.Controls.Add(this.StepToolButton);
        this.panelPictures.Controls.Add(this.UploadToolButton);
        this.panelPictures.Controls.Add(this.RecorderToolButton);
        this.panelPictures.Location = new System.Drawing.Point(10, 320);
        this.panelPictures.Name = "panelPictures";
        this.panelPictures.Size = new System.Drawing.Size(560, 45);
        // 
        // chkCatchCross
        // 
        this.chkCatchCross.Location = new System.Drawing.Point(10, 10);
        this.chkCatchCross.Name = "chkCatchCross";
        this.chkCatchCross.Size = new System.Drawing.Size(200, 24);
        this.chkCatchCross.Text = "截图时显示十字线";
        // 
        // chkCatchZoom
        // 
        this.chkCatchZoom.Location = new System.Drawing.Point(270, 10);
        this.chkCatchZoom.Name = "chkCatchZoom";
        this.chkCatchZoom.Size = new System.Drawing.Size(200, 24);
        this.chkCatchZoom.Text = "截图时显示放大镜";
        // 
        // chkCatchShowOcr
        // 
        this.chkCatchShowOcr.Location = new System.Drawing.Point(10, 42);
        this.chkCatchShowOcr.Name = "chkCatchShowOcr";
        this.chkCatchShowOcr.Size = new System.Drawing.Size(200, 24);
        this.chkCatchShowOcr.Text = "截图工具栏显示识别";
        // 
        // chkCover
        // 
        this.chkCover.Location = new System.Drawing.Point(270, 42);
        this.chkCover.Name = "chkCover";
        this.chkCover.Size = new System.Drawing.Size(200, 24);
        this.chkCover.Text = "截图时遮罩桌面";
        // 
        // txtCatchName
        // 
        this.txtCatchName.Location = new System.Drawing.Point(10, 80);
        this.txtCatchName.Name = "txtCatchName";
        this.txtCatchName.Size = new System.Drawing.Size(136, 26);
        // 
        // boxCatchExName
        // 
        this.boxCatchExName.Location = new System.Drawing.Point(156, 80);
        this.boxCatchExName.Name = "boxCatchExName";
        this.boxCatchExName.Size = new System.Drawing.Size(136, 25);
        // 
        // boxGifCopy
        // 
        this.boxGifCopy.Location = new System.Drawing.Point(302, 80);
        this.boxGifCopy.Name = "boxGifCopy";
        this.boxGifCopy.Size = new System.Drawing.Size(136, 25);
        // 
        // boxTransparent
        // 
        this.boxTransparent.Location = new System.Drawing.Point(10, 116);
        this.boxTransparent.Name = "boxTransparent";
        this.boxTransparent.Size = new System.Drawing.Size(136, 25);
        // 
        // boxMarkLocation
        // 
        this.boxMarkLocation.Location = new System.Drawing.Point(156, 116);
        this.boxMarkLocation.Name = "boxMarkLocation";
        this.boxMarkLocation.Size = new System.Drawing.Size(136, 25);
        // 
        // boxUploadImage
        // 
        this.boxUploadImage.Location = new System.Drawing.Point(302, 116);
        this.boxUploadImage.Name = "boxUploadImage";
        this.boxUploadImage.Size = new System.Drawing.Size(136, 25);
        // 
        // CloudTargetSelector
        // 
        this.CloudTargetSelector.Location = new System.Drawing.Point(10, 152);
        this.CloudTargetSelector.Name = "CloudTargetSelector";
        this.CloudTargetSelector.Size = new System.Drawing.Size(136, 25);
        // 
        // txtCatchRect
        // 
        this.txtCatchRect.Location = new System.Drawing.Point(10, 188);
        this.txtCatchRect.Name = "txtCatchRect";
        this.txtCatchRect.Size = new System.Drawing.Size(200, 26);
        // 
        // lblCursorF
        // 
        this.lblCursorF.Location = new System.Drawing.Point(220, 191);
        this.lblCursorF.Name = "lblCursorF";
        this.lblCursorF.Size = new System.Drawing.Size(80, 22);
        this.lblCursorF.Text = "选择区域";
        this.lblCursorF.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
        // 
        // RectangleToolButton
        // 
        this.RectangleToolButton.Location = new System.Drawing.Point(5, 5);
        this.RectangleToolButton.Name = StringTable.ays(1503819042);
        this.RectangleToolButton.Size = new System.Drawing.Size(30, 35);
        this.RectangleToolButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.RectangleToolButton.Tag = "矩形";
        // 
        // EllipseToolButton
        // 
        this.EllipseToolButton.Location = new System.Drawing.Point(45, 5);
        this.EllipseToolButton.Name = StringTable.ays(1503818960);
        this.EllipseToolButton.Size = new System.Drawing.Size(30, 35);
        this.EllipseToolButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.EllipseToolButton.Tag = "椭圆";
        // 
        // PolygonToolButton
        // 
        this.PolygonToolButton.Location = new System.Drawing.Point(85, 5);
        this.PolygonToolButton.Name = StringTable.ays(1503819006);
        this.PolygonToolButton.Size = new System.Drawing.Size(30, 35);
        this.PolygonToolButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.PolygonToolButton.Tag = "多边形";
        // 
        // LineToolButton
        // 
        this.LineToolButton.Location = new System.Drawing.Point(125, 5);
        this.LineToolButton.Name = StringTable.ays(1503818991);
        this.LineToolButton.Size = new System.Drawing.Size(30, 35);
        this.LineToolButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.LineToolButton.Tag = "直线";
        // 
        // ArrowToolButton
        // 
        this.ArrowToolButton.Location = new System.Drawing.Point(165, 5);
        this.ArrowToolButton.Name = StringTable.ays(1503818944);
        this.ArrowToolButton.Size = new System.Drawing.Size(30, 35);
        this.ArrowToolButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.ArrowToolButton.Tag = "箭头";
        // 
        // TextToolButton
        // 
        this.TextToolButton.Location = new System.Drawing.Point(205, 5);
        this.TextToolButton.Name = StringTable.ays(1503818896);
        this.TextToolButton.Size = new System.Drawing.Size(30, 35);
        this.TextToolButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.TextToolButton.Tag = "文字";
        // 
        // GaussToolButton
        // 
        this.GaussToolButton.Location = new System.Drawing.Point(245, 5);
        this.GaussToolButton.Name = StringTable.ays(1503818878);
        this.GaussToolButton.Size = new System.Drawing.Size(30, 35);
        this.GaussToolButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.GaussToolButton.Tag = "马赛克";
        // 
        // StepToolButton
        // 
        this.StepToolButton.Location = new System.Drawing.Point(285, 5);
        this.StepToolButton.Name = StringTable.ays(1503818631);
        this.StepToolButton.Size = new System.Drawing.Size(30, 35);
        this.StepToolButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.StepToolButton.Tag = "序号";
        // 
        // UploadToolButton
        // 
        this.UploadToolButton.Location = new System.Drawing.Point(325, 5);
        this.UploadToolButton.Name = StringTable.ays(1503818576);
        this.UploadToolButton.Size = new System.Drawing.Size(30, 35);
        this.UploadToolButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.UploadToolButton.Tag = "上传";
        // 
        // RecorderToolButton
        // 
        this.RecorderToolButton.Location = new System.Drawing.Point(365, 5);
        this.RecorderToolButton.Name = StringTable.ays(1503818657);
        this.RecorderToolButton.Size = new System.Drawing.Size(30, 35);
        this.RecorderToolButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.RecorderToolButton.Tag = "录制";
        // 
        // panelFourteenth
        // 
        this.panelFourteenth.Controls.Add(this.boxRecorderMode);
        this.panelFourteenth.Controls.Add(this.txtAnimationPath);
        this.panelFourteenth.Controls.Add(this.lblCursorG);
        this.panelFourteenth.Controls.Add(this.trackAnimFps);
        this.panelFourteenth.Controls.Add(this.lblFpsValue);
        this.panelFourteenth.Controls.Add(this.lblCursorHint2);
        this.panelFourteenth.Location = new System.Drawing.Point(10, 10);
        this.panelFourteenth.Name = "panelFourteenth";
        this.panelFourteenth.Size = new System.Drawing.Size(560, 200);
        // 
        // boxRecorderMode
        // 
        this.boxRecorderMode.Location = new System.Drawing.Point(10, 10);
        this.boxRecorderMode.Name = "boxRecorderMode";
        this.boxRecorderMode.Size = new System.Drawing.Size(136, 25);
        // 
        // txtAnimationPath
        // 
        this.txtAnimationPath.Location = new System.Drawing.Point(10, 46);
        this.txtAnimationPath.Name = "txtAnimationPath";
        this.txtAnimationPath.Size = new System.Drawing.Size(300, 26);
        // 
        // lblCursorG
        // 
        this.lblCursorG.Location = new System.Drawing.Point(320, 49);
        this.lblCursorG.Name = "lblCursorG";
        this.lblCursorG.Size = new System.Drawing.Size(50, 22);
        this.lblCursorG.Text = "选择";
        this.lblCursorG.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
        // 
        // trackAnimFps
        // 
        this.trackAnimFps.Location = new System.Drawing.Point(10, 86);
        this.trackAnimFps.Name = "trackAnimFps";
        this.trackAnimFps.Size = new System.Drawing.Size(200, 30);
        this.trackAnimFps.Maximum = 60;
        // 
        // lblFpsValue
        // 
        this.lblFpsValue.Location = new System.Drawing.Point(220, 90);
        this.lblFpsValue.Name = "lblFpsValue";
        this.lblFpsValue.Size = new System.Drawing.Size(150, 22);
        this.lblFpsValue.Text = "";
        // 
        // lblCursorHint2
        // 
        this.lblCursorHint2.Location = new System.Drawing.Point(10, 130);
        this.lblCursorHint2.Name = "lblCursorHint2";
        this.lblCursorHint2.Size = new System.Drawing.Size(100, 22);
        this.lblCursorHint2.Text = "开始录制";
        this.lblCursorHint2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
        // 
        // hotkeyOcrText
        // 
        this.hotkeyOcrText.Location = new System.Drawing.Point(10, 10);
        this.hotkeyOcrText.Name = "hotkeyOcrText";
        this.hotkeyOcrText.Size = new System.Drawing.Size(280, 45);
        // 
        // hotkeyOcrRect
        // 
        this.hotkeyOcrRect.Location = new System.Drawing.Point(290, 10);
        this.hotkeyOcrRect.Name = "hotkeyOcrRect";
        this.hotkeyOcrRect.Size = new System.Drawing.Size(280, 45);
        // 
        // hotkeyOcrTable
        // 
        this.hotkeyOcrTable.Location = new System.Drawing.Point(10, 60);
        this.hotkeyOcrTable.Name = "hotkeyOcrTable";
        this.hotkeyOcrTable.Size = new System.Drawing.Size(280, 45);
        // 
        // hotkeyOcrMath
        // 
        this.hotkeyOcrMath.Location = new System.Drawing.Point(290, 60);
        this.hotkeyOcrMath.Name = "hotkeyOcrMath";
        this.hotkeyOcrMath.Size = new System.Drawing.Size(280, 45);
        // 
        // hotkeyOcrColumn
        // 
        this.hotkeyOcrColumn.Location = new System.Drawing.Point(10, 110);
        this.hotkeyOcrColumn.Name = "hotkeyOcrColumn";
        this.hotkeyOcrColumn.Size = new System.Drawing.Size(280, 45);
        // 
        // hotkeyCatch
        // 
        this.hotkeyCatch.Location = new System.Drawing.Point(290, 110);
        this.hotkeyCatch.Name = "hotkeyCatch";
        this.hotkeyCatch.Size = new System.Drawing.Size(280, 45);
        // 
        // hotkeyPaste
        // 
        this.hotkeyPaste.Location = new System.Drawing.Point(10, 160);
        this.hotkeyPaste.Name = "hotkeyPaste";
        this.hotkeyPaste.Size = new System.Drawing.Size(280, 45);
        // 
        // hotkeyRecord
        // 
        this.hotkeyRecord.Location = new System.Drawing.Point(290, 160);
        this.hotkeyRecord.Name = "hotkeyRecord";
        this.hotkeyRecord.Size = new System.Drawing.Size(280, 45);
        // 
        // hotkeyMulti
        // 
        this.hotkeyMulti.Location = new System.Drawing.Point(10, 210);
        this.hotkeyMulti.Name = "hotkeyMulti";
        this.hotkeyMulti.Size = new System.Drawing.Size(280, 45);
        // 
        // hotkeyShow
        // 
        this.hotkeyShow.Location = new System.Drawing.Point(290, 210);
        this.hotkeyShow.Name = "hotkeyShow";
        this.hotkeyShow.Size = new System.Drawing.Size(280, 45);
        // 
        // hotkeyQuickTrans
        // 
        this.hotkeyQuickTrans.Location = new System.Drawing.Point(10, 10);
        this.hotkeyQuickTrans.Name = "hotkeyQuickTrans";
        this.hotkeyQuickTrans.Size = new System.Drawing.Size(280, 45);
        // 
        // hotkeyQuickSearch
        // 
        this.hotkeyQuickSearch.Location = new System.Drawing.Point(290, 10);
        this.hotkeyQuickSearch.Name = "hotkeyQuickSearch";
        this.hotkeyQuickSearch.Size = new System.Drawing.Size(280, 45);
        // 
        // hotkeyQuickPanel
        // 
        this.hotkeyQuickPanel.Location = new System.Drawing.Point(10, 60);
        this.hotkeyQuickPanel.Name = "hotkeyQuickPanel";
        this.hotkeyQuickPanel.Size = new System.Drawing.Size(280, 45);
        // 
        // hotkeyFloatPanel
        // 
        this.hotkeyFloatPanel.Location = new System.Drawing.Point(290, 60);
        this.hotkeyFloatPanel.Name = "hotkeyFloatPanel";
        this.hotkeyFloatPanel.Size = new System.Drawing.Size(280, 45);
        // 
        // hotkeyVoice
        // 
        this.hotkeyVoice.Location = new System.Drawing.Point(10, 110);
        this.hotkeyVoice.Name = "hotkeyVoice";
        this.hotkeyVoice.Size = new System.Drawing.Size(280, 45);
        // 
        // hotkeySelectTrans
        // 
        this.hotkeySelectTrans.Location = new System.Drawing.Point(290, 110);
        this.hotkeySelectTrans.Name = "hotkeySelectTrans";
        this.hotkeySelectTrans.Size = new System.Drawing.Size(280, 45);
        // 
        // radioBaiduGirl
        // 
        this.radioBaiduGirl.Location = new System.Drawing.Point(10, 10);
        this.radioBaiduGirl.Name = "radioBaiduGirl";
        this.radioBaiduGirl.Size = new System.Drawing.Size(150, 24);
        this.radioBaiduGirl.Text = "在线女声";
        // 
        // radioBaiduBoy
        // 
        this.radioBaiduBoy.Location = new System.Drawing.Point(170, 10);
        this.radioBaiduBoy.Name = "radioBaiduBoy";
        this.radioBaiduBoy.Size = new System.Drawing.Size(150, 24);
        this.radioBaiduBoy.Text = "在线男声";
        // 
        // radioGirl
        // 
        this.radioGirl.Location = new System.Drawing.Point(10, 42);
        this.radioGirl.Name = "radioGirl";
        this.radioGirl.Size = new System.Drawing.Size(150, 24);
        this.radioGirl.Text = "本地女声";
        // 
        // radioBoy
        // 
        this.radioBoy.Location = new System.Drawing.Point(170, 42);
        this.radioBoy.Name = "radioBoy";
        this.radioBoy.Size = new System.Drawing.Size(150, 24);
        this.radioBoy.Text = "本地男声";
        // 
        // QualityTrackBar
        // 
        this.QualityTrackBar.Location = new System.Drawing.Point(10, 90);
        this.QualityTrackBar.Name = "QualityTrackBar";
        this.QualityTrackBar.Size = new System.Drawing.Size(200, 30);
        this.QualityTrackBar.Maximum = 15;
        // 
        // QualityValueLabel
        // 
        this.QualityValueLabel.Location = new System.Drawing.Point(220, 94);
        this.QualityValueLabel.Name = "QualityValueLabel";
        this.QualityValueLabel.Size = new System.Drawing.Size(60, 22);
        this.QualityValueLabel.Text = "";
        // 
        // ScaleTrackBar
        // 
        this.ScaleTrackBar.Location = new System.Drawing.Point(10, 130);
        this.ScaleTrackBar.Name = "ScaleTrackBar";
        this.ScaleTrackBar.Size = new System.Drawing.Size(200, 30);
        this.ScaleTrackBar.Maximum = 15;
        // 
        // ScaleValueLabel
        // 
        this.ScaleValueLabel.Location = new System.Drawing.Point(220, 134);
        this.ScaleValueLabel.Name = "ScaleValueLabel";
        this.ScaleValueLabel.Size = new System.Drawing.Size(60, 22);
        this.ScaleValueLabel.Text = "";
        // 
        // lblVoiceCap
        // 
        this.lblVoiceCap.Location = new System.Drawing.Point(10, 170);
        this.lblVoiceCap.Name = "lblVoiceCap";
        this.lblVoiceCap.Size = new System.Drawing.Size(60, 22);
        this.lblVoiceCap.Text = "试听";
        this.lblVoiceCap.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
        // 
        // radioProxyNone
        // 
        this.radioProxyNone.Location = new System.Drawing.Point(10, 10);
        this.radioProxyNone.Name = "radioProxyNone";
        this.radioProxyNone.Size = new System.Drawing.Size(150, 24);
        this.radioProxyNone.Text = "不使用代理";
        // 
        // radioProxySystem
        // 
        this.radioProxySystem.Location = new System.Drawing.Point(160, 10);
        this.radioProxySystem.Name = "radioProxySystem";
        this.radioProxySystem.Size = new System.Drawing.Size(150, 24);
        this.radioProxySystem.Text = "使用系统代理";
        // 
        // radioProxyCustom
        // 
        this.radioProxyCustom.Location = new System.Drawing.Point(310, 10);
        this.radioProxyCustom.Name = "radioProxyCustom";
        this.radioProxyCustom.Size = new System.Drawing.Size(150, 24);
        this.radioProxyCustom.Text = "自定义代理";
        // 
        // txtProxyUrl
        // 
        this.txtProxyUrl.Location = new System.Drawing.Point(10, 50);
        this.txtProxyUrl.Name = "txtProxyUrl";
        this.txtProxyUrl.Size = new System.Drawing.Size(300, 26);
        // 
        // txtProxyPort
        // 
        this.txtProxyPort.Location = new System.Drawing.Point(320, 50);
        this.txtProxyPort.Name = "txtProxyPort";
        this.txtProxyPort.Size = new System.Drawing.Size(100, 26);
        // 
        // txtProxyName
        // 
        this.txtProxyName.Location = new System.Drawing.Point(10, 86);
        this.txtProxyName.Name = "txtProxyName";
        this.txtProxyName.Size = new System.Drawing.Size(200, 26);
        // 
        // txtProxyPassword
        // 
        this.txtProxyPassword.Location = new System.Drawing.Point(220, 86);
        this.txtProxyPassword.Name = "txtProxyPassword";
        this.txtProxyPassword.Size = new System.Drawing.Size(200, 26);
        // 
        // lblLoadingHint
        // 
        this.lblLoadingHint.Location = new System.Drawing.Point(10, 124);
        this.lblLoadingHint.Name = "lblLoadingHint";
        this.lblLoadingHint.Size = new System.Drawing.Size(400, 22);
        this.lblLoadingHint.Text = "";
        // 
        // lblNoteHidden
        // 
        this.lblNoteHidden.Location = new System.Drawing.Point(10, 10);
        this.lblNoteHidden.Name = "lblNoteHidden";
        this.lblNoteHidden.Size = new System.Drawing.Size(500, 22);
        this.lblNoteHidden.Text = "";
        // 
        // htmlHint
        // 
        this.htmlHint.Location = new System.Drawing.Point(10, 40);
        this.htmlHint.Name = "htmlHint";
        this.htmlHint.Size = new System.Drawing.Size(500, 200);
        this.htmlHint.Text = "";
        // 
        // lblTooltipB
        // 
        this.lblTooltipB.Location = new System.Drawing.Point(10, 250);
        this.lblTooltipB.Name = "lblTooltipB";
        this.lblTooltipB.Size = new System.Drawing.Size(20, 22);
        this.lblTooltipB.Text = "?";
        this.lblTooltipB.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
        // 
        // picLogo
        // 
        this.picLogo.Location = new System.Drawing.Point(10, 10);
        this.picLogo.Name = "picLogo";
        this.picLogo.Size = new System.Drawing.Size(64, 64);
        // 
        // lblVersion
        // 
        this.lblVersion.Location = new System.Drawing.Point(90, 14);
        this.lblVersion.Name = "lblVersion";
        this.lblVersion.Size = new System.Drawing.Size(400, 22);
        this.lblVersion.Text = "";
        // 
        // lblDescription
        // 
        this.lblDescription.Location = new System.Drawing.Point(90, 44);
        this.lblDescription.Name = "lblDescription";
        this.lblDescription.Size = new System.Drawing.Size(400, 22);
        this.lblDescription.Text = "";
        // 
        // lblNote0
        // 
        this.lblNote0.Location = new System.Drawing.Point(10, 100);
        this.lblNote0.Name = "lblNote0";
        this.lblNote0.Size = new System.Drawing.Size(70, 22);
        this.lblNote0.Text = "帮助";
        this.lblNote0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
        // 
        // lblHelpC
        // 
        this.lblHelpC.Location = new System.Drawing.Point(85, 100);
        this.lblHelpC.Name = "lblHelpC";
        this.lblHelpC.Size = new System.Drawing.Size(70, 22);
        this.lblHelpC.Text = "反馈";
        this.lblHelpC.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
        // 
        // lblCjh
        // 
        this.lblCjh.Location = new System.Drawing.Point(160, 100);
        this.lblCjh.Name = "lblCjh";
        this.lblCjh.Size = new System.Drawing.Size(70, 22);
        this.lblCjh.Text = "检查更新";
        this.lblCjh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
        // 
        // lblNoteCap
        // 
        this.lblNoteCap.Location = new System.Drawing.Point(235, 100);
        this.lblNoteCap.Name = "lblNoteCap";
        this.lblNoteCap.Size = new System.Drawing.Size(70, 22);
        this.lblNoteCap.Text = "支持";
        this.lblNoteCap.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
        // 
        // htmlLink
        // 
        this.htmlLink.Location = new System.Drawing.Point(310, 100);
        this.htmlLink.Name = "htmlLink";
        this.htmlLink.Size = new System.Drawing.Size(70, 22);
        this.htmlLink.Text = "项目主页";
        // 
        // htmlNote
        // 
        this.htmlNote.Location = new System.Drawing.Point(385, 100);
        this.htmlNote.Name = "htmlNote";
        this.htmlNote.Size = new System.Drawing.Size(70, 22);
        this.htmlNote.Text = "关于";
        // 
        // lblThirteenth
        // 
        this.lblThirteenth.Location = new System.Drawing.Point(460, 100);
        this.lblThirteenth.Name = "lblThirteenth";
        this.lblThirteenth.Size = new System.Drawing.Size(70, 22);
        this.lblThirteenth.Text = "隐私政策";
        this.lblThirteenth.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
        // 
        // panelA
        // 
        this.panelA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
        this.panelA.Name = "panelA";
        // 
        // contentPanel
        // 
        this.contentPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
        this.contentPanel.Name = "contentPanel";
        // 
        // handlers
        // 
        this.Load += new System.EventHandler(this.OnFormLoad);
        this.MainTabs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnTabMouseDown);
        this.MainTabs.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnDrawTabItem);
        this.chkBeforeStart.CheckedChanged += new System.EventHandler(this.OnAutoStartChanged);
        this.radioProxyNone.CheckedChanged += new System.EventHandler(this.OnProxyNoneChecked);
        this.radioProxySystem.CheckedChanged += new System.EventHandler(this.OnProxySystemChecked);
        this.radioProxyCustom.CheckedChanged += new System.EventHandler(this.OnProxyCustomChecked);
        this.trackAnimFps.ValueChanged += new System.EventHandler(this.OnAnimationFpsChanged);
        this.QualityTrackBar.ValueChanged += new System.EventHandler(this.OnSliderValuesChanged);
        this.ScaleTrackBar.ValueChanged += new System.EventHandler(this.OnSliderValuesChanged);
        this.lblSound.Click += new System.EventHandler(this.BrowseSoundFile);
        this.lblCursorHint.Click += new System.EventHandler(this.OnSoundPathTest);
        this.lblHint.Click += new System.EventHandler(this.OnExportClick);
        this.lblHintCursorA.Click += new System.EventHandler(this.HandleTranslateSelectionChanged);
        this.lblHintCursorB.Click += new System.EventHandler(this.HandleMathSelectionChanged);
        this.lblHintCursorC.Click += new System.EventHandler(this.HandleTableSelectionChanged);
        this.lblHintCursorD.Click += new System.EventHandler(this.OnEngineHintClick);
        this.lblCursorE.Click += new System.EventHandler(this.HandleOcrSelectionChanged);
        this.lblHintCursorE.Click += new System.EventHandler(this.OnChooseTemplateFolder);
        this.btnBase1.Click += new System.EventHandler(this.OnEditTextTemplate);
        this.btnBase2.Click += new System.EventHandler(this.OnEditTableTemplate);
        this.btnBase3.Click += new System.EventHandler(this.OnEditMathTemplate);
        this.btnBase4.Click += new System.EventHandler(this.OnEditTransTemplate);
        this.btnBase5.Click += new System.EventHandler(this.OnEditColumnTemplate);
        this.lblImagePath.Click += new System.EventHandler(this.OnChooseImagePath);
        this.lblCursorF.Click += new System.EventHandler(this.OnCaptureRectClick);
        this.lblCursorG.Click += new System.EventHandler(this.OnChooseAnimationFolder);
        this.lblCursorHint2.Click += new System.EventHandler(this.OnStartStopAnimation);
        this.picLogo.Click += new System.EventHandler(this.OnShowAboutForm);
        this.lblVoiceCap.Click += new System.EventHandler(this.OnOptionToggle);
        this.htmlHint.Click += new System.EventHandler(this.OnStartAsyncTask);
        this.panelPictures.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnReloadIcons);
        this.tabControlLayout.SelectedIndexChanged += new System.EventHandler(this.OnReloadSettings);
        this.lblNote0.Click += new System.EventHandler(this.OnOpenHelpPage);
        this.lblHelpC.Click += new System.EventHandler(this.OnOpenFeedbackPage);
        this.lblCjh.Click += new System.EventHandler(this.OnOpenUpdatePage);
        this.lblNoteCap.Click += new System.EventHandler(this.OnOpenSupportPage);
        this.htmlLink.Click += new System.EventHandler(this.OnOpenProjectPage);
        this.htmlNote.Click += new System.EventHandler(this.OnOpenAboutPage);
        this.lblThirteenth.Click += new System.EventHandler(this.OnOpenPolicyPage);
        this.ClickActionSelector.AddClickListener(new DropDownButton.ClickHandler(this.OnClickActionChanged));
        this.OutputFormatSelector.AddClickListener(new DropDownButton.ClickHandler(this.OnOutputFormatChanged));
        this.LanguageSelector.AddClickListener(new DropDownButton.ClickHandler(this.OnLanguageChanged));
        this.HotkeyModeSelector.AddClickListener(new DropDownButton.ClickHandler(this.OnHotkeyModeChanged));
        this.ProxyTypeSelector.AddClickListener(new DropDownButton.ClickHandler(this.OnProxyTypeChanged));
        this.CloudTargetSelector.AddClickListener(new DropDownButton.ClickHandler(this.OnCloudTargetSelected));
        this.boxThemeColor.AddClickListener(new DropDownButton.ClickHandler(this.ApplyLanguageSelection));
        // 
        // ContentPanel
        // 
        this.ContentPanel.Controls.Add(this.MainTabs);
        this.ContentPanel.Controls.SetChildIndex(this.MainTabs, 0);
        // 
        // SettingsForm
        // 
        this.ClientSize = new System.Drawing.Size(720, 560);
        this.Controls.Add(this.panelA);
        this.Name = "SettingsForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "设置";
        this.TopMost = true;
        this.panelFourteenth.ResumeLayout(false);
        this.panelPictures.ResumeLayout(false);
        this.panelNinth.ResumeLayout(false);
        this.panelSixth.ResumeLayout(false);
        this.panelFourth.ResumeLayout(false);
        this.panelTop.ResumeLayout(false);
        this.tabPageLayout.ResumeLayout(false);
        this.tabPageAbout.ResumeLayout(false);
        this.tabPageLicense.ResumeLayout(false);
        this.tabPageProxy.ResumeLayout(false);
        this.tabPageNote.ResumeLayout(false);
        this.tabPageQuick.ResumeLayout(false);
        this.tabPageHint.ResumeLayout(false);
        this.tabPageCapture.ResumeLayout(false);
        this.TabPageCatch.ResumeLayout(false);
        this.tabPageOcr.ResumeLayout(false);
        this.ocrTab.ResumeLayout(false);
        this.tabPageSet.ResumeLayout(false);
        this.tabControlLayout.ResumeLayout(false);
        this.MainTabs.ResumeLayout(false);
        this.ContentPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
