/*
 * Part of the main window: it turns command strings into actions, checks for updates, saves UI
 * choices to the user configuration and drives OCR. A recognition request goes from
 * BeginRecognition to RunRecognition, which captures input with the Player in the way the mode
 * string selects and then starts a ResultPresenter on a new worker thread. Recognize,
 * RecognizeText and RecognizeColumn each pick an OcrEngines call, or a custom script from the
 * configuration, by comparing the mode with string-table values. The latest OCR outputs are kept
 * in three static slots shared by every instance. When IsLanguageMatch is false, text and table
 * recognition fall back to the local engine under a usage quota.
 */
using AutoUpdaterDotNET;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using VelnoVel;

public sealed partial class MainForm : CaptionForm
{
    /// <summary>
    /// Win32 ShowWindow; nCmdShow is a show-state code passed through unchanged.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

    /// <summary>
    /// Win32 call that sets a process's minimum and maximum working-set sizes; passing -1 for both
    /// asks Windows to trim the working set.
    /// </summary>
    [DllImport("kernel32.dll")]
    public static extern int SetProcessWorkingSetSize(IntPtr process, int minimumSize, int maximumSize);

    /// <summary>
    /// Win32 call that asks Windows to bring the given window to the foreground.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern bool SetForegroundWindow(IntPtr hWnd);

