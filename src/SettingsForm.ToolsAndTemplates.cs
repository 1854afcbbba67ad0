/*
 * Event handlers for the settings window's tool and template pages. Selector changes become calls
 * on the main window, and tool buttons flip a drawing flag in the stored configuration and recolor
 * their icon. Upload and script dialogs are opened already filled from the configuration. Nearly
 * every handler loads the configuration through UserDataStore.LoadOrCreateConfig, changes some
 * fields and passes the whole object to UserDataStore.ApplyOnUiThread. The script template dialogs
 * share one working slot, CustOCRTemp: opening a dialog copies a script group into it, and the
 * nested handler classes copy it back on confirm. Those nested classes also keep each dialog
 * reachable after the method that opened it has returned.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading.Tasks;

public sealed partial class SettingsForm : CaptionForm
{
    private void OnClickActionChanged(object sender, EventArgs e)
    {
        // Maps the displayed click-action text to the value stored in the main window. The
        // stored value is looked up under a different key from the one compared, so the shown text
        // and the saved value can differ. Text that matches no branch leaves the main window
        // unchanged.
        string action;
        string selected = this.ClickActionSelector.GetText();
        action = selected;
        // A negated inequality is the same test as equality. Each later comparison runs only when
        // every earlier one failed, so the first matching key wins.
        if (!(action != StringTable.ays(1503790544)))
        {
            SharedState.GetMainForm().ApplyFontSize(StringTable.ays(1503818049));
        }
        else
        {
            if (action != StringTable.ays(1503790635))
            {
                if (action != StringTable.ays(1503790630))
                {
                    if (action != StringTable.ays(1503790641))
                    {
                        if (action != StringTable.ays(1503790604))
                        {
                            if (action == StringTable.ays(1503790599))
                            {
                                SharedState.GetMainForm().ApplyFontSize(StringTable.ays(1503790728));
                            }
                        }
                        else
                        {
                            SharedState.GetMainForm().ApplyFontSize(StringTable.ays(1503790779));
                        }
                    }
                    else
                    {
                        SharedState.GetMainForm().ApplyFontSize(StringTable.ays(1503818107));
                    }
                }
                else
                {
                    SharedState.GetMainForm().ApplyFontSize(StringTable.ays(1503818102));
                }
            }
            else
            {
                SharedState.GetMainForm().ApplyFontSize(StringTable.ays(1503790752));
            }
        }
    }

    /// <summary>
    /// Passes the chosen output-format text to ApplyFontStyle on the main window. For four of the
    /// five choices, the value passed is looked up under the same key as the one compared, so the
    /// selected text itself goes through. The fourth test maps to a different key. Text that
    /// matches none of the five changes nothing.
    /// </summary>
    private void OnOutputFormatChanged(object sender, EventArgs e)
    {
        string format;
        string selected = this.OutputFormatSelector.GetText();
        format = selected;
        // This is the equality test for the first choice, written as a negated inequality.
        if (!(format != StringTable.ays(1503817999)))
        {
            SharedState.GetMainForm().ApplyFontStyle(StringTable.ays(1503817999));
        }
        else
        {
            if (format != StringTable.ays(1503818010))
            {
                if (format != StringTable.ays(1503818005))
                {
                    if (format != StringTable.ays(1503790531))
                    {
                        if (format == StringTable.ays(1503818032))
                        {
                            SharedState.GetMainForm().ApplyFontStyle(StringTable.ays(1503818032));
                        }
                    }
                    else
                    {
                        SharedState.GetMainForm().ApplyFontStyle(StringTable.ays(1503790682));
                    }
                }
                else
                {
                    SharedState.GetMainForm().ApplyFontStyle(StringTable.ays(1503818005));
                }
            }
            else
            {
                SharedState.GetMainForm().ApplyFontStyle(StringTable.ays(1503818010));
            }
        }
    }

    /// <summary>
    /// Two recognized language texts each send a different stored value to ApplyLineSpacing. Any
    /// other text leaves the main window unchanged.
    /// </summary>
    private void OnLanguageChanged(object sender, EventArgs e)
    {
        string language;
        string selected = this.LanguageSelector.GetText();
        language = selected;
        if (!(language != StringTable.ays(1503804003)))
        {
            SharedState.GetMainForm().ApplyLineSpacing(StringTable.ays(1503790722));
        }
        else
        {
            if (language == StringTable.ays(1503820118))
            {
                SharedState.GetMainForm().ApplyLineSpacing(StringTable.ays(1503790748));
            }
        }
    }

    /// <summary>
    /// Maps the hotkey-mode text to the value passed to ApplyAlignment. Each stored value comes from a
    /// different key than the one compared, and unmatched text changes nothing.
    /// </summary>
    private void OnHotkeyModeChanged(object sender, EventArgs e)
    {
        string mode;
        string selected = this.HotkeyModeSelector.GetText();
        mode = selected;
        // The first choice is tested with a negated inequality, as in the other selectors. The
        // remaining three are tried in order.
        if (!(mode != StringTable.ays(1503790610)))
        {
            SharedState.GetMainForm().ApplyAlignment(StringTable.ays(1503790742));
        }
        else
        {
            if (mode != StringTable.ays(1503790703))
            {
                if (mode != StringTable.ays(1503790716))
                {
                    if (mode == StringTable.ays(1503790667))
                    {
                        SharedState.GetMainForm().ApplyAlignment(StringTable.ays(1503790794));
                    }
                }
                else
                {
                    SharedState.GetMainForm().ApplyAlignment(StringTable.ays(1503790845));
                }
            }
            else
            {
                SharedState.GetMainForm().ApplyAlignment(StringTable.ays(1503790817));
            }
        }
    }

    /// <summary>
    /// Toggles one drawing-tool flag, chosen by the clicked control's Name, and swaps that button's
    /// icon to match. Each branch inverts the stored flag and paints the icon HighlightBlue when
    /// the tool becomes enabled or MediumGray when it becomes disabled. It then stores the new
    /// flag. For example, with DrawRectangle false, enable becomes true, the rectangle icon turns
    /// blue and the flag becomes true. A second click reverses both.
    /// </summary>
    private void OnToolButtonClick(object sender, MouseEventArgs e)
    {
        // The direction of the flip is decided by the flag in the loaded configuration, not by the
        // icon currently shown.
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        // The cast throws if sender is not a Control. Only the Name is used, so any control whose
        // Name matches a key drives the toggle.
        Control button = (Control)sender;
        string name = button.Name;
        if (name == StringTable.ays(1503819042))
        {
            // The icon and the flag are set together in both arms, so the picture and the setting
            // change in the same step.
            bool enable = !config.Set.DrawRectangle;
            if (enable)
            {
                this.RectangleToolButton.Image = IconFactory.CreateRectangleIcon(ThemeColors.HighlightBlue, false, false);
                config.Set.DrawRectangle = true;
            }
            else
            {
                this.RectangleToolButton.Image = IconFactory.CreateRectangleIcon(ThemeColors.MediumGray, false, false);
                config.Set.DrawRectangle = false;
            }
        }
        else if (name == StringTable.ays(1503818960))
        {
            bool enable = !config.Set.DrawEllipse;
            if (enable)
            {
                this.EllipseToolButton.Image = IconFactory.CreateEllipseIcon(ThemeColors.HighlightBlue, false, false);
                config.Set.DrawEllipse = true;
            }
            else
            {
                this.EllipseToolButton.Image = IconFactory.CreateEllipseIcon(ThemeColors.MediumGray, false, false);
                config.Set.DrawEllipse = false;
            }
        }
        else if (name == StringTable.ays(1503819006))
        {
            bool enable = !config.Set.DrawPolygon;
            if (enable)
            {
                this.PolygonToolButton.Image = IconFactory.CreateDiagonalIcon(ThemeColors.HighlightBlue, false, false);
                config.Set.DrawPolygon = true;
            }
            else
            {
                this.PolygonToolButton.Image = IconFactory.CreateDiagonalIcon(ThemeColors.MediumGray, false, false);
                config.Set.DrawPolygon = false;
            }
        }
        else if (name == StringTable.ays(1503818991))
        {
            bool enable = !config.Set.DrawLine;
            if (enable)
            {
                this.LineToolButton.Image = IconFactory.CreateDashedArrowIcon(ThemeColors.HighlightBlue, false, false);
                config.Set.DrawLine = true;
            }
            else
            {
                this.LineToolButton.Image = IconFactory.CreateDashedArrowIcon(ThemeColors.MediumGray, false, false);
                config.Set.DrawLine = false;
            }
        }
        else if (name == StringTable.ays(1503818944))
        {
            bool enable = !config.Set.DrawArrow;
            if (enable)
            {
                this.ArrowToolButton.Image = IconFactory.CreateCornerIcon(ThemeColors.HighlightBlue);
                config.Set.DrawArrow = true;
            }
            else
            {
                this.ArrowToolButton.Image = IconFactory.CreateCornerIcon(ThemeColors.MediumGray);
                config.Set.DrawArrow = false;
            }
        }
        else if (name == StringTable.ays(1503818896))
        {
            bool enable = !config.Set.DrawText;
            if (enable)
            {
                this.TextToolButton.Image = IconFactory.CreateSplitLinesIcon(ThemeColors.HighlightBlue);
                config.Set.DrawText = true;
            }
            else
            {
                this.TextToolButton.Image = IconFactory.CreateSplitLinesIcon(ThemeColors.MediumGray);
                config.Set.DrawText = false;
            }
        }
        else if (name == StringTable.ays(1503818878))
        {
            bool enable = !config.Set.DrawGaus;
            if (enable)
            {
                this.GaussToolButton.Image = IconFactory.CreateSquareCrossIcon(ThemeColors.HighlightBlue);
                config.Set.DrawGaus = true;
            }
            else
            {
                this.GaussToolButton.Image = IconFactory.CreateSquareCrossIcon(ThemeColors.MediumGray);
                config.Set.DrawGaus = false;
            }
        }
        else if (name == StringTable.ays(1503818631))
        {
            bool enable = !config.Set.DrawStep;
            if (enable)
            {
                this.StepToolButton.Image = IconFactory.CreateLabeledCircleIcon(ThemeColors.HighlightBlue);
                config.Set.DrawStep = true;
            }
            else
            {
                this.StepToolButton.Image = IconFactory.CreateLabeledCircleIcon(ThemeColors.MediumGray);
                config.Set.DrawStep = false;
            }
        }
        else if (name == StringTable.ays(1503818576))
        {
            bool enable = !config.Set.DrawUpload;
            if (enable)
            {
                // White is the second color in both states; only the first color tells on from
                // off.
                this.UploadToolButton.Image = IconFactory.CreateTwoToneIcon(ThemeColors.HighlightBlue, Color.White);
                config.Set.DrawUpload = true;
            }
            else
            {
                this.UploadToolButton.Image = IconFactory.CreateTwoToneIcon(ThemeColors.MediumGray, Color.White);
                config.Set.DrawUpload = false;
            }
        }
        else if (name == StringTable.ays(1503818657))
        {
            bool enable = !config.Set.DrawRecoder;
            if (enable)
            {
                this.RecorderToolButton.Image = IconFactory.CreateRadioButtonIcon(ThemeColors.HighlightBlue);
                config.Set.DrawRecoder = true;
            }
            else
            {
                this.RecorderToolButton.Image = IconFactory.CreateRadioButtonIcon(ThemeColors.MediumGray);
                config.Set.DrawRecoder = false;
            }
        }
        // Saved on every click. When the Name matched no branch, the configuration is passed back
        // unchanged.
        UserDataStore.ApplyOnUiThread(config);//调用保存
    }

    /// <summary>
    /// Repaints one tool button's icon from its stored flag without changing the flag: blue when it
    /// is set, gray when it is clear. It uses the same Name keys and icon calls as
    /// OnToolButtonClick, so a refreshed button looks the same as one that was just clicked into
    /// that state.
    /// </summary>
    private void RefreshToolIcons(string name)
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        if (name == StringTable.ays(1503819042))
        {
            if (config.Set.DrawRectangle)
            {
                this.RectangleToolButton.Image = IconFactory.CreateRectangleIcon(ThemeColors.HighlightBlue, false, false);
            }
            else
            {
                this.RectangleToolButton.Image = IconFactory.CreateRectangleIcon(ThemeColors.MediumGray, false, false);
            }
        }
        else if (name == StringTable.ays(1503818960))
        {
            if (config.Set.DrawEllipse)
            {
                this.EllipseToolButton.Image = IconFactory.CreateEllipseIcon(ThemeColors.HighlightBlue, false, false);
            }
            else
            {
                this.EllipseToolButton.Image = IconFactory.CreateEllipseIcon(ThemeColors.MediumGray, false, false);
            }
        }
        else if (name == StringTable.ays(1503819006))
        {
            if (config.Set.DrawPolygon)
            {
                this.PolygonToolButton.Image = IconFactory.CreateDiagonalIcon(ThemeColors.HighlightBlue, false, false);
            }
            else
            {
                this.PolygonToolButton.Image = IconFactory.CreateDiagonalIcon(ThemeColors.MediumGray, false, false);
            }
        }
        else if (name == StringTable.ays(1503818991))
        {
            if (config.Set.DrawLine)
            {
                this.LineToolButton.Image = IconFactory.CreateDashedArrowIcon(ThemeColors.HighlightBlue, false, false);
            }
            else
            {
                this.LineToolButton.Image = IconFactory.CreateDashedArrowIcon(ThemeColors.MediumGray, false, false);
            }
        }
        else if (name == StringTable.ays(1503818944))
        {
            if (config.Set.DrawArrow)
            {
                this.ArrowToolButton.Image = IconFactory.CreateCornerIcon(ThemeColors.HighlightBlue);
            }
            else
            {
                this.ArrowToolButton.Image = IconFactory.CreateCornerIcon(ThemeColors.MediumGray);
            }
        }
        else if (name == StringTable.ays(1503818896))
        {
            if (config.Set.DrawText)
            {
                this.TextToolButton.Image = IconFactory.CreateSplitLinesIcon(ThemeColors.HighlightBlue);
            }
            else
            {
                this.TextToolButton.Image = IconFactory.CreateSplitLinesIcon(ThemeColors.MediumGray);
            }
        }
        else if (name == StringTable.ays(1503818878))
        {
            if (config.Set.DrawGaus)
            {
                this.GaussToolButton.Image = IconFactory.CreateSquareCrossIcon(ThemeColors.HighlightBlue);
            }
            else
            {
                this.GaussToolButton.Image = IconFactory.CreateSquareCrossIcon(ThemeColors.MediumGray);
            }
        }
        else if (name == StringTable.ays(1503818631))
        {
            if (config.Set.DrawStep)
            {
                this.StepToolButton.Image = IconFactory.CreateLabeledCircleIcon(ThemeColors.HighlightBlue);
            }
            else
            {
                this.StepToolButton.Image = IconFactory.CreateLabeledCircleIcon(ThemeColors.MediumGray);
            }
        }
        else if (name == StringTable.ays(1503818576))
        {
            if (config.Set.DrawUpload)
            {
                this.UploadToolButton.Image = IconFactory.CreateTwoToneIcon(ThemeColors.HighlightBlue, Color.White);
            }
            else
            {
                this.UploadToolButton.Image = IconFactory.CreateTwoToneIcon(ThemeColors.MediumGray, Color.White);
            }
        }
        else if (name == StringTable.ays(1503818657))
        {
            if (config.Set.DrawRecoder)
            {
                this.RecorderToolButton.Image = IconFactory.CreateRadioButtonIcon(ThemeColors.HighlightBlue);
            }
            else
            {
                this.RecorderToolButton.Image = IconFactory.CreateRadioButtonIcon(ThemeColors.MediumGray);
            }
        }
        // The configuration is passed back even though this method only reads it.
        UserDataStore.ApplyOnUiThread(config);
    }

    private void OnSpacerClick(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Opens the settings dialog for the upload target named by the cloud selector, with its boxes
    /// filled from the stored configuration. Each dialog is shown without waiting, so a holder
    /// object keeps the form for the confirm handler that runs later. Text that matches none of the
    /// three targets opens nothing.
    /// </summary>
    private void OnCloudTargetSelected(object sender, EventArgs e)
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        FormHelper.Prepare(this);
        FtpDialogHolder ftpHolder;
        CosDialogHolder cosHolder;
        SmmsDialogHolder smmsHolder;
        // The selector text is read again for each test, so at most one dialog opens.
        bool isFtp = this.CloudTargetSelector.GetText() == StringTable.ays(1503846409);
        bool isCos, isSmms;
        if (isFtp)
        {
            ftpHolder = new FtpDialogHolder();
            ftpHolder.ftpForm = new FtpForm();
            ftpHolder.ftpForm.HostBox.Text = config.Set.Ftp_path;
            // The port goes into AccountBox as text and the account goes into NicknameBox.
            // SaveFtpSettings reads the same boxes back, so the two mappings must change together.
            ftpHolder.ftpForm.AccountBox.Text = config.Set.Ftp_port.ToString();
            ftpHolder.ftpForm.NicknameBox.Text = config.Set.Ftp_account;
            ftpHolder.ftpForm.PasswordBox.Text = config.Set.Ftp_password;
            ftpHolder.ftpForm.EmailBox.Text = config.Set.Ftp_address;
            ftpHolder.ftpForm.Show();
            // The handler is attached after Show. The form can only receive a click once this
            // method returns to the message loop, so no click is missed.
            ftpHolder.ftpForm.ConfirmButton.Click += new EventHandler(ftpHolder.SaveFtpSettings);
        }
        else
        {
            isCos = this.CloudTargetSelector.GetText() == StringTable.ays(1503796402);
            if (isCos)
            {
                cosHolder = new CosDialogHolder();
                cosHolder.cosForm = new CosForm();
                cosHolder.cosForm.SecretIdBox.Text = config.Set.Cos_secret_id;
                cosHolder.cosForm.SecretKeyBox.Text = config.Set.Cos_secret_key;
                cosHolder.cosForm.BucketBox.Text = config.Set.Cos_Bucket;
                cosHolder.cosForm.RegionBox.Text = config.Set.Cos_region;
                cosHolder.cosForm.PathBox.Text = config.Set.Cos_path;
                cosHolder.cosForm.Show();
                // Same pattern as the FTP branch: the holder keeps the form so SaveCosSettings can
                // read its five boxes.
                cosHolder.cosForm.SaveButton.Click += new EventHandler(cosHolder.SaveCosSettings);
            }
            else
            {
                isSmms = this.CloudTargetSelector.GetText() == StringTable.ays(1503846403);
                if (isSmms)
                {
                    smmsHolder = new SmmsDialogHolder();
                    smmsHolder.smmsForm = new AboutDialog();
                    smmsHolder.smmsForm.inputBox.Text = config.Set.smmstoken;
                    smmsHolder.smmsForm.Show();
                    smmsHolder.smmsForm.cancelButton.Click += new EventHandler(smmsHolder.SaveSmmsToken);
                }
            }
        }
    }

    private void OnSpacerResize(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Moves focus to the current tab page whenever the tab strip is pressed.
    /// </summary>
    private void OnTabMouseDown(object sender, MouseEventArgs e)
    {
        this.MainTabs.SelectedTab.Select();
    }

    private void OnOptionToggle(object sender, EventArgs e)
    {
        // Shows a fixed message on the main window, passing true as the second argument.
        SharedState.GetMainForm().ShowText(StringTable.ays(1503846431), true);
    }

    private void OnReloadSettings(object sender, EventArgs e)
    {
        // Reapplies the current settings to the form.
        this.ApplySettings();
    }

    /// <summary>
    /// Settings are applied first. Then each value label is set to its track bar's Value as decimal
    /// text, so a scale position of 80 shows "80".
    /// </summary>
    private void OnSliderValuesChanged(object sender, EventArgs e)
    {
        this.ApplySettings();
        this.ScaleValueLabel.Text = this.ScaleTrackBar.Value.ToString();
        this.QualityValueLabel.Text = this.QualityTrackBar.Value.ToString();
    }

    private void OnSpacerLoad(object sender, EventArgs e)
    {
    }

    private void OnSpacerPaint(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The type text is stored on the floating toolbar before it is laid out. Exactly one of the
    /// two layouts runs on each change.
    /// </summary>
    private void OnProxyTypeChanged(object sender, EventArgs e)
    {
        SharedState.GetMainForm().FloatingPanel.toolsMode = this.ProxyTypeSelector.GetText();
        // Only text equal to this one key gives the left stack. Every other value, including
        // unknown text, gets the top stack.
        bool matches = this.ProxyTypeSelector.GetText() == StringTable.ays(1503846502);
        if (matches)
        {
            SharedState.GetMainForm().FloatingPanel.LayoutLeftStack();
        }
        else
        {
            SharedState.GetMainForm().FloatingPanel.LayoutTopStack();
        }
    }

    private void OnStartAsyncTask(object sender, EventArgs e)
    {
        // Runs UpdateStatusText on a pool task and returns at once. The task is not awaited, so
        // this handler neither waits for it nor observes its exceptions.
        Task.Factory.StartNew(new Action(this.UpdateStatusText));
    }

    //文字识别预设框，自定义规则
    private void OnEditTextTemplate(object sender, EventArgs e)
    {
        // Copies the text-recognition scripts into the shared CustOCRTemp slot and saves before
        // the dialog is created, so the slot holds this group when the dialog opens.
        // ConfirmMathOcrTemplate copies the slot back into CustOCRTxt. Cancelling leaves
        // CustOCRTxt as it was.
        MathOcrDialogHandlers handlers = new MathOcrDialogHandlers();
        // The owner is kept so the Shown handler can copy this window's TopMost state onto the
        // dialog.
        handlers.owner = this;
        FormHelper.Prepare(this);
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        config.CustOCRTemp = config.CustOCRTxt;
        UserDataStore.ApplyOnUiThread(config);
        handlers.ocrDialog = new SkinnedDialog();
        handlers.ocrDialog.Shown += new EventHandler(handlers.SyncDialogTopMost);
        handlers.ocrDialog.Text = StringTable.ays(1503799381);
        handlers.ocrDialog.SetCurrentType(StringTable.ays(1503820803));
        handlers.ocrDialog.SaveButton.Click += new EventHandler(handlers.ConfirmMathOcrTemplate);
        // ShowDialog blocks here until the dialog closes. Confirming sets DialogResult to OK,
        // which ends the modal loop, and the Close call then runs on the already-finished dialog.
        bool confirmed = handlers.ocrDialog.ShowDialog() == DialogResult.OK;
        if (confirmed)
        {
            handlers.ocrDialog.Close();
        }
    }

    //表格识别预设框，自定义规则
    private void OnEditTableTemplate(object sender, EventArgs e)
    {
        // Follows the same sequence as the text template editor, with the working slot filled from
        // CustOCRTable and confirmed back into it. Here the dialog is created before the slot is
        // filled, and both steps finish before ShowDialog.
        TableOcrHandlers handlers = new TableOcrHandlers();
        handlers.owner = this;
        FormHelper.Prepare(this);
        handlers.tableDialog = new SkinnedDialog();
        handlers.tableDialog.Shown += new EventHandler(handlers.SyncTableTopMost);
        handlers.tableDialog.Text = StringTable.ays(1503846513);
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        // The slot must be filled and saved before ShowDialog, because the dialog edits
        // CustOCRTemp while it is open.
        config.CustOCRTemp = config.CustOCRTable;
        UserDataStore.ApplyOnUiThread(config);
        handlers.tableDialog.SetCurrentType(StringTable.ays(1503820838));
        handlers.tableDialog.SaveButton.Click += new EventHandler(handlers.ConfirmTableOcrTemplate);
        bool confirmed = handlers.tableDialog.ShowDialog() == DialogResult.OK;
        if (confirmed)
        {
            handlers.tableDialog.Close();
        }
    }

    //公式识别预设框，自定义规则
    private void OnEditMathTemplate(object sender, EventArgs e)
    {
        // Follows the same sequence for formula scripts: CustOCRMath is copied into CustOCRTemp
        // before the dialog opens, and ConfirmMathTemplate copies it back on confirm.
        MathTableHandlers handlers = new MathTableHandlers();
        handlers.owner = this;
        FormHelper.Prepare(this);
        handlers.ocrDialog = new SkinnedDialog();
        handlers.ocrDialog.Shown += new EventHandler(handlers.SyncMathTopMost);
        handlers.ocrDialog.Text = StringTable.ays(1503846470);
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        config.CustOCRTemp = config.CustOCRMath;
        UserDataStore.ApplyOnUiThread(config);
        handlers.ocrDialog.SetCurrentType(StringTable.ays(1503820796));
        handlers.ocrDialog.SaveButton.Click += new EventHandler(handlers.ConfirmMathTemplate);
        bool confirmed = handlers.ocrDialog.ShowDialog() == DialogResult.OK;
        if (confirmed)
        {
            handlers.ocrDialog.Close();
        }
    }

    //翻译预设框，自定义规则
    private void OnEditTransTemplate(object sender, EventArgs e)
    {
        // Follows the same sequence for translation scripts, moving CustOCRTrans through the
        // shared CustOCRTemp slot.
        TransOcrHandlers handlers = new TransOcrHandlers();
        handlers.owner = this;
        FormHelper.Prepare(this);
        handlers.transDialog = new SkinnedDialog();
        handlers.transDialog.Shown += new EventHandler(handlers.SyncTransTopMost);
        handlers.transDialog.Text = StringTable.ays(1503846571);
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        config.CustOCRTemp = config.CustOCRTrans;
        UserDataStore.ApplyOnUiThread(config);
        handlers.transDialog.SetCurrentType(StringTable.ays(1503817356));
        handlers.transDialog.SaveButton.Click += new EventHandler(handlers.ConfirmTransTemplate);
        bool confirmed = handlers.transDialog.ShowDialog() == DialogResult.OK;
        if (confirmed)
        {
            handlers.transDialog.Close();
        }
    }

    //分栏识别预设框，自定义规则
    private void OnEditColumnTemplate(object sender, EventArgs e)
    {
        // Follows the same sequence for column scripts, moving CustOCRColumn through CustOCRTemp.
        // Here the dialog is kept in the field named cos.
        ColumnOcrHandlers handlers = new ColumnOcrHandlers();
        handlers.owner = this;
        FormHelper.Prepare(this);
        handlers.cos = new SkinnedDialog();
        handlers.cos.Shown += new EventHandler(handlers.SyncColumnTopMost);
        handlers.cos.Text = StringTable.ays(1503846576);
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        config.CustOCRTemp = config.CustOCRColumn;
        UserDataStore.ApplyOnUiThread(config);
        handlers.cos.SetCurrentType(StringTable.ays(1503820761));
        handlers.cos.SaveButton.Click += new EventHandler(handlers.ConfirmColumnTemplate);
        bool confirmed = handlers.cos.ShowDialog() == DialogResult.OK;
        if (confirmed)
        {
            handlers.cos.Close();
        }
    }

    //重新绘制界面
    private void OnDrawTabItem(object sender, DrawItemEventArgs e)
    {
        // Fills a rectangle from (0,0) to the tab control's full width and height with black, not
        // just e.Bounds. For a 400 by 300 control, each item draw paints the whole 400 by 300
        // area.
        Graphics graphics = e.Graphics;
        SolidBrush brush = new SolidBrush(System.Drawing.Color.Black);
        RectangleF bounds = new RectangleF((float)0f, (float)0f, (float)this.MainTabs.Width, (float)this.MainTabs.Height);
        graphics.FillRectangle(brush, bounds);
    }

    private void OnSpacerEnter(object sender, EventArgs e)
    {
    }

    private void OnSpacerLeave(object sender, EventArgs e)
    {
    }

    //初始化预设框目录
    private void EnsureDirectory(string path)
    {
        // Directory.CreateDirectory also creates any missing parent folders. The existence check
        // only skips the call when the folder is already there.
        bool missing = !Directory.Exists(path);
        if (missing)
        {
            Directory.CreateDirectory(path);
        }
    }

    //初始化预设框目录内文件
    private void WriteTemplateScripts(ConfigModels.CustomScriptGroup group, string folder, string type)
    {
        // Writes one file per script item. Each path is built from the folder, two fixed strings,
        // the type text and the item's text, and the item's Custom_script is the file content. An
        // empty group writes nothing, and two items with the same text both write to the same
        // path.
        for (int i = 0; i < group.CustomItem.Count; i++)
        {
            string path = folder + StringTable.ays(1503819831) + type + StringTable.ays(1503846533) + group.CustomItem[i].text;
            TextFileIO.WriteAllText(path, group.CustomItem[i].Custom_script);
        }
    }

    //搜索脚本目录
    private void OnChooseTemplateFolder(object sender, EventArgs e)
    {
        // Asks for a base folder and exports every script group under it. Six folders are made
        // from the base path plus a fixed suffix each; the first is only created. The text,
        // column, table, formula and translation groups go into the other five, in that order.
        FormHelper.Prepare(this);

        Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog commonOpenFileDialog = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog();
        commonOpenFileDialog.IsFolderPicker = true;
        commonOpenFileDialog.Title = StringTable.ays(1503806956);
        // The picker starts in the machine's Program Files folder.
        commonOpenFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

        bool chosen = commonOpenFileDialog.ShowDialog() == Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult.Ok;
        if (chosen)
        {
            // The configuration is loaded only after a folder is chosen, so cancelling writes
            // nothing.
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            string path = commonOpenFileDialog.FileName;
            string param = path + StringTable.ays(1503846546);
            this.EnsureDirectory(param);
            string param2 = path + StringTable.ays(1503846627);
            this.EnsureDirectory(param2);
            this.WriteTemplateScripts(config.CustOCRTxt, param2, StringTable.ays(1503820803));
            string param3 = path + StringTable.ays(1503846602);
            this.EnsureDirectory(param3);
            this.WriteTemplateScripts(config.CustOCRColumn, param3, StringTable.ays(1503820761));
            string param4 = path + StringTable.ays(1503846609);
            this.EnsureDirectory(param4);
            this.WriteTemplateScripts(config.CustOCRTable, param4, StringTable.ays(1503820803));
            string param5 = path + StringTable.ays(1503846712);
            this.EnsureDirectory(param5);
            this.WriteTemplateScripts(config.CustOCRMath, param5, StringTable.ays(1503820803));
            string param6 = path + StringTable.ays(1503846671);
            this.EnsureDirectory(param6);
            this.WriteTemplateScripts(config.CustOCRTrans, param6, StringTable.ays(1503817356));
        }
    }

    private void OnChooseImagePath(object sender, EventArgs e)
    {
        // Any exception raised by these steps is caught and ignored.
        try
        {
            // Topmost is turned off while the folder picker is open and turned back on after it
            // returns, whether or not a folder was chosen.
            this.TopMost = false;
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            FormHelper.Prepare(this);

            Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog commonOpenFileDialog = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog();
            commonOpenFileDialog.IsFolderPicker = true;
            commonOpenFileDialog.Title = StringTable.ays(1503806956);
            commonOpenFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

            Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult result = commonOpenFileDialog.ShowDialog();
            bool chosen = result == Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult.Ok;
            if (chosen)
            {
                this.ImagePathTextBox.Text = commonOpenFileDialog.FileName;
                // The chosen folder is shown in the box first, and ImgPath is taken from that box,
                // so both hold the same path.
                config.Set.ImgPath = this.ImagePathTextBox.Text;
                UserDataStore.ApplyOnUiThread(config);
            }
            this.TopMost = true;
        }
        catch (Exception)
        {
        }
    }

    private void OnReloadIcons(object sender, EventArgs e)
    {
        // Does the same work as OnReloadSettings and reapplies the settings.
        this.ApplySettings();
    }

    protected override void Dispose(bool disposing)
    {
        // Components is released only on an explicit dispose. When disposing is false, only the
        // base class cleanup runs.
        bool release = disposing && this.Components != null;
        if (release)
        {
            this.Components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Holds the FTP upload dialog and writes its boxes back on confirm.
    /// </summary>
    private sealed class FtpDialogHolder
    {
        /// <summary>
        /// Set by OnCloudTargetSelected before the form is shown, so it is filled by the time the
        /// confirm handler runs.
        /// </summary>
        public FtpForm ftpForm;

        /// <summary>
        /// Reads all five boxes into the stored configuration, saves it, then closes the dialog.
        /// The port box text is converted with ShellExtensions.ToInt32.
        /// </summary>
        public void SaveFtpSettings(object sender, EventArgs e)
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            // Same box-to-field mapping as the dialog was filled with: the port sits in AccountBox and
            // the account in NicknameBox.
            config.Set.Ftp_path = this.ftpForm.HostBox.Text;
            config.Set.Ftp_port = ShellExtensions.ToInt32(this.ftpForm.AccountBox.Text);
            config.Set.Ftp_account = this.ftpForm.NicknameBox.Text;
            config.Set.Ftp_password = this.ftpForm.PasswordBox.Text;
            config.Set.Ftp_address = this.ftpForm.EmailBox.Text;
            UserDataStore.ApplyOnUiThread(config);
            this.ftpForm.Close();
        }
    }

    /// <summary>
    /// Holds the COS upload dialog and writes its boxes back on save.
    /// </summary>
    private sealed class CosDialogHolder
    {
        /// <summary>
        /// Set by OnCloudTargetSelected before the form is shown and read when the save button is
        /// clicked.
        /// </summary>
        public CosForm cosForm;

        /// <summary>
        /// Copies the five boxes into the COS fields of the stored configuration, saves it, then
        /// closes the dialog.
        /// </summary>
        public void SaveCosSettings(object sender, EventArgs e)
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            config.Set.Cos_secret_id = this.cosForm.SecretIdBox.Text;
            config.Set.Cos_secret_key = this.cosForm.SecretKeyBox.Text;
            config.Set.Cos_Bucket = this.cosForm.BucketBox.Text;
            config.Set.Cos_region = this.cosForm.RegionBox.Text;
            config.Set.Cos_path = this.cosForm.PathBox.Text;
            UserDataStore.ApplyOnUiThread(config);
            this.cosForm.Close();
        }
    }

    /// <summary>
    /// Holds the SM.MS token dialog and writes the token back on save.
    /// </summary>
    private sealed class SmmsDialogHolder
    {
        /// <summary>
        /// Set by OnCloudTargetSelected before the form is shown and read by SaveSmmsToken.
        /// </summary>
        public AboutDialog smmsForm;

        /// <summary>
        /// Stores the input box text as the token, saves the configuration, then closes the dialog.
        /// </summary>
        public void SaveSmmsToken(object sender, EventArgs e)
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            config.Set.smmstoken = this.smmsForm.inputBox.Text;
            UserDataStore.ApplyOnUiThread(config);
            this.smmsForm.Close();
        }
    }

    /// <summary>
    /// The text-recognition script list dialog and its confirm handler.
    /// </summary>
    private sealed class MathOcrDialogHandlers
    {
        /// <summary>
        /// Read only by the Shown handler, to copy the settings window's TopMost state.
        /// </summary>
        public SettingsForm owner;

        public SkinnedDialog ocrDialog;

        public void SyncDialogTopMost(object sender, EventArgs e)
        {
            // The dialog takes the settings window's topmost state, so it is not hidden behind it.
            this.ocrDialog.TopMost = this.owner.TopMost;
        }

        public void ConfirmMathOcrTemplate(object sender, EventArgs e)
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            // The dialog edits the working copy in CustOCRTemp; confirming copies it back into
            // the group it was taken from.
            config.CustOCRTxt = config.CustOCRTemp;
            UserDataStore.ApplyOnUiThread(config);
            // Setting DialogResult on the modal dialog ends ShowDialog in OnEditTextTemplate with
            // OK.
            this.ocrDialog.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// The table-recognition script list dialog and its confirm handler.
    /// </summary>
    private sealed class TableOcrHandlers
    {
        /// <summary>
        /// Read only by SyncTableTopMost when the dialog is shown.
        /// </summary>
        public SettingsForm owner;

        public SkinnedDialog tableDialog;

        public void SyncTableTopMost(object sender, EventArgs e)
        {
            // The dialog takes the settings window's topmost state, so it is not hidden behind it.
            this.tableDialog.TopMost = this.owner.TopMost;
        }

        public void ConfirmTableOcrTemplate(object sender, EventArgs e)
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            // The dialog edits the working copy in CustOCRTemp; confirming copies it back into
            // the group it was taken from.
            config.CustOCRTable = config.CustOCRTemp;
            UserDataStore.ApplyOnUiThread(config);
            // Ends ShowDialog in OnEditTableTemplate with OK after the table group has been saved.
            this.tableDialog.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// The formula-recognition script list dialog and its confirm handler.
    /// </summary>
    private sealed class MathTableHandlers
    {
        /// <summary>
        /// Read only by SyncMathTopMost when the dialog is shown.
        /// </summary>
        public SettingsForm owner;

        public SkinnedDialog ocrDialog;

        public void SyncMathTopMost(object sender, EventArgs e)
        {
            // The dialog takes the settings window's topmost state, so it is not hidden behind it.
            this.ocrDialog.TopMost = this.owner.TopMost;
        }

        public void ConfirmMathTemplate(object sender, EventArgs e)
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            // The dialog edits the working copy in CustOCRTemp; confirming copies it back into
            // the group it was taken from.
            config.CustOCRMath = config.CustOCRTemp;
            UserDataStore.ApplyOnUiThread(config);
            // Ends ShowDialog in OnEditMathTemplate with OK after the formula group has been
            // saved.
            this.ocrDialog.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// The translation script list dialog and its confirm handler.
    /// </summary>
    private sealed class TransOcrHandlers
    {
        /// <summary>
        /// Read only by SyncTransTopMost when the dialog is shown.
        /// </summary>
        public SettingsForm owner;

        public SkinnedDialog transDialog;

        public void SyncTransTopMost(object sender, EventArgs e)
        {
            // The dialog takes the settings window's topmost state, so it is not hidden behind it.
            this.transDialog.TopMost = this.owner.TopMost;
        }

        public void ConfirmTransTemplate(object sender, EventArgs e)
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            // The dialog edits the working copy in CustOCRTemp; confirming copies it back into
            // the group it was taken from.
            config.CustOCRTrans = config.CustOCRTemp;
            UserDataStore.ApplyOnUiThread(config);
            // Ends ShowDialog in OnEditTransTemplate with OK after the translation group has been
            // saved.
            this.transDialog.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// The column-recognition script list dialog and its confirm handler.
    /// </summary>
    private sealed class ColumnOcrHandlers
    {
        /// <summary>
        /// Read only by SyncColumnTopMost when the dialog is shown.
        /// </summary>
        public SettingsForm owner;

        /// <summary>
        /// Holds the column dialog; both SyncColumnTopMost and ConfirmColumnTemplate reach it
        /// through this field.
        /// </summary>
        public SkinnedDialog cos;

        public void SyncColumnTopMost(object sender, EventArgs e)
        {
            // The dialog takes the settings window's topmost state, so it is not hidden behind it.
            this.cos.TopMost = this.owner.TopMost;
        }

        public void ConfirmColumnTemplate(object sender, EventArgs e)
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            // The dialog edits the working copy in CustOCRTemp; confirming copies it back into
            // the group it was taken from.
            config.CustOCRColumn = config.CustOCRTemp;
            UserDataStore.ApplyOnUiThread(config);
            // Ends ShowDialog in OnEditColumnTemplate with OK after the column group has been
            // saved.
            this.cos.DialogResult = DialogResult.OK;
        }
    }
}
