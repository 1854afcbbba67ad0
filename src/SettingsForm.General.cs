/*
 * Collects the settings window's controls into the stored configuration, wires change events and
 * styles controls, and handles the buttons for sound, proxy, links, animation capture and
 * resetting to defaults. OnFormLoad calls UpdateControlStates, which sets which tabs are enabled
 * and fills the controls through LoadSettings; only after that are change handlers attached to the
 * direct children of the listed panels and tab pages. ApplySettings is one load-modify-save pass
 * over nearly every control and runs when the form closes. Several handlers save at once instead:
 * they load the configuration, change one field and store it. The pageHost field is shared by the
 * animation start/stop toggle, the fps slider and closing.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DSkin.Controls;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Dialogs;
using Newtonsoft.Json;

public sealed partial class SettingsForm : CaptionForm
{
    /// <summary>
    /// Load-modify-save: the stored configuration is read first and only the listed fields are
    /// overwritten, so any field not assigned here keeps its stored value. Nothing happens at all
    /// while hasLoaded is false.
    /// </summary>
    private void ApplySettings()
    {
        if (this.hasLoaded)
        {
            // A fresh copy is loaded on each call rather than kept on the form, so saves made
            // earlier by single-field handlers are picked up before being overwritten by the
            // controls.
            ConfigModels.AppConfiguration set = UserDataStore.LoadOrCreateConfig();
            set.Set.BeforeStart = this.chkBeforeStart.Checked;
            set.Set.BeforeShow = this.chkBeforeShow.Checked;
            set.Set.AfterShow = this.chkAfterShow.Checked;
            set.Set.AfterCopy = this.chkCopyAfter.Checked;
            set.Set.IsImgPath = this.chkIsImgPath.Checked;
            set.Set.AfterOfficeMath = this.chkOcrMath.Checked;
            set.Set.StartAdmin = this.chkStartAdmin.Checked;
            set.Set.OCRIsCross = this.chkOcrCross.Checked;
            set.Set.Loadinganimation = this.boxLoading.GetText();
            set.Set.GetColor = this.boxColor.GetText();
            set.Set.SoundPath = this.txtSoundPath.Text;
            set.Set.ISSound = this.chkSoundOn.Checked;
            set.Set.ProxyUrl = this.txtProxyUrl.Text.Trim();
            set.Set.ProxyPort = this.txtProxyPort.Text.Trim();
            set.Set.ProxyName = this.txtProxyName.Text.Trim();
            set.Set.ProxyPassWord = this.txtProxyPassword.Text.Trim();
            set.Set.ProxyNo = this.radioProxyNone.Checked;
            set.Set.ProxySystem = this.radioProxySystem.Checked;
            set.Set.ProxyCustom = this.radioProxyCustom.Checked;
            set.Set.SearchApi = this.boxSearchApi.GetText();
            set.Set.CountModel = this.boxCountModel.GetText();
            set.Set.actorBaiduBoy = this.radioBaiduBoy.Checked;
            set.Set.actorBaiduGirl = this.radioBaiduGirl.Checked;
            set.Set.actorBoy = this.radioBoy.Checked;
            set.Set.actorGirl = this.radioGirl.Checked;
            set.Set.VoiceTone = this.QualityTrackBar.Value;
            set.Set.VoiceSpeed = this.ScaleTrackBar.Value;
            set.Set.IsCheckupdate = this.chkCheckUpdate.Checked;
            set.Set.CatchRect = this.txtCatchRect.Text;
            // The drop-down text carries a unit suffix, which is stripped so only the number is
            // stored. For example, "2小时" becomes "2".
            set.Set.CheckTime = this.boxCheckTime.GetText().Replace("分钟", string.Empty).Replace("小时", string.Empty);
            set.Set.ThemeColor = this.boxThemeColor.GetText();
            set.Set.IsCover = this.chkCover.Checked;
            set.Set.ImgPath = this.ImagePathTextBox.Text;

            // 保存所有热键配置
            set.Hotkey.HotKeyOCRTxt.Text = this.hotkeyOcrText.keyTextBox.Text;
            // Each hotkey entry stores two things: the text shown in the box (Text) and the key
            // text from GetLastKeyText (Hotkeys).
            set.Hotkey.HotKeyOCRTxt.Hotkeys = this.hotkeyOcrText.keyTextBox.GetLastKeyText();
            set.Hotkey.HotKeyShow.Text = this.hotkeyShow.keyTextBox.Text;
            set.Hotkey.HotKeyShow.Hotkeys = this.hotkeyShow.keyTextBox.GetLastKeyText();
            set.Hotkey.HotKeyMuliti.Text = this.hotkeyMulti.keyTextBox.Text;
            set.Hotkey.HotKeyMuliti.Hotkeys = this.hotkeyMulti.keyTextBox.GetLastKeyText();
            set.Hotkey.HotKeyRecoder.Text = this.hotkeyRecord.keyTextBox.Text;
            set.Hotkey.HotKeyRecoder.Hotkeys = this.hotkeyRecord.keyTextBox.GetLastKeyText();
            set.Hotkey.HotKeyPaste.Text = this.hotkeyPaste.keyTextBox.Text;
            set.Hotkey.HotKeyPaste.Hotkeys = this.hotkeyPaste.keyTextBox.GetLastKeyText();
            set.Hotkey.HotKeyCatch.Text = this.hotkeyCatch.keyTextBox.Text;
            set.Hotkey.HotKeyCatch.Hotkeys = this.hotkeyCatch.keyTextBox.GetLastKeyText();
            set.Hotkey.HotKeyOCRRect.Text = this.hotkeyOcrRect.keyTextBox.Text;
            set.Hotkey.HotKeyOCRRect.Hotkeys = this.hotkeyOcrRect.keyTextBox.GetLastKeyText();
            set.Hotkey.HotKeyQuicktrans.Text = this.hotkeyQuickTrans.keyTextBox.Text;
            set.Hotkey.HotKeyQuicktrans.Hotkeys = this.hotkeyQuickTrans.keyTextBox.GetLastKeyText();
            set.Hotkey.HotKeySearch.Text = this.hotkeyQuickSearch.keyTextBox.Text;
            set.Hotkey.HotKeySearch.Hotkeys = this.hotkeyQuickSearch.keyTextBox.GetLastKeyText();
            set.Hotkey.QuickPanel.Hotkeys = this.hotkeyQuickPanel.keyTextBox.GetLastKeyText();
            set.Hotkey.QuickPanel.Text = this.hotkeyQuickPanel.keyTextBox.Text;
            set.Hotkey.HotKeyOCRTable.Hotkeys = this.hotkeyOcrTable.keyTextBox.GetLastKeyText();
            set.Hotkey.HotKeyOCRTable.Text = this.hotkeyOcrTable.keyTextBox.Text;
            set.Hotkey.HotKeyOCRMath.Hotkeys = this.hotkeyOcrMath.keyTextBox.GetLastKeyText();
            set.Hotkey.HotKeyOCRMath.Text = this.hotkeyOcrMath.keyTextBox.Text;
            set.Hotkey.HotKeyOCRColumn.Hotkeys = this.hotkeyOcrColumn.keyTextBox.GetLastKeyText();
            set.Hotkey.HotKeyOCRColumn.Text = this.hotkeyOcrColumn.keyTextBox.Text;
            set.Hotkey.HotkeyFloatPanel.Hotkeys = this.hotkeyFloatPanel.keyTextBox.GetLastKeyText();
            set.Hotkey.HotkeyFloatPanel.Text = this.hotkeyFloatPanel.keyTextBox.Text;
            set.Hotkey.HotkeyVoice.Hotkeys = this.hotkeyVoice.keyTextBox.GetLastKeyText();
            set.Hotkey.HotkeyVoice.Text = this.hotkeyVoice.keyTextBox.Text;
            set.Hotkey.HotKeySelecttrans.Hotkeys = this.hotkeySelectTrans.keyTextBox.GetLastKeyText();
            set.Hotkey.HotKeySelecttrans.Text = this.hotkeySelectTrans.keyTextBox.Text;

            // 保存接口配置
            set.Interface.TxtOCR = this.EngineBox.GetText();
            set.Interface.TableOCR = this.ServiceBox.GetText();
            set.Interface.ColumnOCR = this.ColumnBox.GetText();
            set.Set.ColumnGuid = this.boxColumnGuid.GetText();
            set.Interface.Trans = this.AppIdBox.GetText();
            set.Interface.MathOCR = this.MathBox.GetText();

            // 保存数值配置
            set.Set.PicCompress = ShellExtensions.ToInt32(this.boxSpace.GetText());
            set.Set.ColumnSpace = this.boxPicCompress.GetText();

            // 更新定时器设置
            MainForm.CheckTimer.Stop();
            // The stored number is multiplied by 3,600,000 ms, so it is taken as hours. For
            // example, "2" gives 7,200,000 ms. Convert.ToInt32 throws FormatException on text that
            // is not an integer, and that happens before the save at the end of this method.
            MainForm.CheckTimer.Interval = 60 * 60 * 1000.0 * Convert.ToInt32(set.Set.CheckTime);
            MainForm.CheckTimer.Start();

            // 保存更多设置
            set.Set.Recodermode = this.boxRecorderMode.GetText();
            set.Set.IsClosing = this.boxIsClosing.GetText();
            set.Set.DoubleTray = this.boxDoubleTray.GetText();
            set.Set.CatchIsShowCross = this.chkCatchCross.Checked;
            // The recorder mode goes to the main window's player at once, without waiting for
            // the configuration to be reloaded.
            SharedState.GetMainForm().Player.SetCaption(set.Set.Recodermode);

            set.Form.OCR.OCRFontSize = this.ClickActionSelector.GetText();
            set.Form.OCR.OCRFontStyle = this.OutputFormatSelector.GetText();
            set.Form.OCR.OCRSpace = this.LanguageSelector.GetText();
            set.Form.OCR.OCRCenter = this.HotkeyModeSelector.GetText();

            set.Set.AnimationPath = this.txtAnimationPath.Text;
            set.Set.Animationfps = this.trackAnimFps.Value;
            set.Set.MarkLocation = this.boxMarkLocation.GetText();
            set.Set.UpLoadimage = this.boxUploadImage.GetText();
            set.Set.Imageupdateformat = this.CloudTargetSelector.GetText();
            set.Set.OCRIsZoom = this.chkOcrZoom.Checked;
            set.Set.CatchIsZoom = this.chkCatchZoom.Checked;
            set.Set.StartFloatPanel = this.chkStartFloat.Checked;
            // The assignment expression yields the new CatchName, so the same text is stored and
            // also passed to OverlayState.SetCaption in one step.
            OverlayState.SetCaption(set.Set.CatchName = this.txtCatchName.Text);
            set.Set.CatchShowOCR = this.chkCatchShowOcr.Checked;
            // The extension name is trimmed, so stray spaces typed around it are not stored.
            set.Set.CatchExName = this.boxCatchExName.GetText().Trim();
            set.Set.CopyWithFile = this.chkCopyWithFile.Checked;
            set.Set.OCRFormat = this.OCRFormat.GetText();
            set.Set.ToolsMode = this.ProxyTypeSelector.GetText();
            set.Set.IsGifCopy = this.boxGifCopy.GetText();
            set.Set.TransparentColor = this.boxTransparent.GetText();

            // 保存所有配置到文件
            UserDataStore.ApplyOnUiThread(set);
        }
    }

    /// <summary>
    /// 0x02000000 is the Win32 WS_EX_COMPOSITED extended style. It paints the window and all its
    /// descendants bottom to top with double buffering, which reduces flicker when the many child
    /// controls redraw.
    /// </summary>
    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams dataParamsValue = base.CreateParams;
            dataParamsValue.ExStyle |= 0x02000000;
            return dataParamsValue;
        }
    }

    /// <summary>
    /// The hash of ApiKeys.UserLevel is compared with the hash of a table string. If they are
    /// equal, the capture and license tabs are enabled and the hidden note label is hidden;
    /// otherwise the reverse. Afterwards the controls are refilled and resized.
    /// </summary>
    public void UpdateControlStates()
    {
        string text = OcrEngines.ComputeMd5Hex(ApiKeys.UserLevel);
        string text2 = OcrEngines.ComputeMd5Hex(StringTable.ays(1503793421));
        if (text.Equals(text2))
        {
            this.tabPageCapture.Enabled = true;
            this.tabPageLicense.Enabled = true;
            this.lblNoteHidden.Visible = false;
        }
        else
        {
            this.tabPageCapture.Enabled = false;
            this.tabPageLicense.Enabled = false;
            this.lblNoteHidden.Visible = true;
        }

        // The three labels are hidden only when not licensed. When licensed, this method leaves
        // their visibility unchanged.
        if (!ApiKeys.IsLicensed)
        {
            this.lblExtHint2.Visible = false;
            this.lblExtHint.Visible = false;
            this.lblColCap.Visible = false;
        }

        this.LoadSettings();
        this.ApplySizes();
    }

    /// <summary>
    /// Order matters: UpdateControlStates fills the controls through LoadSettings before
    /// RegisterControlEvents attaches handlers. Values set during loading therefore do not trigger
    /// the change handlers added here.
    /// </summary>
    public void OnFormLoad(object src, EventArgs e)
    {
        this.HideButtons();
        this.UpdateControlStates();
        this.ApplyTabStyles();
        this.RegisterControlEvents(panelTop);
        this.RegisterControlEvents(panelSixth);
        this.RegisterControlEvents(panelNinth);
        this.RegisterControlEvents(panelFourth);
        this.RegisterControlEvents(tabPageHint);
        this.RegisterControlEvents(tabPageQuick);
        this.RegisterControlEvents(tabPageNote);
        this.RegisterControlEvents(tabPageLayout);
        this.RegisterControlEvents(tabPageLicense);
        this.RegisterControlEvents(tabPageProxy);
        this.RegisterControlEvents(panelFourteenth);
        // panelA is sized to a 1-pixel-wide vertical strip and contentPanel to a 1-pixel-high
        // horizontal strip, both placed with DPI-scaled offsets. SetChildIndex(…, 0) moves each to
        // the top of the z-order so other controls do not cover it.
        this.panelA.Location = new Point(DpiHelper.ScaleByDpi(92), DpiHelper.ScaleByDpi(36));
        this.panelA.Width = 1;
        this.panelA.Height = this.MainTabs.Height - DpiHelper.ScaleByDpi(10);
        this.Controls.SetChildIndex(this.panelA, 0);
        this.contentPanel.Width = this.MainTabs.Width - DpiHelper.ScaleByDpi(50);
        this.contentPanel.Height = 1;
        this.contentPanel.Location = new Point(DpiHelper.ScaleByDpi(92), DpiHelper.ScaleByDpi(65));
        this.Controls.Add(contentPanel);
        this.Controls.SetChildIndex(this.contentPanel, 0);
        // contentPanel is added and ordered but starts hidden.
        this.contentPanel.Visible = false;
        this.MainTabs.Selected += new TabControlEventHandler(this.OnTabSelected);
    }

    /// <summary>
    /// Only the direct children of ctrl are visited, not nested containers. A control inside a
    /// sub-panel gets no handler unless that sub-panel is passed in itself. Each matching control
    /// type gets its own handler; PictureBox MouseDown goes to OnPanelMouseUp.
    /// </summary>
    private void RegisterControlEvents(Control ctrl)
    {
        foreach (Control item in ctrl.Controls)
        {
            if (item is DSkinCheckBox)
            {
                DSkinCheckBox checkBox = (DSkinCheckBox)item;
                checkBox.CheckedChanged += this.OnCheckChanged;
            }
            if (item is DSkinRadioButton)
            {
                DSkinRadioButton radioButton = (DSkinRadioButton)item;
                radioButton.CheckedChanged += this.OnInputChanged;
            }
            if (item is BorderedTextBox)
            {
                BorderedTextBox textBox = (BorderedTextBox)item;
                textBox.TextChanged += this.OnValueChanged;
            }
            if (item is DSkinTrackBar)
            {
                DSkinTrackBar trackBar = (DSkinTrackBar)item;
                trackBar.ValueChanged += this.OnSelectionChanged;
            }
            if (item is DropDownButton)
            {
                DropDownButton dropDown = (DropDownButton)item;
                dropDown.TextChanged += this.OnTextEdited;
            }
            if (item is HotKeyControl)
            {
                HotKeyControl hotKey = (HotKeyControl)item;
                hotKey.keyTextBox.TextChanged += this.OnOptionChanged;
            }
            if (item is PictureBox)
            {
                PictureBox pictureBox = (PictureBox)item;
                pictureBox.MouseDown += this.OnPanelMouseUp;
            }
        }
    }

    /// <summary>
    /// Checkbox tick areas are rescaled by DPI from their current width. Each call therefore scales
    /// again, and each container is passed once from ApplyTabStyles. Radio buttons get the shared
    /// highlight colour for both ring and dot. As with RegisterControlEvents, only direct children
    /// are visited.
    /// </summary>
    private void ApplyCheckBoxStyles(Control.ControlCollection ctrls)
    {
        foreach (Control ctrl in ctrls)
        {
            if (ctrl is DSkinCheckBox)
            {
                DSkinCheckBox checkBox = (DSkinCheckBox)ctrl;
                checkBox.CheckRectWidth = DpiHelper.ScaleByDpi(checkBox.CheckRectWidth);
            }
            if (ctrl is DSkinRadioButton)
            {
                DSkinRadioButton radioButton = (DSkinRadioButton)ctrl;
                radioButton.CheckRectColor = radioButton.CheckFlagColor = SharedState.HighlightColor;
            }
        }
    }

    /// <summary>
    /// Every tab page gets its click handlers bound and its checkboxes styled. Then the four panels
    /// that sit outside the tab pages are styled, and the hint labels take the highlight colour.
    /// </summary>
    private void ApplyTabStyles()
    {
        foreach (DSkinTabPage page in this.MainTabs.Controls)
        {
            ClickBinder.BindClickHandlers(page);
            this.ApplyCheckBoxStyles(page.Controls);
        }
        this.ApplyCheckBoxStyles(this.panelTop.Controls);
        this.ApplyCheckBoxStyles(this.panelFourteenth.Controls);
        this.ApplyCheckBoxStyles(this.panelSixth.Controls);
        this.ApplyCheckBoxStyles(this.panelNinth.Controls);
        this.lblHintCursorA.ForeColor = SharedState.HighlightColor;
        this.lblHintCursorB.ForeColor = SharedState.HighlightColor;
        this.lblHintCursorC.ForeColor = SharedState.HighlightColor;
        this.lblHintCursorD.ForeColor = SharedState.HighlightColor;
    }

    public static void SetAutoBootup(bool value)
    {
        VelnoVel.Program.SetAutoBootup(value);
    }

    /// <summary>
    /// CreateSubKey opens the Run key, or creates it if absent. DeleteValue with
    /// throwOnMissingValue false does nothing when "gboy" is not present. Both the Run key and the
    /// key passed in are closed, so the caller must not use key afterwards.
    /// </summary>
    public static void RemoveAutoBootupValue(RegistryKey key)
    {
        RegistryKey runKey = key.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
        runKey.DeleteValue("gboy", false);
        runKey.Close();
        key.Close();
    }

    /// <summary>
    /// Only a single file can be picked. The path is written to the text box only when the dialog
    /// returns OK, and it is stored later by ApplySettings, not here.
    /// </summary>
    private void BrowseSoundFile(object sender, EventArgs e)
    {
        System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
        dialog.Multiselect = false;
        dialog.Title = StringTable.ays(1503851594);
        dialog.Filter = StringTable.ays(1503851613);
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            string path = dialog.FileName;
            txtSoundPath.Text = path;
        }
    }

    /// <summary>
    /// A running animation preview is told to stop before the settings are saved. Unregistering
    /// hotkey id 901 ignores a missing native library or entry point, so closing still completes.
    /// </summary>
    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        if (pageHost != null)
            pageHost.SetIsStopping(true);
        this.ApplySettings();
        try
        {
            HotKeyHelper2.UnregisterHotKey(this.Handle, 901);
        }
        catch (DllNotFoundException)
        {
        }
        catch (EntryPointNotFoundException)
        {
        }
    }

    private void HandleNoOp(object sender, EventArgs e)
    {

    }

    private void OnAutoStartChanged(object sender, EventArgs e)
    {
        SetAutoBootup(chkBeforeStart.Checked);
    }

    /// <summary>
    /// The player is stopped and waited on before its path changes. Any exception from stopping,
    /// setting the path or playing is reported through RunUiTask instead of propagating.
    /// </summary>
    private void OnSoundPathTest(object sender, EventArgs e)
    {
        try
        {
            AudioPlayer.StopAndWait();
            AudioPlayer.SetFilePath(txtSoundPath.Text);
            AudioPlayer.Play();
        }
        catch
        {
            ShellExtensions.RunUiTask(StringTable.ays(1503851710));
        }
    }

    /// <summary>
    /// The proxy address and credential boxes, and lblLoadingHint, are usable only with the custom
    /// proxy option; the none and system options both turn them off.
    /// </summary>
    private void SetProxyControlsEnabled(bool enabled)
    {
        txtProxyUrl.Enabled = enabled;
        txtProxyPort.Enabled = enabled;
        txtProxyName.Enabled = enabled;
        txtProxyPassword.Enabled = enabled;
        lblLoadingHint.Visible = enabled;
    }

    private void OnProxyNoneChecked(object sender, EventArgs e)
    {
        SetProxyControlsEnabled(false);
    }

    private void OnProxySystemChecked(object sender, EventArgs e)
    {
        SetProxyControlsEnabled(false);
    }

    private void OnProxyCustomChecked(object sender, EventArgs e)
    {
        SetProxyControlsEnabled(true);
    }

    /// <summary>
    /// Each link handler passes a table string to Process.Start. The help and update handlers use
    /// the same entry, and so do the feedback and project handlers.
    /// </summary>
    private void OnOpenHelpPage(object sender, EventArgs e)
    {
        Process.Start(StringTable.ays(1503851673));
    }

    private void OnOpenFeedbackPage(object sender, EventArgs e)
    {
        Process.Start(StringTable.ays(1503851774));
    }

    private void OnOpenUpdatePage(object sender, EventArgs e)
    {
        Process.Start(StringTable.ays(1503851673));
    }

    private void OnOpenSupportPage(object sender, EventArgs e)
    {
        Process.Start(StringTable.ays(1503851741));
    }

    private void OnOpenProjectPage(object sender, EventArgs e)
    {
        Process.Start(StringTable.ays(1503851774));
    }

    private void OnOpenAboutPage(object sender, EventArgs e)
    {
        Process.Start(StringTable.ays(1503851801));
    }

    private void OnOpenPolicyPage(object sender, EventArgs e)
    {
        Process.Start(StringTable.ays(1503851868));
    }

    /// <summary>
    /// TopMost is turned off while the folder dialog is open and turned back on afterwards. The
    /// chosen folder is saved immediately. Any exception is swallowed, and the lines after the
    /// throwing one do not run.
    /// </summary>
    private void OnChooseAnimationFolder(object sender, EventArgs e)
    {
        try
        {
            TopMost = false;
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            FormHelper.Prepare(this);
            CommonOpenFileDialog folderDialog = new CommonOpenFileDialog();
            folderDialog.IsFolderPicker = true;
            folderDialog.Title = StringTable.ays(1503806956);
            folderDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            CommonFileDialogResult result = folderDialog.ShowDialog();
            if (result == CommonFileDialogResult.Ok)
            {
                txtAnimationPath.Text = folderDialog.FileName;
                config.Set.AnimationPath = txtAnimationPath.Text;
                UserDataStore.ApplyOnUiThread(config);
            }
            TopMost = true;
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// The label shows the slider value, and a running preview gets the new frame rate at once.
    /// With no preview running, only the label changes.
    /// </summary>
    private void OnAnimationFpsChanged(object sender, EventArgs e)
    {
        this.lblFpsValue.Text = string.Format("录制间隔:{0}fps", this.trackAnimFps.Value);

        if (this.pageHost != null)
        {
            this.pageHost.SetFrameRate(this.trackAnimFps.Value);
        }
    }

    /// <summary>
    /// After the user confirms, the saved data is replaced with defaults rather than written out.
    /// The data file is deleted, the default configuration is built from embedded JSON, and the
    /// sound path is pointed under the application's base directory. The account and password are
    /// carried over from the current configuration.
    /// </summary>
    public void ExportSettingsFile()
    {
        FormHelper.Prepare(this);
        if (ShellExtensions.ConfirmOkCancel(StringTable.ays(1503851953)))
        {
            // The current configuration is read before the file is deleted, because the account
            // and password copied into the defaults come from it.
            ConfigModels.AppConfiguration current = UserDataStore.LoadOrCreateConfig();
            if (File.Exists(UserDataStore.MainDataPath))
            {
                File.Delete(UserDataStore.MainDataPath);
            }
            ConfigModels.AppConfiguration defaults = JsonConvert.DeserializeObject<ConfigModels.AppConfiguration>(Resources2.GetText02());
            defaults.Set.SoundPath = AppDomain.CurrentDomain.BaseDirectory + StringTable.ays(1503852004);
            defaults.Information.Account = current.Information.Account;
            defaults.Information.Password = current.Information.Password;
            // Written by the store itself, in the same DES-hex form and key it reads, then the
            // controls are refilled from it.
            UserDataStore.SaveMainData(defaults);
            this.LoadSettings();
        }
    }

    private void OnExportClick(object sender, EventArgs e)
    {
        this.ExportSettingsFile();
    }

    private void OnShowAboutForm(object sender, EventArgs e)
    {
        FormHelper.Prepare(this);
        AboutForm about = new AboutForm();
        about.Show();
    }

    /// <summary>
    /// Toggle: a non-null pageHost means a preview is running, so it is stopped, the label is reset
    /// and the reference cleared. Otherwise the path is checked and a preview thread is started,
    /// provided the folder holds at least one .gif file.
    /// </summary>
    private void OnStartStopAnimation(object sender, EventArgs e)
    {
        if (this.pageHost != null)
        {
            this.pageHost.SetIsStopping(true);
            this.lblCursorHint2.Text = "开始录制";
            this.pageHost = null;
        }
        else
        {
            if (this.txtAnimationPath.Text == string.Empty || this.txtAnimationPath.Text == null)
            {
                ShellExtensions.RunUiTask(StringTable.ays(1503790126));
            }
            else
            {
                // The path is saved before the folder is read. A folder that does not exist is
                // treated as holding no .gif files.
                ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
                config.Set.AnimationPath = this.txtAnimationPath.Text;
                UserDataStore.ApplyOnUiThread(config);
                DirectoryInfo folder = new DirectoryInfo(this.txtAnimationPath.Text);
                FileInfo[] gifFiles = folder.Exists ? folder.GetFiles("*.gif") : new FileInfo[0];
                if (gifFiles.Length != 0)
                {
                    if (this.pageHost == null)
                    {
                        // StartPreview runs on a new thread, so reading the folder's frames does
                        // not block the UI thread.
                        Thread previewThread = new Thread(new ThreadStart(this.StartPreview));
                        previewThread.Start();
                    }
                }
                else
                {
                    ShellExtensions.RunUiTask(StringTable.ays(1503790126));
                }
            }
        }
    }

    /// <summary>
    /// The region chosen in the main window's player is stored as "X,Y,Width,Height". For example,
    /// a rectangle at (10,20) of size 300×200 gives "10,20,300,200". It is saved immediately as
    /// well as shown in the box.
    /// </summary>
    private void OnCaptureRectClick(object sender, EventArgs e)
    {
        Rectangle rect = SharedState.GetMainForm().Player.SelectRegion(true);

        string text = string.Format("{0},{1},{2},{3}", rect.X, rect.Y, rect.Width, rect.Height);
        txtCatchRect.Text = text;

        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        config.Set.CatchRect = text;
        UserDataStore.ApplyOnUiThread(config);
    }

    /// <summary>
    /// The Contains test sets the label first. An exact match in the chain below can then overwrite
    /// it. If neither matches, the label keeps its previous text.
    /// </summary>
    private void UpdateColumnOcrHint(object sender, EventArgs e)
    {
        if (ColumnBox.GetText().Contains(StringTable.ays(1503799166)))
        {
            lblCursorE.Text = StringTable.ays(1503852069);
        }

        string engine = ColumnBox.GetText();
        if (engine == StringTable.ays(1503796172))
        {
            lblCursorE.Text = StringTable.ays(1503852038);
        }
        else if (engine == StringTable.ays(1503796221))
        {
            lblCursorE.Text = string.Format(StringTable.ays(1503852139), ApiKeys.jef);
        }
        else if (engine == StringTable.ays(1503796534)
            || engine == StringTable.ays(1503796519)
            || engine == StringTable.ays(1503796461)
            || engine == StringTable.ays(1503796382))
        {
            lblCursorE.Text = StringTable.ays(1503852148);
        }
        else if (engine == StringTable.ays(1503796387))
        {
            lblCursorE.Text = StringTable.ays(1503852121);
        }
    }

    /// <summary>
    /// Same scheme as UpdateColumnOcrHint, for the text OCR engine box: the Contains test sets the
    /// label first and an exact match below may overwrite it. Engines in the same branch share one
    /// hint; an engine matching nothing leaves the label as it was.
    /// </summary>
    private void UpdateTxtOcrHint(object sender, EventArgs e)
    {
        if (EngineBox.GetText().Contains(StringTable.ays(1503799166)))
        {
            lblHintCursorD.Text = StringTable.ays(1503852069);
        }

        string engine = EngineBox.GetText();
        if (engine == StringTable.ays(1503796185))
        {
            lblHintCursorD.Text = StringTable.ays(1503852188);
        }
        else if (engine == StringTable.ays(1503796221))
        {
            // The format string gets ApiKeys.jed, while the column-OCR hint uses ApiKeys.jef for
            // the same table entry.
            lblHintCursorD.Text = string.Format(StringTable.ays(1503852139), ApiKeys.jed);
        }
        else if (engine == StringTable.ays(1503796172)
            || engine == StringTable.ays(1503796265))
        {
            lblHintCursorD.Text = StringTable.ays(1503852038);
        }
        else if (engine == StringTable.ays(1503852222))
        {
            lblHintCursorD.Text = StringTable.ays(1503852263);
        }
        else if (engine == StringTable.ays(1503796429))
        {
            lblHintCursorD.Text = StringTable.ays(1503852252);
        }
        else if (engine == StringTable.ays(1503796446))
        {
            lblHintCursorD.Text = StringTable.ays(1503852347);
        }
        else if (engine == StringTable.ays(1503796387)
            || engine == StringTable.ays(1503795510)
            || engine == StringTable.ays(1503796232))
        {
            lblHintCursorD.Text = StringTable.ays(1503852121);
        }
        else if (engine == StringTable.ays(1503796246)
            || engine == StringTable.ays(1503796291)
            || engine == StringTable.ays(1503796325)
            || engine == StringTable.ays(1503796306)
            || engine == StringTable.ays(1503796340)
            || engine == StringTable.ays(1503796461)
            || engine == StringTable.ays(1503796367)
            || engine == StringTable.ays(1503796474)
            || engine == StringTable.ays(1503796487)
            || engine == StringTable.ays(1503796231)
            || engine == StringTable.ays(1503796402)
            || engine == StringTable.ays(1503796519)
            || engine == StringTable.ays(1503852173)
            || engine == StringTable.ays(1503796534)
            || engine == StringTable.ays(1503796590)
            || engine == StringTable.ays(1503796382))
        {
            lblHintCursorD.Text = StringTable.ays(1503852148);
        }
        else if (engine == StringTable.ays(1503796607))
        {
            lblHintCursorD.Text = StringTable.ays(1503852306);
        }
    }
}
