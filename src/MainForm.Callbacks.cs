/*
 * Holds the main form's small callbacks and the helper classes that carry state between a
 * long-running step and the UI thread. A typical path fills the fields of a helper instance, runs
 * the slow work (translation, recognition, login) on the calling thread, then hands a method of
 * the same instance to Invoke or BeginInvoke so that the controls are updated there. Several
 * helpers cache that delegate in a field on first use with the ?? assignment. The remaining
 * members react to window, popup and timer events by clearing references, restoring colors or
 * restarting work.
 */
using System;
using mshtml;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Newtonsoft.Json;

public sealed partial class MainForm : CaptionForm
{
    /// <summary>
    /// The two status methods use the same pair of string-table entries in opposite places: each
    /// writes to currentFileName the entry that the other shows in TransLanguageBox.
    /// </summary>
    private void ShowConnectedStatus()
    {
        this.currentFileName = StringTable.GetString(1503797320);
        this.TransLanguageBox.SetText(StringTable.GetString(1503797373));
    }

    private void ShowDisconnectedStatus()
    {
        this.currentFileName = StringTable.GetString(1503797373);
        this.TransLanguageBox.SetText(StringTable.GetString(1503797320));
    }

    /// <summary>
    /// Translates the OCR editor's text on the calling thread, then shows the result in the
    /// translation editor through a blocking Invoke. The out flag from RunTranslation is not read
    /// here.
    /// </summary>
    private void FetchAndUpdate()
    {
        SearchState state = new SearchState();
        state.mainForm = this;
        bool translated;
        state.queryText = this.RunTranslation(this.OcrEditor.GetBodyText(), out translated);
        base.Invoke(new Action(state.ShowQuery));
    }

    /// <summary>
    /// Uses hotkey id 601 with no modifier flags and the Escape key. SendCommandMessage passes the
    /// same id through the two-argument overload.
    /// </summary>
    private void SendEscapeKey()
    {
        NativeHotkeys.SetHotKey(base.Handle, 601, MessageFlags.None, Keys.Escape);
    }

    private void SendCommandMessage()
    {
        NativeHotkeys.SetHotKey(base.Handle, 601);
    }

    /// <summary>
    /// The 800 ms sleep blocks the calling thread, so this method suits a worker thread.
    /// RefreshResult then runs on the UI thread through the form that SharedState returns.
    /// </summary>
    private void ReloadAfterDelay()
    {
        Thread.Sleep(800);
        SharedState.GetMainForm().Invoke(new ThreadStart(this.RefreshResult));
    }

    private void RefreshResult()
    {
        this.browser.CopyBody();
    }

    private void RepaintPreview()
    {
        this.contentPanel.Invalidate();
    }