    /// <summary>
    /// Compares the command with a fixed series of string-table values and runs only the first
    /// branch that matches. A command that matches none does nothing. Only the run branch uses
    /// callback, which is wrapped in a TimedAction together with this form.
    /// </summary>
    public void HandleCommand(string command, Action callback)
    {
        // The TimedAction is built for every command, even those that never read it.
        TimedAction timedAction = new TimedAction();
        timedAction.mainForm = this;
        timedAction.action = callback;
        if (command == StringTable.Get(1503795708))
        {
            this.ClearWorkspace();
            return;
        }
        if (command == StringTable.Get(1503795659))
        {
            try
            {
                // Opens the entry assembly's folder with the program named by the string table. A
                // missing folder shows an error box with the path, and any exception shows an
                // error box with its message.
                string location = Assembly.GetEntryAssembly().Location;
                string directoryName = Path.GetDirectoryName(location);
                if (!string.IsNullOrEmpty(directoryName) && Directory.Exists(directoryName))
                {
                    // The path is wrapped in quotes so that a folder with spaces arrives as a
                    // single argument.
                    Process.Start(StringTable.Get(1503795674), "\"" + directoryName + "\"");
                    return;
                }
                else
                {
                    MessageBox.Show(StringTable.Get(1503795757) + directoryName, StringTable.Get(1503795762), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(StringTable.Get(1503795725) + ex.Message, StringTable.Get(1503795762), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }
        // ReadyToRun acts as a one-shot gate. The first call clears it and runs StartAndShow on a
        // task, so any call made before it is set again takes the other branch. That branch passes
        // a message to RunUiTask and runs a non-null callback on the form's thread.
        if (command == StringTable.Get(1503793638))
        {
            if (this.ReadyToRun)
            {
                this.ReadyToRun = false;
                Task.Factory.StartNew(new Action(timedAction.StartAndShow));
                return;
            }
            else
            {
                ShellExtensions.RunUiTask(StringTable.Get(1503795818));
                if (timedAction.action != null)
                {
                    // Invoke blocks until the callback has finished on the UI thread.
                    base.Invoke(new Action(timedAction.InvokeTimedAction));
                    return;
                }
                else
                {
                    return;
                }
            }
        }
        if (command == StringTable.Get(1503795779))
        {
            // true makes StartAutoUpdate report when no update is found.
            this.StartAutoUpdate(true);
            return;
        }
        if (command == StringTable.Get(1503795794))
        {
            // Opens a URL built from the server address and a fixed path; Process.Start hands it
            // to the shell.
            Process.Start(SharedState.GetServerAddress() + StringTable.Get(1503795873));
            return;
        }
        if (command == StringTable.Get(1503795851))
        {
            // PreviewForm is static, so one preview window is created on first use and then
            // re-shown and activated. Show(this) makes this form its owner.
            FormHelper.Prepare(this);
            if (MainForm.PreviewForm == null)
            {
                MainForm.PreviewForm = new ImagePairForm();
                MainForm.PreviewForm.Show(this);
                return;
            }
            else
            {
                MainForm.PreviewForm.Show();
                MainForm.PreviewForm.Activate();
                return;
            }
        }
        if (command == StringTable.Get(1503794028))
        {
            this.ExitApplication(false);
        }
    }

    /// <summary>
    /// Picks one of two update feeds by process bitness. A 64-bit process uses one feed; a 32-bit
    /// process uses the other, even on 64-bit Windows.
    /// </summary>
    private void StartAutoUpdate(bool showWhenLatest)
    {
        if (Environment.Is64BitProcess)
        {
            AutoUpdater.Start(StringTable.Get(1503795866));
        }
        else
        {
            AutoUpdater.Start(StringTable.Get(1503795913));
        }
        // The non-short-circuit & still evaluates both sides; the message appears only when no
        // update is flagged and showWhenLatest is true.
        if (!AutoUpdater.IsUpdateAvailable & showWhenLatest)
        {
            // The message goes through the main form returned by SharedState, not necessarily this
            // instance.
            SharedState.GetMainForm().Logger.ShowMessage(StringTable.Get(1503796006));
        }
    }

    private void OnUpdateInfo(UpdateInfoEventArgs args)
    {
        if (args != null)
        {
            // A no-update result clears the pending flag and stops, and every other non-null
            // result goes on to DownloadUpdate.
            if (!args.IsUpdateAvailable)
            {
                this.PendingUpdateCheck = false;
                return;
            }
            else
            {
                // AutoUpdater.DownloadUpdate starts the download of the update just reported.
                AutoUpdater.DownloadUpdate();
                return;
            }
        }
        else
        {
            // A null result shows an info message and leaves PendingUpdateCheck unchanged.
            ShellExtensions.ShowInfoMessage(StringTable.Get(1503795981));
            return;
        }
    }

    /// <summary>
    /// Fetches the update manifest, records its version and url in RuntimeState, and returns true
    /// only when the local version from DefaultKeys.GetDefaultKey is lower than the manifest
    /// version. Any exception returns false: a failed request, bad JSON, a null manifest, or a
    /// version string that Version cannot parse.
    /// </summary>
    public static bool IsNewerVersionAvailable()
    {
        bool result;
        try
        {
            string s = FetchUpdateInfo();
            UpdateManifest manifest = JsonConvert.DeserializeObject<UpdateManifest>(s);
            // Both values are stored before any version is parsed, so they stay set even when a
            // later step throws.
            RuntimeState.CurrentUser = manifest.version;
            RuntimeState.CurrentProfile = manifest.url;
            Version version = new Version(manifest.version);
            Version version2 = new Version(DefaultKeys.GetDefaultKey());
            // Example: local 1.2.0 against manifest 1.3 gives -1, so the result is true. Equal or
            // higher local versions give 0 or 1, so false. Version treats a missing part as -1, so
            // a manifest "1.3" counts as lower than a local "1.3.0".
            int num = version2.CompareTo(version);
            if (num >= 0)
            {
                result = false;
            }
            else
            {
                result = true;
            }
        }
        catch
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// UTF-8 URL-encodes the value and then swaps every occurrence of one string-table token for
    /// another in the encoded text. HttpUtility.UrlEncode writes spaces as + and uses lowercase hex
    /// escapes. A null value gives null from UrlEncode, so the Replace call throws.
    /// </summary>
    public static string EncodeUrlParam(string value)
    {
        string text = HttpUtility.UrlEncode(value, Encoding.UTF8);
        text = text.Replace(StringTable.Get(1503799098), StringTable.Get(1503799090));
        return text;
    }

    /// <summary>
    /// Builds the update query and sends a single request with a fixed user agent and referer,
    /// keep-alive on and UTF-8 encoding, then returns the response body as text. The platform value
    /// is chosen by operating-system bitness. StartAutoUpdate uses process bitness instead, so a
    /// 32-bit process on 64-bit Windows gets the 64-bit value here.
    /// </summary>
    public static string FetchUpdateInfo()
    {
        string text = StringTable.Get(1503795988);
        if (Environment.Is64BitOperatingSystem)
        {
            text = StringTable.Get(1503796065);
        }
        text = MainForm.EncodeUrlParam(text);
        HttpClientHelper helper = new HttpClientHelper();
        RequestOptions options = new RequestOptions();
        // The server address, a fixed path and the encoded platform value are joined as they are,
        // with no separator added here.
        options.SetUrl(SharedState.GetServerAddress() + StringTable.Get(1503796094) + text);
        options.SetUserAgent(StringTable.Get(1503796063));
        options.SetReferer(StringTable.Get(1503801726));
        options.SetKeepAlive(true);
        options.SetRequestEncoding(Encoding.UTF8);
        options.SetCachePolicy(ResponseFormat.Text);
        // Any exception from Send reaches the caller; IsNewerVersionAvailable turns it into false.
        RequestOptions request = options;
        return helper.Send(request, false, false).GetHtml();
    }

    /// <summary>
    /// Copies the current UI state into a loaded configuration and hands it to
    /// UserDataStore.ApplyOnUiThread. Every listed setting is written on each call, whether or not
    /// it changed.
    /// </summary>
    public void ApplySettings()
    {
        // All edits below go on this one object until ApplyOnUiThread receives it at the end.
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        config.Set.AfterTopmost = this.TopmostOption.GetChecked();
        config.Form.OCR.OCRLanguagle = this.OcrLanguageBox.GetText();
        config.Form.OCR.OCRPuncuntion = this.GetOcrPunctuation();
        config.Form.OCR.OCRStatus = this.GetOcrStatus();
        config.Form.OCR.OCRInterface = this.GetOcrInterface();
        config.Form.Trans.TransPuncuntion = this.GetTransPunctuation();
        // Each toggle is stored as one of two string-table values, the first when the toggle is
        // active. These assignments come after the punctuation getters, so the toggle state is
        // what is finally stored.
        if (this.OcrPunctuationOption.IsActive)
        {
            config.Form.OCR.OCRPuncuntion = StringTable.Get(1503797373);
        }
        else
        {
            config.Form.OCR.OCRPuncuntion = StringTable.Get(1503795461);
        }
        if (this.FirstToggle.IsActive)
        {
            config.Form.Trans.TransPuncuntion = StringTable.Get(1503797373);
        }
        else
        {
            config.Form.Trans.TransPuncuntion = StringTable.Get(1503795461);
        }
        if (this.DetectionOption.IsActive)
        {
            config.Form.Trans.Detection = StringTable.Get(1503796137);
        }
        else
        {
            config.Form.Trans.Detection = StringTable.Get(1503796132);
        }
        config.Form.Trans.ToLanguagle = this.TransLanguageBox.GetText();
        config.Form.IsPreImg = this.IsPreviewImage();
        // Only one mode is current, so at most one of AfterMathpreview and AfterTrans is true. Any
        // other mode stores false for both.
        config.Set.AfterMathpreview = (this.CurrentMode == PlaybackMode.MathPreview);
        config.Set.AfterTrans = (this.CurrentMode == PlaybackMode.Translate);
        // The floating panel's position and tools mode are saved so that both can be restored from
        // the configuration.
        config.Set.PanelLocation = this.FloatingPanel.Location;
        config.Set.ToolsMode = this.FloatingPanel.toolsMode;
        UserDataStore.ApplyOnUiThread(config);
    }

    /// <summary>
    /// Shows the main window, greys both speaker indicators and sets the caption. It then hides the
    /// window unless the active ScreenCatcher target equals one string-table value; in that case
    /// the target is cleared and the window stays shown. RunRecognition is called in both cases.
    /// </summary>
    public void BeginRecognition(string mode)
    {
        this.ShowMainWindow();
        this.HoverPanel.Image = IconFactory2.SpeakerIcon(Color.Gray);
        this.SecondaryIndicator.Image = IconFactory2.SpeakerIcon(Color.Gray);
        this.Text = StringTable.Get(1503795420);
        if (ScreenCatcher.GetActiveTarget() == StringTable.Get(1503818456))
        {
            ScreenCatcher.SetActiveTarget(string.Empty);
        }
        else
        {
            this.HideMainWindow();
        }
        this.RunRecognition(mode);
    }

    /// <summary>
    /// Fills a ResultPresenter with this form, the mode and a fresh configuration, captures input
    /// as the mode selects, and starts the presenter on a new thread. Every early return leaves no
    /// worker started and no loading animation shown. A mode matching none of the compared values
    /// captures nothing but still starts the worker with both images and image null.
    /// </summary>
    private void RunRecognition(string mode)
    {
        ResultPresenter presenter = new ResultPresenter();
        presenter.mainForm = this;
        presenter.mode = mode;
        presenter.profile = UserDataStore.LoadOrCreateConfig();
        // pickColor is true only when Set.GetColor equals one string-table value, and it is passed
        // to every capture call that takes it.
        bool pickColor = true;
        if (presenter.profile.Set.GetColor == StringTable.Get(1503796159))
        {
            pickColor = true;
        }
        else
        {
            pickColor = false;
        }
        // Both inputs start as null: batch mode fills only images, and the other modes fill only
        // image.
        presenter.images = null;
        presenter.image = null;
        if (presenter.mode == StringTable.Get(1503794306))
        {
            presenter.images = this.Player.SelectImageBatch();
            if (presenter.images == null)
            {
                return;
            }
        }
        else
        {
            if (presenter.mode == StringTable.Get(1503796105))
            {
                // CaptureFileOrList also returns a text through out. One value of it records the
                // image with UsageTracker and stops here. A null image is otherwise allowed to
                // continue only when the active tool equals one particular value.
                presenter.image = this.Player.CaptureFileOrList(pickColor, out string text);
                if (text == StringTable.Get(1503819540))
                {
                    UsageTracker.Record(presenter.image);
                    return;
                }
                else
                {
                    if (presenter.image == null && ScreenCatcher.GetActiveTool() != StringTable.Get(1503819792))
                    {
                        return;
                    }
                }
            }
            else
            {
                if (presenter.mode == StringTable.Get(1503796100))
                {
                    // The two preview modes differ only in the second argument passed to
                    // CaptureWithPreview.
                    presenter.image = this.Player.CaptureWithPreview(pickColor, false);
                    if (presenter.image == null)
                    {
                        return;
                    }
                }
                else
                {
                    if (presenter.mode == StringTable.Get(1503794335))
                    {
                        presenter.image = this.Player.CaptureWithPreview(pickColor, true);
                        if (presenter.image == null)
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (presenter.mode == StringTable.Get(1503815247))
                        {
                            presenter.image = this.Player.CaptureRegionImage(pickColor);
                            if (presenter.image == null)
                            {
                                return;
                            }
                        }
                        else
                        {
                            if (presenter.mode == StringTable.Get(1503820882))
                            {
                                // Set.OCRIsCross becomes CaptureWithOverlay's second argument.
                                bool isCross = presenter.profile.Set.OCRIsCross;
                                if (isCross)
                                {
                                    presenter.image = this.Player.CaptureWithOverlay(pickColor, true);
                                }
                                else
                                {
                                    presenter.image = this.Player.CaptureWithOverlay(pickColor, false);
                                }
                                if (presenter.image == null)
                                {
                                    return;
                                }
                                else
                                {
                                    // ApplyActiveTool runs with the tool chosen during the overlay
                                    // capture. One tool value then ends here, so the tool is
                                    // applied but no recognition worker starts.
                                    this.ApplyActiveTool(ScreenCatcher.GetActiveTool());
                                    if (ScreenCatcher.GetActiveTool() == StringTable.Get(1503819966))
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Memory is trimmed before the new work starts. startTime holds the current time as a
        // TimeSpan of ticks.
        this.TrimMemory();
        this.startTime = new TimeSpan(DateTime.Now.Ticks);
        this.PlayLoadingAnimation(presenter.profile);
        // WorkerThread is replaced by a new thread on each run; any earlier thread is neither
        // joined nor stopped here.
        this.WorkerThread = new Thread(new ThreadStart(presenter.PresentResult));
        this.WorkerThread.Start();
    }

    /// <summary>
    /// Compares the MD5 hex digest of ApiKeys.UserLevel with the digest of a string-table value, so
    /// the result is true when the two strings are equal. The three recognition methods use it to
    /// choose between their selectable engines and the restricted path.
    /// </summary>
    private bool IsLanguageMatch()
    {
        string text = OcrEngines.ComputeMd5Hex(ApiKeys.UserLevel);
        string text2 = OcrEngines.ComputeMd5Hex(StringTable.Get(1503793421));
        bool result;
        if (text == text2)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Runs text OCR with the engine the mode names and returns the text; blocks gets whatever that
    /// engine outputs. Modes containing the custom marker use the matching CustOCRTxt script,
    /// except one value that goes to the Aka engine. Other modes use the named engine only when
    /// IsLanguageMatch is true; otherwise the local engine runs under OcrQuota.
    /// </summary>
    public string Recognize(string mode, Image image, out List<TextBlock> blocks, bool skipResultStore)
    {
        // A null OCR status is replaced by a default before any engine reads it.
        if (this.GetOcrStatus() == null)
        {
            this.SetOcrStatus(StringTable.Get(1503796127));
        }
        // blocks stays null when no branch assigns it, for example with an unknown mode.
        blocks = null;
        string text = string.Empty;
        if (mode.Contains(StringTable.Get(1503799166)))
        {
            if (mode.Contains(StringTable.Get(1503796206)))
            {
                text = OcrEngines.RecognizeLinesWithAka(image, this.GetOcrStatus(), out blocks);
            }
            else
            {
                ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
                // Items are scanned in order and the first whose text matches wins. With no match,
                // text stays empty and blocks stays null.
                for (int i = 0; i < config.CustOCRTxt.CustomItem.Count; i++)
                {
                    // The mode with every marker occurrence removed must equal the item's text
                    // exactly.
                    if (mode.Replace(StringTable.Get(1503799166), string.Empty) == config.CustOCRTxt.CustomItem[i].text)
                    {
                        text = OcrEngines.RecognizeWithScript(image, this.GetOcrStatus(), config.CustOCRTxt.CustomItem[i].Custom_script, this.OcrLanguageBox.GetText(), out blocks);
                        break;
                    }
                }
            }
        }
        else
        {
            if (this.IsLanguageMatch())
            {
                // Several mode values lead to the same engine call. The balance-checked mode
                // returns a fixed message without calling any engine when ApiKeys.Balance converts
                // to zero or less.
                if (mode == StringTable.Get(1503796221))
                {
                    if (ShellExtensions.ToInt32(ApiKeys.Balance) <= 0)
                    {
                        text = StringTable.Get(1503796544);
                    }
                    else
                    {
                        text = OcrEngines.RecognizeLinesWithAsc(image, this.GetOcrStatus(), out blocks);
                    }
                }
                else if (mode == StringTable.Get(1503796172))
                {
                    text = OcrEngines.RecognizeLinesWithAsc(image, this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796185))
                {
                    text = OcrEngines.RecognizeLinesWithAka(image, this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796265))
                {
                    text = OcrEngines.RecognizeLocalLines(image, this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796281))
                {
                    text = OcrEngines.RecognizeHuaweiText(image, this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796232))
                {
                    text = OcrEngines.RecognizeSougouText(image, this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796231))
                {
                    text = OcrEngines.RecognizeSogouText(image, this.GetTranslationEngineName(), this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796246))
                {
                    text = OcrEngines.RecognizeXunfei(image, this.GetTranslationEngineName(), this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796325))
                {
                    text = OcrEngines.RecognizeXunfeiGeneral(image, this.GetTranslationEngineName(), this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796340))
                {
                    text = OcrEngines.RecognizeHeheService(image, this.GetTranslationEngineName(), this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796291))
                {
                    text = OcrEngines.RecognizeXunfeiGeneral(image, this.GetTranslationEngineName(), this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796306))
                {
                    text = OcrEngines.RecognizeXunfei(image, this.GetTranslationEngineName(), this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796387))
                {
                    text = OcrEngines.RecognizeTencentText(image, this.GetTableEngineName(), this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796402))
                {
                    text = OcrEngines.RecognizeTencentText(image, this.GetTableEngineName(), this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796367))
                {
                    text = OcrEngines.RecognizeHandwritingTencent(image, this.GetTableEngineName(), this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796382))
                {
                    text = OcrEngines.RecognizeYoudaoText(image, this.GetColumnEngineName(), this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796461))
                {
                    text = OcrEngines.RecognizeTencentText(image, this.GetTableEngineName(), this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796474))
                {
                    text = OcrEngines.RecognizeHandwritingTencent(image, this.GetTableEngineName(), this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503795510))
                {
                    text = OcrEngines.RecognizeLocalLines(image, this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796429))
                {
                    text = OcrEngines.RecognizeBaiduText(image, this.GetOcrEngineName(), this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796446))
                {
                    // This mode takes two steps: an async call returns JSON, then ParseJsonResult
                    // turns that JSON into text and assigns blocks again, replacing the first
                    // call's blocks.
                    string s = OcrEngines.RecognizeAsyncJson(image, this.GetOcrEngineName(), this.GetOcrStatus(), out blocks);
                    text = OcrEngines.ParseJsonResult(s, this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796519))
                {
                    text = OcrEngines.RecognizeWithBaidu(image, this.GetOcrEngineName(), this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796534))
                {
                    text = OcrEngines.RecognizeWithBaidu(image, this.GetOcrEngineName(), this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796487))
                {
                    text = OcrEngines.RecognizeWithBaidu(image, this.GetOcrEngineName(), this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796590))
                {
                    text = OcrEngines.RecognizeBaiduHandwriting(image, this.GetOcrEngineName(), this.GetOcrStatus(), out blocks);
                }
                else if (mode == StringTable.Get(1503796607))
                {
                    text = OcrEngines.RecognizeWithCustomScript(image, this.GetOcrStatus(), out blocks);
                }
            }
            else
            {
                // The text OCR interface setting is forced to the local value and saved only when
                // it differs. The quota then decides. At the limit, a message runs and the
                // returned text reports the limit. Below it, the local engine runs, one use is
                // recorded, and the used count and the limit are shown.
                ConfigModels.AppConfiguration config2 = UserDataStore.LoadOrCreateConfig();
                if (config2.Interface.TxtOCR != StringTable.Get(1503795510))
                {
                    config2.Interface.TxtOCR = StringTable.Get(1503795510);
                    UserDataStore.ApplyOnUiThread(config2);
                }
                if (!this.OcrQuota.CanUse())
                {
                    ShellExtensions.RunUiTask(StringTable.Get(1503796661));
                    text = string.Format(StringTable.Get(1503796718), this.OcrQuota.GetLimit());
                }
                else
                {
                    text = OcrEngines.RecognizeLocalLines(image, this.GetOcrStatus(), out blocks);
                    this.OcrQuota.RecordUse();
                    string obj = string.Format(StringTable.Get(1503796787), this.OcrQuota.GetUsageCount(), this.OcrQuota.GetLimit());
                    ShellExtensions.RunOnUiThread(obj);
                }
            }
        }
        // The stored results come from the helper's latest plain, CSV and JSON output, not from
        // the returned text. With cover on, each is prefixed with the OcrEditor text and the
        // separator.
        if (!skipResultStore)
        {
            ConfigModels.AppConfiguration config3 = UserDataStore.LoadOrCreateConfig();
            if (config3.Set.IsCover || this.ForceCover)
            {
                MainForm.SetOcrResult(this.OcrEditor.GetBodyText() + StringTable.Get(1503817065) + OcrEngines.GetPlainResult());
                MainForm.SetTableResult(this.OcrEditor.GetBodyText() + StringTable.Get(1503817065) + OcrEngines.GetCsvResult());
                MainForm.SetColumnResult(this.OcrEditor.GetBodyText() + StringTable.Get(1503817065) + OcrEngines.GetJsonResult());
            }
            else
            {
                MainForm.SetOcrResult(OcrEngines.GetPlainResult());
                MainForm.SetTableResult(OcrEngines.GetCsvResult());
                MainForm.SetColumnResult(OcrEngines.GetJsonResult());
            }
        }
        return text;
    }

    private string ReverseJoinPath(string value)
    {
        // Splits on the separator, reverses the parts and rejoins them, but the first two reversed
        // parts are joined with no separator between them. With the separator shown as /, "a/b/c"
        // becomes "cb/a" and "a/b" becomes "ba". An empty string gives one empty part and returns
        // empty. Text that ends with the separator has an empty first part, so "a/b/c/" becomes
        // "c/b/a".
        string[] array = value.Split(new string[]
        {
            StringTable.Get(1503817065)
        }, StringSplitOptions.None);
        Array.Reverse(array);
        string text = string.Empty;
        for (int i = 0; i < array.Length; i++)
        {
            if (i <= 1)
            {
                text += array[i];
            }
            else
            {
                text = text + StringTable.Get(1503817065) + array[i];
            }
        }
        return text;
    }

    /// <summary>
    /// The static result slots are shared by all instances and threads; the last write wins.
    /// </summary>
    public static void SetOcrResult(string value)
    {
        MainForm.OcrResult = value;
    }

    public static string GetOcrResult()
    {
        return MainForm.OcrResult;
    }

    public static void SetTableResult(string value)
    {
        MainForm.TableResult = value;
    }

    public static string GetTableResult()
    {
        return MainForm.TableResult;
    }

    public static void SetColumnResult(string value)
    {
        MainForm.ColumnResult = value;
    }

    public static string GetColumnResult()
    {
        return MainForm.ColumnResult;
    }

    /// <summary>
    /// Runs table OCR and returns text only. Unlike Recognize, it produces no blocks and leaves the
    /// stored results untouched. Custom modes look up CustOCRTable. Other modes run the named
    /// engine when IsLanguageMatch is true; otherwise they take the local path under TableQuota,
    /// after Interface.TableOCR is forced to the local value.
    /// </summary>
    private string RecognizeText(string mode, Image image)
    {
        string result = string.Empty;
        if (mode.Contains(StringTable.Get(1503799166)))
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            for (int i = 0; i < config.CustOCRTable.CustomItem.Count; i++)
            {
                if (mode.Replace(StringTable.Get(1503799166), string.Empty) == config.CustOCRTable.CustomItem[i].text)
                {
                    result = OcrEngines.RecognizeWithScript(image, config.CustOCRTable.CustomItem[i].Custom_script);
                    break;
                }
            }
        }
        else
        {
            if (!this.IsLanguageMatch())
            {
                ConfigModels.AppConfiguration config2 = UserDataStore.LoadOrCreateConfig();
                if (config2.Interface.TableOCR != StringTable.Get(1503795510))
                {
                    config2.Interface.TableOCR = StringTable.Get(1503795510);
                    UserDataStore.ApplyOnUiThread(config2);
                }
                if (!this.TableQuota.CanUse())
                {
                    ShellExtensions.RunUiTask(StringTable.Get(1503796661));
                    result = string.Format(StringTable.Get(1503796718), this.TableQuota.GetLimit());
                }
                else
                {
                    // The local path has two steps: recognition to JSON blocks, then
                    // RunExternalOcrProcess, which takes the image and that JSON.
                    string blocksJson = OcrEngines.RecognizeToJsonBlocks(image);
                    result = OcrEngines.RunExternalOcrProcess(image, blocksJson);
                    this.TableQuota.RecordUse();
                    string obj = string.Format(StringTable.Get(1503796904), this.TableQuota.GetUsageCount(), this.TableQuota.GetLimit());
                    ShellExtensions.RunOnUiThread(obj);
                }
            }
            else
            {
                // Earlier modes share the two-step shape and differ only in which JSON producer
                // feeds RunExternalOcrProcess. Later modes return a single call's result directly.
                // An unmatched mode returns an empty string.
                if (mode == StringTable.Get(1503795510))
                {
                    string json = OcrEngines.RecognizeToJsonBlocks(image);
                    result = OcrEngines.RunExternalOcrProcess(image, json);
                }
                else if (mode == StringTable.Get(1503796221))
                {
                    if (ShellExtensions.ToInt32(ApiKeys.Balance) <= 0)
                    {
                        result = StringTable.Get(1503796544);
                    }
                    else
                    {
                        string json = OcrEngines.RecognizeToTableJson(image);
                        result = OcrEngines.RunExternalOcrProcess(image, json);
                    }
                }
                else if (mode == StringTable.Get(1503796172))
                {
                    string json = OcrEngines.RecognizeToTableJson(image);
                    result = OcrEngines.RunExternalOcrProcess(image, json);
                }
                else if (mode == StringTable.Get(1503796185))
                {
                    string json = OcrEngines.RecognizeToBlocksJson(image);
                    result = OcrEngines.RunExternalOcrProcess(image, json);
                }
                else if (mode == StringTable.Get(1503796265))
                {
                    string json = OcrEngines.RecognizeToJsonBlocks(image);
                    result = OcrEngines.RunExternalOcrProcess(image, json);
                }
                else if (mode == StringTable.Get(1503796883))
                {
                    string json = OcrEngines.ToPolygonJson(image);
                    result = OcrEngines.RunExternalOcrProcess(image, json);
                }
                else if (mode == StringTable.Get(1503796461))
                {
                    string regions = OcrEngines.BuildTextRegions(image);
                    result = OcrEngines.ConvertTableJson2(regions);
                }
                else if (mode == StringTable.Get(1503796387))
                {
                    result = TableOcrConverter.UploadImageForCells(image);
                }
                else if (mode == StringTable.Get(1503796964))
                {
                    // The cast throws InvalidCastException when image is an Image subtype other
                    // than Bitmap, such as a Metafile.
                    result = ImageUploader.UploadImage((Bitmap)image);
                }
                else if (mode == StringTable.Get(1503796979))
                {
                    result = OcrEngines.RecognizeTable(image);
                }
                else if (mode == StringTable.Get(1503796930))
                {
                    result = OcrEngines.RecognizeTableV2(image);
                }
                else if (mode == StringTable.Get(1503796949))
                {
                    result = OcrEngines.RecognizeTable2(image);
                }
                else if (mode == StringTable.Get(1503797028))
                {
                    result = OcrEngines.RecognizeTableBaidu(image);
                }
                else if (mode == StringTable.Get(1503797043))
                {
                    result = SparkTableClient.PostImage(image);
                }
                else if (mode == StringTable.Get(1503796994))
                {
                    result = OcrEngines.RecognizeMultipartUpload(image);
                }
                else if (mode == StringTable.Get(1503797009))
                {
                    result = OcrEngines.RecognizeViaScript(image);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Runs column OCR and writes the final text into all three stored results. Custom modes use
    /// CustOCRColumn and pass along the language box text. When IsLanguageMatch is false, it
    /// returns a fixed message with no local fallback.
    /// </summary>
    private string RecognizeColumn(string mode, Image image)
    {
        string text = string.Empty;
        if (mode.Contains(StringTable.Get(1503799166)))
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            for (int i = 0; i < config.CustOCRColumn.CustomItem.Count; i++)
            {
                if (mode.Replace(StringTable.Get(1503799166), string.Empty) == config.CustOCRColumn.CustomItem[i].text)
                {
                    text = OcrEngines.RecognizeWithParameters(image, config.CustOCRColumn.CustomItem[i].Custom_script, this.OcrLanguageBox.GetText());
                    break;
                }
            }
        }
        else
        {
            if (!this.IsLanguageMatch())
            {
                text = StringTable.Get(1503797090);
            }
            else
            {
                // Modes not listed here leave text empty, which is still stored below.
                if (mode == StringTable.Get(1503796172))
                {
                    text = OcrEngines.RecognizeLocalFileOcr(image);
                }
                else if (mode == StringTable.Get(1503796221))
                {
                    if (ShellExtensions.ToInt32(ApiKeys.Balance) <= 0)
                    {
                        text = StringTable.Get(1503796544);
                    }
                    else
                    {
                        text = OcrEngines.RecognizeLocalFileOcr(image);
                    }
                }
                else if (mode == StringTable.Get(1503796382))
                {
                    text = OcrEngines.RecognizeYoudaoOcr(image, this.GetOcrStatus(), this.GetColumnEngineName());
                }
                else if (mode == StringTable.Get(1503796461))
                {
                    text = OcrEngines.RecognizeColumnAccurate(image, this.GetTableEngineName());
                }
                else if (mode == StringTable.Get(1503796402))
                {
                    text = OcrEngines.RecognizeTencentColumn(image, this.GetTableEngineName());
                }
                else if (mode == StringTable.Get(1503796519))
                {
                    text = OcrEngines.RecognizeBaiduOcr(image, this.GetOcrEngineName());
                }
                else if (mode == StringTable.Get(1503796534))
                {
                    text = OcrEngines.RecognizeBaiduOcr(image, this.GetOcrEngineName());
                }
            }
        }
        // When Set.ColumnGuid equals one string-table value, the text goes through
        // ReverseJoinPath. This applies to every outcome, fixed messages included, and empty text
        // stays empty.
        ConfigModels.AppConfiguration config2 = UserDataStore.LoadOrCreateConfig();
        if (config2.Set.ColumnGuid == StringTable.Get(1503797161))
        {
            text = this.ReverseJoinPath(text);
        }
        // All three slots receive the same text, replacing any earlier text, table or column
        // result.
        MainForm.SetOcrResult(text);
        MainForm.SetTableResult(text);
        MainForm.SetColumnResult(text);
        return text;
    }
}