    /// <summary>
    /// Sends the stored account and password again, and an empty response ends the check. When the
    /// normalized error text equals a fixed string-table value, the login form is queued with
    /// BeginInvoke, so this method does not wait for it. Any exception, including a malformed
    /// response or a null data field, is swallowed before anything is queued.
    /// </summary>
    private void ValidateAccountLogin()
    {
        try
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            string response = LoginForm.RequestLogin(config.Information.Account, config.Information.Password, false);
            bool isEmpty = response == string.Empty;
            if (!isEmpty)
            {
                ResultInitializer.ApiResponse result = JsonConvert.DeserializeObject<ResultInitializer.ApiResponse>(response);
                string error = OcrEngines.NormalizeEscapedText(result.data.error);
                bool needsLogin = error.Equals(StringTable.GetString(1503851054));
                if (needsLogin)
                {
                    MethodInvoker invoker = new MethodInvoker(this.ShowLoginForm);
                    base.BeginInvoke(invoker);
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// The session is signed out on every call, even while a login form is already open.
    /// </summary>
    private void ShowLoginForm()
    {
        AccountSession.SignOut();
        // Only one login form is kept. OnLoginFormClosing nulls this field, so a later call
        // creates a fresh form.
        bool noLoginForm = this.loginForm == null;
        if (noLoginForm)
        {
            this.statusLabel2.Text = StringTable.GetString(1503795625);
            FormHelper.Prepare(this);
            this.loginForm = new LoginForm();
            this.loginForm.FormClosing += new FormClosingEventHandler(this.OnLoginFormClosing);
            this.loginForm.Show(this);
        }
    }

    private void OnLoginFormClosing(object sender, FormClosingEventArgs e)
    {
        bool hasLoginForm = this.loginForm != null;
        if (hasLoginForm)
        {
            this.loginForm = null;
        }
    }

    /// <summary>
    /// BeginInvoke posts the creation to the UI thread and returns at once, whatever thread calls
    /// this.
    /// </summary>
    private void ShowFloatingNotice()
    {
        base.BeginInvoke(new MethodInvoker(this.CreateFloatingNotice));
    }

    private void CreateFloatingNotice()
    {
        // The existing spinner is told to stop before the field is overwritten with a new one.
        // After that, this class keeps no reference to the old instance.
        bool hasNotice = this.noticeForm != null;
        if (hasNotice)
        {
            this.noticeForm.StopAnimation(true);
        }
        this.noticeForm = new SpinnerForm();
        this.noticeForm.TopMost = true;
        this.noticeForm.ForeColor = SharedState.AccentColor;
        this.noticeForm.Show();
    }

    private void ShowFloatingPanel()
    {
        base.BeginInvoke(new MethodInvoker(this.CreateFloatingPanel));
    }

    private void CreateFloatingPanel()
    {
        // Follows the same replace pattern as CreateFloatingNotice, but the old form is stopped
        // through SetIsStopping and the new one gets no accent color.
        bool hasPanel = this.animationForm != null;
        if (hasPanel)
        {
            this.animationForm.SetIsStopping(true);
        }
        this.animationForm = new AnimatedImageForm();
        this.animationForm.TopMost = true;
        this.animationForm.Show();
    }

    private void ShowLoadingState()
    {
        this.UpdateLoadingState(true);
    }

    /// <summary>
    /// Clears activeLoginForm, which is a separate field from the loginForm that OnLoginFormClosing
    /// handles.
    /// </summary>
    private void OnLoginFormClosed(object sender, FormClosedEventArgs e)
    {
        this.activeLoginForm = null;
    }

    private void OnPreviewFormClosed(object sender, FormClosedEventArgs e)
    {
        this.pendingResult = null;
    }

    /// <summary>
    /// Transliterates the OCR text on the calling thread. ResultSaver then writes it into the
    /// translation editor and refreshes the view through a blocking Invoke.
    /// </summary>
    private void SaveQueryResult()
    {
        ResultSaver saver = new ResultSaver();
        saver.mainForm = this;
        saver.resultJson = this.Transliterator.Transliterate(this.OcrEditor.GetBodyText());
        this.Invoke(new ThreadStart(saver.SaveAndRefresh));
    }

    /// <summary>
    /// Switching TopMost on and then off raises the popup above other windows once, without leaving
    /// it permanently on top.
    /// </summary>
    private void BringPopupToFront(object sender, EventArgs e)
    {
        this.popupWindow.TopMost = true;
        this.popupWindow.BringToFront();
        this.popupWindow.TopMost = false;
    }

    private void OnPopupClosing(object sender, CancelEventArgs e)
    {
        // The reference is dropped as closing begins. e.Cancel is left unchanged, so the popup
        // does close.
        this.popupWindow = null;
    }

    private void ApplyStoredDate(object sender, EventArgs e)
    {
        // When the stored upload date equals one fixed string-table value, it is replaced by
        // another before parsing. Any other stored text is parsed as it is, and Convert.ToDateTime
        // throws FormatException if that text is not a date.
        bool isDefault = ApiKeys.UploadDate == StringTable.GetString(1503851013);
        if (isDefault)
        {
            ApiKeys.UploadDate = StringTable.GetString(1503851119);
        }
        this.datePanel.SetDate(Convert.ToDateTime(ApiKeys.UploadDate));
    }

    private void OnDatePanelClosing(object sender, CancelEventArgs e)
    {
        this.datePanel = null;
    }

    [Serializable]
    private sealed partial class StaticCallbacks
    {
        /// <summary>
        /// These static fields cache delegates bound to Instance, and they are created on first
        /// use, as ResultPresenter does with RefreshCallback.
        /// </summary>
        public static Action PendingCallback;

        public static Action RefreshCallback;

        public static MatchEvaluator MatchHandler;

        public static Action ClosingCallback;

        public static readonly StaticCallbacks Instance = new StaticCallbacks();

        public StaticCallbacks()
        {
        }

        /// <summary>
        /// The batch is recognised with the main window on screen, showing it is busy.
        /// </summary>
        internal void ShowBatchProgress()
        {
            SharedState.GetMainForm().RestoreMainWindow();
            SharedState.GetMainForm().ShowBusyState();
        }
    }

    private sealed class TextSender
    {
        public string text;

        public SearchContext senderContext;

        public TextSender()
        {
        }

        /// <summary>
        /// Runs on the UI thread through SearchContext.Run and hands the translated text to the
        /// player's text entry.
        /// </summary>
        internal void SendText()
        {
            this.senderContext.mainForm.Player.ShowTextEntry(this.text);
        }
    }

    private sealed class ResultDisplay
    {
        public string loginJson;

        public LoginRetrier parentState;

        public ResultDisplay()
        {
        }

        /// <summary>
        /// ApiKeys.UserName is read only after the login JSON has been applied to the profile.
        /// SetChildIndex with 1 places the float button second in the title bar's control order.
        /// The settings window is updated only while that reference is non-null.
        /// </summary>
        internal void ShowLoginSuccess()
        {
            LoginForm.ApplyUserProfile(this.loginJson);
            this.parentState.mainForm.statusLabel2.Text = ApiKeys.UserName;
            this.parentState.mainForm.floatButton.Visible = true;
            this.parentState.mainForm.TitleBar.Controls.SetChildIndex(this.parentState.mainForm.floatButton, 1);
            bool hasClient = this.parentState.mainForm.SettingsWindow != null;
            if (hasClient)
            {
                this.parentState.mainForm.SettingsWindow.UpdateControlStates();
            }
        }
    }

    private sealed class HtmlTranslationContext
    {
        public IHtmlDocument document;

        public MainForm mainForm;

        public HtmlTranslationContext()
        {
        }

        /// <summary>
        /// The translated document is shown in the side editor.
        /// </summary>
        internal void ShowTranslatedDocument()
        {
            // The body's outerHTML is passed, so the body element itself is included in what the
            // editor loads.
            this.mainForm.TranslationEditor.LoadHtmlDocument(this.document.Body.outerHTML);
        }
    }

    private sealed class ClipboardPaster
    {
        public string text;

        public MainForm mainForm;

        public Action copyAction;

        public ClipboardPaster()
        {
        }

        /// <summary>
        /// Translation runs on the calling thread and overwrites text with its result. The copy
        /// step goes through a blocking Invoke, and its delegate is cached in copyAction.
        /// </summary>
        internal void CopyAfterLookup()
        {
            bool translated;
            this.text = this.mainForm.RunTranslation(this.text, out translated);
            this.mainForm.Invoke(this.copyAction ?? (this.copyAction = new Action(this.CopyToClipboard)));
        }

        internal void CopyToClipboard()
        {
            // lastText keeps the untrimmed translation, while the clipboard gets a trimmed copy as
            // Unicode text. SendWait then sends a fixed key sequence from the string table and
            // waits until it has been processed.
            this.mainForm.lastText = this.text;
            Clipboard.SetData(DataFormats.UnicodeText, this.mainForm.lastText.Trim());
            SendKeys.SendWait(StringTable.GetString(1503794366));
        }
    }

    private sealed class TimerStopper
    {
        public System.Timers.Timer timer;

        public TimerStopper()
        {
        }

        /// <summary>
        /// Setting Enabled to false stops further Elapsed events, but a handler already running on
        /// another thread can still finish.
        /// </summary>
        internal void StopTimer(object sender, ElapsedEventArgs e)
        {
            this.timer.Enabled = false;
        }
    }

    private sealed partial class SearchState
    {
        public string queryText;

        public MainForm mainForm;

        public SearchState()
        {
        }

        /// <summary>
        /// The translation replaces the side editor's content.
        /// </summary>
        internal void ShowQuery()
        {
            this.mainForm.TranslationEditor.SetBodyText(this.queryText);
        }
    }

    private sealed class FileOpenContext
    {
        public ConfigModels.AppConfiguration profile;

        public Image image;

        public MainForm mainForm;

        public FileOpenContext()
        {
        }

        internal void ApplyImageResult()
        {
            this.mainForm.PrepareRecognition();
            this.mainForm.ProcessCapture(this.profile, this.image, false);
            this.mainForm.Invoke(new Action(this.mainForm.ShowLoadingState));
        }
    }

    private sealed class ActionInvoker
    {
        public Action action;

        public ActionInvoker()
        {
        }

        /// <summary>
        /// The field is copied to a local before the null check, so a change made between the check
        /// and the call cannot lead to invoking null.
        /// </summary>
        internal void InvokeAction()
        {
            Action current = this.action;
            if (current != null)
            {
                current();
            }
        }
    }

    private sealed class ColorState
    {
        public MainForm mainForm;

        public Color color;

        public ColorState()
        {
        }

        /// <summary>
        /// Shared by Shown, FormClosed, the menu button's MouseUp and the system menu's Opening:
        /// the title-bar buttons take the idle border color again.
        /// </summary>
        internal void OnWindowEvent(object sender, EventArgs e)
        {
            this.mainForm.menuButton.BackColor = this.mainForm.TitleBar.BackColor;
            this.mainForm.MaximizeButton.Image = IconFactory2.SquareToggleIcon(this.mainForm.TitleBar.BackColor, this.mainForm.WindowState == FormWindowState.Maximized);
        }

        /// <summary>
        /// Reading aloud has ended: both speaker indicators go back to gray.
        /// </summary>
        internal void OnPlaybackStopped(object sender, EventArgs e)
        {
            this.mainForm.OnMediaNotify();
        }

        /// <summary>
        /// After a click the button takes the title bar's colour again; the close and minimize
        /// actions themselves are the caption's own.
        /// </summary>
        internal void OnCloseClicked(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = this.mainForm.TitleBar.BackColor;
        }

        internal void OnMinimizeClicked(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = this.mainForm.TitleBar.BackColor;
        }

        /// <summary>
        /// On hover the control takes the stored color field, and OnMenuLeave gives it back the
        /// title bar's color.
        /// </summary>
        internal void OnMenuHover(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = this.color;
        }

        internal void OnMenuLeave(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = this.mainForm.TitleBar.BackColor;
        }

        /// <summary>
        /// The status bar is laid out once the window is on screen and its labels have sizes.
        /// </summary>
        internal void OnShownLayout(object sender, EventArgs e)
        {
            this.mainForm.LayoutStatusBar();
        }

        /// <summary>
        /// Runs after the layout: the update check timer starts when the setting asks for it.
        /// </summary>
        internal void OnShownStartup(object sender, EventArgs e)
        {
            if (UserDataStore.LoadOrCreateConfig().Set.IsCheckupdate)
            {
                MainForm.CheckTimer.Start();
            }
        }

        /// <summary>
        /// Stores the OCR editor's whole body text in lastText, not only the selected part.
        /// </summary>
        internal void OnSelectionChanged(object sender, EventArgs e)
        {
            this.mainForm.lastText = this.mainForm.OcrEditor.GetBodyText();
        }
    }

    private sealed class ImageUpdater
    {
        public MainForm mainForm;

        public Image image;

        public Action refreshAction;

        public ImageUpdater()
        {
        }

        /// <summary>
        /// SessionSaver uses this as the UI-thread step after each capture, and refreshAction
        /// caches the delegate to it.
        /// </summary>
        internal void RefreshImage()
        {
            this.mainForm.UpdateLoadingState(true);
        }
    }

    private sealed class ResultPresenter
    {
        public MainForm mainForm;

        public ConfigModels.AppConfiguration profile;

        public string mode;

        public List<Image> images;

        public Image image;

        public Action restoreAction;

        public Action finishAction;

        public ResultPresenter()
        {
        }

        /// <summary>
        /// There are three paths. If the active capture tool matches a fixed value, the busy state
        /// is shown on the UI thread, every captured image is recognized and the tool is reset. A
        /// multi-page mode recognizes the images list. Otherwise RestoreClipboard may swap in a
        /// file source before the single image is processed. FinishPresentation runs last on every
        /// path that does not throw.
        /// </summary>
        internal void PresentResult()
        {
            this.mainForm.PrepareRecognition();
            bool isBatchTool = ScreenCatcher.GetActiveTool() == StringTable.GetString(1503819792);
            if (isBatchTool)
            {
                this.mainForm.Invoke(StaticCallbacks.RefreshCallback ?? (StaticCallbacks.RefreshCallback = new Action(StaticCallbacks.Instance.ShowBatchProgress)));
                this.mainForm.RecognizePages(this.profile, ScreenCatcher.CapturedImages);
                // Once the tool is reset to empty, the next presentation takes the batch path only
                // if the tool is set again.
                ScreenCatcher.SetActiveTool(string.Empty);
            }
            else
            {
                bool isMultiPage = this.mode == StringTable.GetString(1503794306);
                if (isMultiPage)
                {
                    this.mainForm.RecognizePages(this.profile, this.images);
                }
                else
                {
                    this.mainForm.Invoke(this.restoreAction ?? (this.restoreAction = new Action(this.RestoreClipboard)));
                    this.mainForm.ProcessCapture(this.profile, this.image, false);
                }
            }
            this.mainForm.Invoke(this.finishAction ?? (this.finishAction = new Action(this.FinishPresentation)));
        }

        /// <summary>
        /// A non-empty LastFileName becomes the current source for this run. The previous source is
        /// kept in savedSource, and LastFileName is cleared so it is used only once.
        /// </summary>
        internal void RestoreClipboard()
        {
            bool hasFileName = this.mainForm.Player.LastFileName != string.Empty && this.mainForm.Player.LastFileName != null;
            if (hasFileName)
            {
                this.mainForm.savedSource = MainForm.GetCurrentSource();
                MainForm.SetCurrentSource(this.mainForm.Player.LastFileName);
                this.mainForm.Player.LastFileName = null;
            }
        }

        internal void FinishPresentation()
        {
            // In search mode the loading state is turned off, and the escaped result text is
            // appended to one of three fixed URL prefixes chosen by SearchApi, then opened. A
            // SearchApi that matches none opens nothing, and a null ResultText becomes an empty
            // query.
            bool isSearch = this.mode == StringTable.GetString(1503794335);
            if (isSearch)
            {
                this.mainForm.UpdateLoadingState(false);
                string query = Uri.EscapeDataString(this.mainForm.ResultText ?? string.Empty);
                bool firstApi = this.profile.Set.SearchApi == StringTable.GetString(1503794410);
                if (firstApi)
                {
                    Process.Start(string.Concat(StringTable.GetString(1503794405), query));
                }
                else
                {
                    bool secondApi = this.profile.Set.SearchApi == StringTable.GetString(1503794375);
                    if (secondApi)
                    {
                        Process.Start(string.Concat(StringTable.GetString(1503794386), query));
                    }
                    else
                    {
                        bool thirdApi = this.profile.Set.SearchApi == StringTable.GetString(1503794442);
                        if (thirdApi)
                        {
                            Process.Start(string.Concat(StringTable.GetString(1503794437), query));
                        }
                    }
                }
            }
            else
            {
                this.mainForm.UpdateLoadingState(true);
            }
            // This undoes the swap made in RestoreClipboard. A null value means no swap happened,
            // and clearing the field keeps the restore from running twice.
            bool hasSavedSource = this.mainForm.savedSource != null;
            if (hasSavedSource)
            {
                MainForm.SetCurrentSource(this.mainForm.savedSource);
                this.mainForm.savedSource = null;
            }
        }
    }

    public static class DateChecker
    {
        /// <summary>
        /// Compares the current local time minus date with the given number of days, and a span
        /// exactly equal to it is not older. A date 2.5 days ago returns true for days 2 and false
        /// for days 3. A future date gives a negative span and returns false for any non-negative
        /// days.
        /// </summary>
        public static bool IsOlderThan(DateTime date, double days)
        {
            bool isOlder = DateTime.Now - date > TimeSpan.FromDays(days);
            return isOlder;
        }
    }

    private sealed class HiddenFormContext
    {
        public ScriptEditorForm settings;

        public HiddenFormContext()
        {
        }

        /// <summary>
        /// The editor has its handle once Load has run; it is then hidden.
        /// </summary>
        internal void HandleLoad(object sender, EventArgs e)
        {
            this.settings.Hide();
        }
    }

    private sealed class ResultSaver
    {
        /// <summary>
        /// The editor text is set first, so RefreshView runs after the new content is in place.
        /// </summary>
        internal void SaveAndRefresh()
        {
            this.mainForm.TranslationEditor.SetBodyText(this.resultJson);
            this.mainForm.RefreshView();
        }

        public string resultJson;

        public MainForm mainForm;

        public ResultSaver()
        {
        }
    }

    private sealed class TimedAction
    {
        public MainForm mainForm;

        public Action action;

        public TimedAction()
        {
        }

        /// <summary>
        /// The form's idle timer starts before ShowProgress receives the action.
        /// </summary>
        internal void StartAndShow()
        {
            this.mainForm.idleTimer.Start();
            this.mainForm.ShowProgress(this.action);
        }

        /// <summary>
        /// Unlike ActionInvoker, this method does no null check, so an unset action throws
        /// NullReferenceException.
        /// </summary>
        internal void InvokeTimedAction()
        {
            this.action.Invoke();
        }
    }

    private sealed class CaptureContext
    {
        public MainForm mainForm;

        public ConfigModels.AppConfiguration profile;

        public Image image;

        public Action action;

        public CaptureContext()
        {
        }

        /// <summary>
        /// Recognition runs on the worker thread; the result is shown through Invoke.
        /// </summary>
        internal void Run()
        {
            this.mainForm.PrepareRecognition();
            this.mainForm.ProcessCapture(this.profile, this.image, false);
            // The delegate is cached in action, so repeated runs reuse one ShowLoadingState
            // delegate.
            this.mainForm.Invoke(this.action ?? (this.action = new Action(this.mainForm.ShowLoadingState)));
        }
    }

    private sealed class SessionSaver
    {
        public ConfigModels.AppConfiguration profile;

        public string sessionPartOne;

        public string sessionPartTwo;

        public string sessionPartThree;

        public string sessionPartFour;

        public ImageUpdater imageState;

        public SessionSaver()
        {
        }

        /// <summary>
        /// Each call recognizes one image and appends its plain, CSV and JSON results to the
        /// running part strings, each followed by the same separator.
        /// </summary>
        internal void SaveSessionData()
        {
            this.imageState.mainForm.PrepareRecognition();
            this.imageState.mainForm.ProcessCapture(this.profile, this.imageState.image, false);
            this.sessionPartOne = string.Concat(this.sessionPartOne, OcrEngines.GetPlainResult(), StringTable.GetString(1503817065));
            this.sessionPartTwo = string.Concat(this.sessionPartTwo, OcrEngines.GetCsvResult(), StringTable.GetString(1503817065));
            this.sessionPartThree = string.Concat(this.sessionPartThree, OcrEngines.GetJsonResult(), StringTable.GetString(1503817065));
            string suffix = string.Empty;
            // Only when the current source matches a fixed value does a fixed suffix follow the
            // separator after the form's result text.
            bool matchesSource = MainForm.GetCurrentSource() == StringTable.GetString(1503819890);
            if (matchesSource)
            {
                suffix = StringTable.GetString(1503794359);
            }
            this.sessionPartFour = string.Concat(this.sessionPartFour, this.imageState.mainForm.ResultText, StringTable.GetString(1503817065), suffix);
            // ResultText is replaced by the whole accumulated text, not only this image's result.
            this.imageState.mainForm.ResultText = this.sessionPartFour;
            // The form-wide OCR, table and column results are extended with the accumulated part
            // strings.
            MainForm.SetOcrResult(string.Concat(MainForm.GetOcrResult(), this.sessionPartOne));
            MainForm.SetTableResult(string.Concat(MainForm.GetTableResult(), this.sessionPartTwo));
            MainForm.SetColumnResult(string.Concat(MainForm.GetColumnResult(), this.sessionPartThree));
            // The loading state is turned on through the UI thread, using the refreshAction cached
            // on the shared ImageUpdater.
            this.imageState.mainForm.Invoke(this.imageState.refreshAction ?? (this.imageState.refreshAction = new Action(this.imageState.RefreshImage)));
        }
    }

    private sealed class SearchContext
    {
        public MainForm mainForm;

        public string text;

        public SearchContext()
        {
        }

        /// <summary>
        /// The selected text is translated off the UI thread and shown in the capture's text
        /// window.
        /// </summary>
        internal void Run()
        {
            bool translated;
            TextSender sender = new TextSender();
            sender.senderContext = this;
            sender.text = this.mainForm.RunTranslation(this.text, out translated);
            this.mainForm.Invoke(new Action(sender.SendText));
        }
    }

    private sealed class LoginRetrier
    {
        public int retryCount;

        public MainForm mainForm;

        public LoginRetrier()
        {
        }

        /// <summary>
        /// Timer callback. Retry counts 0 to 3 each allow one attempt, and each attempt stops the
        /// timer first. The timer restarts only when the attempt throws and the count is below 5.
        /// With four failures the count reaches 4, the restart still happens, and the next Elapsed
        /// sees 4 &gt; 3 and only stops the timer.
        /// </summary>
        internal void RetryLogin(object sender, ElapsedEventArgs e)
        {
            bool tooManyRetries = this.retryCount > 3;
            if (tooManyRetries)
            {
                this.mainForm.checkTimer.Stop();
            }
            else
            {
                this.mainForm.checkTimer.Stop();
                this.retryCount++;
                try
                {
                    ResultDisplay display = new ResultDisplay();
                    display.parentState = this;
                    ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
                    bool noAccount = config.Information.Account == null;
                    if (noAccount)
                    {
                        // A missing account returns without restarting the timer, so checking
                        // ends.
                        return;
                    }
                    display.loginJson = string.Empty;
                    display.loginJson = LoginForm.RequestLogin(config.Information.Account, config.Information.Password, false);
                    ResultInitializer.ApiResponse response = JsonConvert.DeserializeObject<ResultInitializer.ApiResponse>(display.loginJson);
                    // A success value that Convert.ToBoolean cannot parse throws FormatException
                    // and lands in the catch, which counts as a failed attempt.
                    bool success = Convert.ToBoolean(response.success);
                    if (success)
                    {
                        SharedState.GetMainForm().Invoke(new ThreadStart(display.ShowLoginSuccess));
                    }
                    else
                    {
                        // A failed login shows the server's error text and does not restart the
                        // timer.
                        ShellExtensions.ShowInfoMessage(response.data.error);
                    }
                }
                catch
                {
                    bool canRetry = this.retryCount < 5;
                    if (canRetry)
                    {
                        this.mainForm.checkTimer.Start();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Has the same signature as EventHandler.
    /// </summary>
    public delegate void FinishedHandler(object sender, EventArgs e);
}
