/*
 * Takes OCR output into the editor and drives page recognition, and also handles the main window's
 * setup, theme, messages and exit. DispatchResult uses the stored config and the current source to
 * decide whether to replace or append, and whether to insert plain text or HTML. For HTML it then
 * calls HighlightTableCells, which walks the rendered tables through cached late-bound call sites.
 * RecognizePages pads each image, runs the configured engine and appends to ResultText and to the
 * static OCR, table and column results, which it clears first. The remaining methods react to
 * window events, Win32 messages and settings, and ExitApplication ends the process.
 */
using Microsoft.CSharp.RuntimeBinder;
using mshtml;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ZXing;


public sealed partial class MainForm : CaptionForm
{
    /// <summary>
    /// Chooses between replacing and appending from the cover setting or the one-shot ForceCover
    /// flag, then picks the insert form from the current source. A final step converts punctuation
    /// width, but some branches return before reaching it.
    /// </summary>
    public void DispatchResult(string text)
    {
        // ForceCover forces a single replace even when IsCover is off; it is cleared right away,
        // so the next call goes back to the configured setting.
        bool flag = UserDataStore.LoadOrCreateConfig().Set.IsCover || this.ForceCover;
        if (flag)
        {
            this.ForceCover = false;
            // A body that is null or only whitespace is reset to an empty string before the
            // replace. GetBodyText is read twice, once for each test.
            bool flag2 = this.OcrEditor.GetBodyText() == null || this.OcrEditor.GetBodyText().Trim() == string.Empty;
            if (flag2)
            {
                this.OcrEditor.SetBodyText(string.Empty);
            }
            // Each source is compared in turn and the first match wins. If no source matches,
            // nothing is inserted, but the punctuation step below still runs.
            bool flag3 = MainForm.GetCurrentSource() == StringTable.Get(1503819875);
            if (flag3)
            {
                this.OcrEditor.ReplaceWithText(text);
            }
            else
            {
                bool flag4 = MainForm.GetCurrentSource() == StringTable.Get(1503819890);
                if (flag4)
                {
                    // This is the only source that loads HTML, so it is the only one followed by
                    // table-cell widening.
                    this.OcrEditor.LoadHtml(text);
                    this.HighlightTableCells();
                }
                else
                {
                    bool flag5 = MainForm.GetCurrentSource() == StringTable.Get(1503819856);
                    if (flag5)
                    {
                        // This and the next two text sources return here, so they skip the
                        // punctuation width conversion. The first text source and the HTML source
                        // fall through to it.
                        this.OcrEditor.ReplaceWithText(text);
                        return;
                    }
                    else
                    {
                        bool flag6 = MainForm.GetCurrentSource() == StringTable.Get(1503819841);
                        if (flag6)
                        {
                            this.OcrEditor.ReplaceWithText(text);
                            return;
                        }
                        else
                        {
                            bool flag7 = MainForm.GetCurrentSource() == StringTable.Get(1503819951);
                            if (flag7)
                            {
                                this.OcrEditor.ReplaceWithText(text);
                                return;
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // The append path mirrors the replace path above, including the same early returns.
            bool flag8 = MainForm.GetCurrentSource() == StringTable.Get(1503819875);
            if (flag8)
            {
                this.OcrEditor.AppendText(text);
            }
            else
            {
                bool flag9 = MainForm.GetCurrentSource() == StringTable.Get(1503819890);
                if (flag9)
                {
                    this.OcrEditor.AppendHtml(text);
                    this.HighlightTableCells();
                }
                else
                {
                    bool flag10 = MainForm.GetCurrentSource() == StringTable.Get(1503819856);
                    if (flag10)
                    {
                        this.OcrEditor.AppendText(text);
                        return;
                    }
                    else
                    {
                        bool flag11 = MainForm.GetCurrentSource() == StringTable.Get(1503819841);
                        if (flag11)
                        {
                            this.OcrEditor.AppendText(text);
                            return;
                        }
                        else
                        {
                            bool flag12 = MainForm.GetCurrentSource() == StringTable.Get(1503819951);
                            if (flag12)
                            {
                                this.OcrEditor.AppendText(text);
                                return;
                            }
                        }
                    }
                }
            }
        }
        // Only two punctuation settings trigger a conversion, and each one passes its own value to
        // ConvertWidth. Any other value leaves the editor unchanged.
        bool flag13 = this.GetOcrPunctuation() == StringTable.Get(1503797373);
        if (flag13)
        {
            this.OcrEditor.ConvertWidth(StringTable.Get(1503797373));
        }
        else
        {
            bool flag14 = this.GetOcrPunctuation() == StringTable.Get(1503795461);
            if (flag14)
            {
                this.OcrEditor.ConvertWidth(StringTable.Get(1503795461));
            }
        }
    }

    /// <summary>
    /// Widens every cell of every table in the editor's document by 10 pixels over its current
    /// rendered width. The table, row and cell collections are reached through dynamic call sites,
    /// because the table objects are handled as object rather than as typed interfaces. Each call
    /// measures the cells again, so cells already widened by an earlier call can grow further.
    /// </summary>
    public void HighlightTableCells()
    {
        IHtmlDocument document = this.OcrEditor.browser.Document.DomDocument as IHtmlDocument;
        // These argument descriptors are shared by the binders below. The comparison puts the
        // compile-time int index first and the dynamic count second.
        CSharpArgumentInfo[] singleArgument = new CSharpArgumentInfo[]
        {
            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
        };
        CSharpArgumentInfo[] indexArguments = new CSharpArgumentInfo[]
        {
            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
        };
        CSharpArgumentInfo[] compareArguments = new CSharpArgumentInfo[]
        {
            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
        };
        // Each site is built only the first time it is needed and then stored in a static field,
        // so later calls reuse the bound site.
        if (TableCallSites.ElementsSite1 == null)
        {
            TableCallSites.ElementsSite1 = CallSite<Func<CallSite, object, IHTMLElementCollection>>.Create(Binder.Convert(CSharpBinderFlags.None, typeof(IHTMLElementCollection), typeof(MainForm)));
        }
        if (TableCallSites.ValueSite1 == null)
        {
            TableCallSites.ValueSite1 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, StringTable.Get(1503794186), typeof(MainForm), singleArgument));
        }
        if (TableCallSites.ValueSite2 == null)
        {
            TableCallSites.ValueSite2 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, StringTable.Get(1503794298), typeof(MainForm), singleArgument));
        }
        if (TableCallSites.IndexedSite1 == null)
        {
            TableCallSites.IndexedSite1 = CallSite<Func<CallSite, int, object, object>>.Create(Binder.BinaryOperation(CSharpBinderFlags.None, ExpressionType.LessThan, typeof(MainForm), compareArguments));
        }
        if (TableCallSites.TestSite1 == null)
        {
            TableCallSites.TestSite1 = CallSite<Func<CallSite, object, bool>>.Create(Binder.UnaryOperation(CSharpBinderFlags.None, ExpressionType.IsTrue, typeof(MainForm), singleArgument));
        }
        if (TableCallSites.IndexSite1 == null)
        {
            TableCallSites.IndexSite1 = CallSite<Func<CallSite, object, int, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.None, StringTable.Get(1503794186), null, typeof(MainForm), indexArguments));
        }
        if (TableCallSites.ValueSite3 == null)
        {
            TableCallSites.ValueSite3 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, StringTable.Get(1503794286), typeof(MainForm), singleArgument));
        }
        if (TableCallSites.ValueSite4 == null)
        {
            TableCallSites.ValueSite4 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, StringTable.Get(1503794298), typeof(MainForm), singleArgument));
        }
        if (TableCallSites.IndexedSite2 == null)
        {
            TableCallSites.IndexedSite2 = CallSite<Func<CallSite, int, object, object>>.Create(Binder.BinaryOperation(CSharpBinderFlags.None, ExpressionType.LessThan, typeof(MainForm), compareArguments));
        }
        if (TableCallSites.TestSite2 == null)
        {
            TableCallSites.TestSite2 = CallSite<Func<CallSite, object, bool>>.Create(Binder.UnaryOperation(CSharpBinderFlags.None, ExpressionType.IsTrue, typeof(MainForm), singleArgument));
        }
        if (TableCallSites.IndexSite2 == null)
        {
            TableCallSites.IndexSite2 = CallSite<Func<CallSite, object, int, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.None, StringTable.Get(1503794186), null, typeof(MainForm), indexArguments));
        }
        if (TableCallSites.IndexSite3 == null)
        {
            TableCallSites.IndexSite3 = CallSite<Func<CallSite, object, int, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.None, StringTable.Get(1503794286), null, typeof(MainForm), indexArguments));
        }
        if (TableCallSites.CellSite1 == null)
        {
            TableCallSites.CellSite1 = CallSite<Func<CallSite, object, IHTMLTableCell>>.Create(Binder.Convert(CSharpBinderFlags.None, typeof(IHTMLTableCell), typeof(MainForm)));
        }
        // Collects the elements with one tag name from the whole document and converts them into a
        // typed element collection.
        IHTMLElementCollection tables = TableCallSites.ElementsSite1.Target(TableCallSites.ElementsSite1, (object)document.All.tags(StringTable.Get(1503794059)));
        for (int i = 0; i < tables.length; i++)
        {
            // The row loop continues while row is below a count that is read as a member of a
            // member of the current table. That count is read again on every pass.
            for (int row = 0; TableCallSites.TestSite1.Target(TableCallSites.TestSite1, TableCallSites.IndexedSite1.Target(TableCallSites.IndexedSite1, row, TableCallSites.ValueSite2.Target(TableCallSites.ValueSite2, TableCallSites.ValueSite1.Target(TableCallSites.ValueSite1, (object)tables.item(i, Type.Missing))))); row++)
            {
                // The column bound is the same count member, read from the member that IndexSite1
                // returns for this row.
                for (int column = 0; TableCallSites.TestSite2.Target(TableCallSites.TestSite2, TableCallSites.IndexedSite2.Target(TableCallSites.IndexedSite2, column, TableCallSites.ValueSite4.Target(TableCallSites.ValueSite4, TableCallSites.ValueSite3.Target(TableCallSites.ValueSite3, TableCallSites.IndexSite1.Target(TableCallSites.IndexSite1, (object)tables.item(i, Type.Missing), row))))); column++)
                {
                    // Fetches the cell for this row and column by two indexed member calls, then
                    // converts the result to IHTMLTableCell.
                    IHTMLTableCell tableCell = TableCallSites.CellSite1.Target(TableCallSites.CellSite1, TableCallSites.IndexSite3.Target(TableCallSites.IndexSite3, TableCallSites.IndexSite2.Target(TableCallSites.IndexSite2, (object)tables.item(i, Type.Missing), row), column));
                    if (tableCell != null)
                    {
                        // For example, a cell that renders 120 pixels wide gets a style width
                        // built from 130 through the format string.
                        int value = ((IHTMLElement)tableCell).offsetWidth + 10;
                        ((IHTMLElement)tableCell).style.width = string.Format(StringTable.Get(1503790057), value);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the player's source from the given string and then starts playback.
    /// </summary>
    public void SendText(string text)
    {
        AudioPlayer.SetFilePath(text);
        AudioPlayer.Play();
    }

    /// <summary>
    /// Mutes the speech service, then stops the audio player and waits for it to finish stopping.
    /// </summary>
    public void ShowMainWindow()
    {
        SpeechService.SetMuted(true);
        AudioPlayer.StopAndWait();
    }

    /// <summary>
    /// Returns the text of the barcode that ZXing finds in the bitmap, or an empty string when
    /// Decode finds none and returns null.
    /// </summary>
    public string DecodeBitmap(Bitmap bitmap)
    {
        string result = string.Empty;
        Result result2 = this.barcodeReader.Decode(bitmap);
        bool flag = result2 != null;
        if (flag)
        {
            result = result2.Text;
        }
        return result;
    }

    /// <summary>
    /// Recognizes each image in order and builds the combined results. All four accumulators are
    /// cleared first, so each call starts fresh.
    /// </summary>
    private void RecognizePages(ConfigModels.AppConfiguration config, List<Image> images)
    {
        this.ResultText = string.Empty;
        MainForm.SetOcrResult(string.Empty);
        MainForm.SetTableResult(string.Empty);
        MainForm.SetColumnResult(string.Empty);
        for (int i = 0; i < images.Count; i++)
        {
            Image image = images[i];
            // Pads the image with a 10-pixel white border on every side. For example, an 800×600
            // page becomes an 820×620 bitmap with the page drawn at (10,10).
            Bitmap bitmap = new Bitmap(images[i].Width + 20, images[i].Height + 20);
            Graphics graphics = Graphics.FromImage(bitmap);
            try
            {
                graphics.FillRectangle(Brushes.White, 0, 0, bitmap.Width, bitmap.Height);
                graphics.DrawImage(image, new Point(10, 10));
            }
            finally
            {
                if (graphics != null)
                {
                    ((IDisposable)graphics).Dispose();
                }
            }
            // Pauses for 100 ms on each page, so ten pages add at least one second.
            Thread.Sleep(100);
            string str = string.Empty;
            try
            {
                List<TextBlock> blocks;
                // The engine is chosen by config.Interface.TxtOCR. The text blocks returned
                // through blocks are not used here.
                str = this.Recognize(config.Interface.TxtOCR, bitmap, out blocks, true);
                // With one active tool, delimiters are stripped from the returned text and also
                // from all three engine result strings, so the accumulators below receive the
                // stripped forms.
                bool flag = ScreenCatcher.GetActiveTool() == StringTable.Get(1503819792);
                if (flag)
                {
                    str = ShellExtensions.StripDelimiters(str);
                    OcrEngines.SetPlainResult(ShellExtensions.StripDelimiters(OcrEngines.GetPlainResult()));
                    OcrEngines.SetCsvResult(ShellExtensions.StripDelimiters(OcrEngines.GetCsvResult()));
                    OcrEngines.SetJsonResult(ShellExtensions.StripDelimiters(OcrEngines.GetJsonResult()));
                }
            }
            catch
            {
                // On any exception the page text becomes a message built around the engine name.
                // The engine results appended below are whatever OcrEngines holds at that moment.
                str = StringTable.Get(1503789062) + config.Interface.TxtOCR + StringTable.Get(1503790053);
            }
            // The three static results put the separator before each page, while ResultText puts
            // it after each page.
            MainForm.SetOcrResult(MainForm.GetOcrResult() + StringTable.Get(1503817065) + OcrEngines.GetPlainResult());
            MainForm.SetTableResult(MainForm.GetTableResult() + StringTable.Get(1503817065) + OcrEngines.GetCsvResult());
            MainForm.SetColumnResult(MainForm.GetColumnResult() + StringTable.Get(1503817065) + OcrEngines.GetJsonResult());
            this.ResultText = this.ResultText + str + StringTable.Get(1503817065);
        }
    }

    /// <summary>
    /// Starts a loading indicator based on the Loadinganimation setting. Values other than the two
    /// handled ones leave nothing shown.
    /// </summary>
    public void PlayLoadingAnimation(ConfigModels.AppConfiguration config)
    {
        // One setting value means no animation, and then nothing runs.
        bool flag = config.Set.Loadinganimation != StringTable.Get(1503790020);
        if (flag)
        {
            bool flag2 = config.Set.Loadinganimation == StringTable.Get(1503795635);
            if (flag2)
            {
                new Thread(new ThreadStart(this.ShowFloatingNotice)).Start();
            }
            else
            {
                bool flag3 = config.Set.Loadinganimation == StringTable.Get(1503790033);
                if (flag3)
                {
                    // A custom animation needs a non-empty folder path containing at least one
                    // file that matches the pattern. Otherwise a message is shown through
                    // RunUiTask.
                    bool flag4 = config.Set.AnimationPath == string.Empty || config.Set.AnimationPath == null;
                    if (flag4)
                    {
                        ShellExtensions.RunUiTask(StringTable.Get(1503790126));
                    }
                    else
                    {
                        DirectoryInfo directoryInfo = new DirectoryInfo(config.Set.AnimationPath);
                        try
                        {
                            // GetFiles throws when the folder cannot be read, for example when it
                            // does not exist. The catch below turns that into the same message as
                            // an empty result.
                            FileInfo[] files = directoryInfo.GetFiles(StringTable.Get(1503799482));
                            bool flag5 = files.Length != 0;
                            if (flag5)
                            {
                                new Thread(new ThreadStart(this.ShowFloatingPanel)).Start();
                            }
                            else
                            {
                                ShellExtensions.RunUiTask(StringTable.Get(1503790126));
                            }
                        }
                        catch
                        {
                            ShellExtensions.RunUiTask(StringTable.Get(1503790126));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Forces a full collection and runs the pending finalizers, then asks Windows to trim the
    /// process working set.
    /// </summary>
    public void TrimMemory()
    {
        GC.Collect();
        GC.WaitForPendingFinalizers();
        bool flag = Environment.OSVersion.Platform == PlatformID.Win32NT;
        if (flag)
        {
            // On Win32 SetProcessWorkingSetSize, passing -1 for both sizes asks the system to
            // remove as many pages as it can from the working set.
            MainForm.SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);
        }
    }

    /// <summary>
    /// Applies a fixed light theme: white backgrounds with gray border colors kept in SharedState.
    /// </summary>
    private void ApplyColorTheme()
    {
        // The active border color must be set before the loops below, because they read it back as
        // the button text color.
        SharedState.SetActiveBorderColor(Color.FromArgb(100, 100, 100));
        Color color = Color.White;
        SharedState.SetIdleBorderColor(Color.FromArgb(230, 230, 230));
        this.leftPanel.BackColor = Color.FromArgb(255, 255, 255);
        this.Toolbar.BackColor = color;
        this.menuButton.BackColor = color;
        // Only direct children of type FlatDropDownButton are recolored. Buttons nested deeper inside
        // these containers keep their colors.
        foreach (Control control in this.TitleBar.Controls)
        {
            bool flag = control is FlatDropDownButton;
            if (flag)
            {
                FlatDropDownButton button = (FlatDropDownButton)control;
                button.BackColor = color;
                button.ForeColor = SharedState.GetActiveBorderColor();
            }
        }
        foreach (Control control2 in this.leftPanel.Controls)
        {
            bool flag2 = control2 is FlatDropDownButton;
            if (flag2)
            {
                FlatDropDownButton button2 = (FlatDropDownButton)control2;
                button2.BackColor = color;
                button2.ForeColor = SharedState.GetActiveBorderColor();
            }
        }
        foreach (Control control3 in this.Toolbar.Controls)
        {
            bool flag3 = control3 is FlatDropDownButton;
            if (flag3)
            {
                FlatDropDownButton button3 = (FlatDropDownButton)control3;
                button3.BackColor = color;
                button3.ForeColor = SharedState.GetActiveBorderColor();
            }
        }
    }

    /// <summary>
    /// Both labels put the same prefix from StringTable in front of the given text.
    /// </summary>
    public void SetStatusText(string text)
    {
        this.statusLabel.Text = StringTable.Get(1503790089) + text;
    }

    public void SetInfoText(string text)
    {
        this.infoLabel.Text = StringTable.Get(1503790089) + text;
    }

    /// <summary>
    /// Shows a ScriptEditorForm that is invisible: its size is fixed at 1×1 pixel and its opacity
    /// is zero. Its Load event goes to a handler on a context object that holds the form.
    /// </summary>
    public void CreateHiddenWindow()
    {
        // The context object keeps the form reference, so HandleLoad can reach that form when Load
        // fires.
        MainForm.HiddenFormContext context = new MainForm.HiddenFormContext();
        context.settings = new ScriptEditorForm();
        ScriptEditorForm fboxtip = context.settings;
        Size size = new Size(1, 1);
        context.settings.MaximumSize = size;
        fboxtip.MinimumSize = size;
        context.settings.Opacity = 0.0;
        // The Load handler is attached before Show, because Show raises Load the first time the
        // form is displayed.
        context.settings.Load += context.HandleLoad;
        context.settings.Show();
    }

    /// <summary>
    /// Runs as an event handler. A ColorState instance holds a back-reference to this form, and its
    /// methods receive the window, audio, button and editor events wired up here.
    /// </summary>
    private void InitializeForm(object obj, EventArgs ea)
    {
        MainForm.ColorState state = new MainForm.ColorState();
        state.mainForm = this;
        // Shown gets three handlers: OnWindowEvent here, then OnShownLayout and OnShownStartup
        // further down. They run in the order they were subscribed.
        this.Shown += state.OnWindowEvent;
        this.IsActive = false;
        this.toolTip.AutoPopDelay = 5000;
        this.toolTip.InitialDelay = 300;
        this.toolTip.ReshowDelay = 500;
        this.toolTip.ShowAlways = true;
        this.CloseButton.SetLabel(StringTable.Get(1503820260));
        this.MinButton.SetLabel(StringTable.Get(1503808650));
        this.HelpButton.SetLabel(StringTable.Get(1503820260));
        this.MaxButton.SetLabel(StringTable.Get(1503808650));
        this.SettingsButton.SetLabel(StringTable.Get(1503790086));
        this.PrintButton.SetLabel(StringTable.Get(1503790101));
        // OnPlaybackStopped is attached to the audio player's stop event and also, below, to
        // MinButton's mouse-up.
        AudioPlayer.AddPlaybackStopped(new AudioPlayer.PlaybackStoppedHandler(state.OnPlaybackStopped));
        this.FormClosed += state.OnWindowEvent;
        base.CloseButton.Click += state.OnCloseClicked;
        this.MinimizeButton.Click += state.OnMinimizeClicked;
        // Reading Handle creates the window handle if needed, so the screen that holds the form
        // can be found.
        Screen screen = Screen.FromHandle(this.Handle);
        this.ApplyColorTheme();
        this.MaximizedBounds = screen.WorkingArea;
        // ApplyColorTheme has just set the idle border color, so this call reads the 230-gray
        // value.
        state.color = SharedState.GetIdleBorderColor();
        this.menuButton.Image = IconFactory2.TripleLinesIcon(this.TitleBar.BackColor);
        this.MaximizeButton.Image = IconFactory2.SquareToggleIcon(this.TitleBar.BackColor, false);
        base.CloseButton.Image = IconFactory2.CloseIcon(this.TitleBar.BackColor);
        this.MinimizeButton.Image = IconFactory2.CrossFillIcon(this.TitleBar.BackColor);
        this.menuButton.MouseHover += state.OnMenuHover;
        this.menuButton.MouseLeave += state.OnMenuLeave;
        this.menuButton.MouseUp += state.OnWindowEvent;
        this.MinButton.Image = IconFactory2.BinIcon(Color.Gray, this.TitleBar.BackColor);
        ((Control)this.MinButton).MouseUp += state.OnPlaybackStopped;
        this.MaxButton.Image = IconFactory2.BinIcon(Color.Gray, this.TitleBar.BackColor);
        ((Control)this.MaxButton).MouseUp += state.OnCloseClicked;
        this.PrintButton.Image = IconFactory2.PentagonLinesIcon(Color.Gray, this.TitleBar.BackColor);
        this.SettingsButton.Image = IconFactory2.PentagonGridIcon(Color.Gray, this.TitleBar.BackColor);
        ((Control)this.SettingsButton).MouseUp += state.OnMinimizeClicked;
        this.CloseButton.Image = IconFactory2.PentagonIcon(Color.Gray, this.TitleBar.BackColor);
        ((Control)this.CloseButton).MouseUp += state.OnMenuHover;
        this.HelpButton.Image = IconFactory2.PentagonIcon(Color.Gray, this.TitleBar.BackColor);
        ((Control)this.HelpButton).MouseUp += state.OnMenuLeave;
        // Centers the form in the working area. For example, a 1000-pixel-wide form on a
        // 1920-pixel working area gets Left = 460.
        this.Left = (screen.WorkingArea.Width - this.Width) / 2;
        this.Top = (screen.WorkingArea.Height - this.Height) / 2;
        this.Shown += state.OnShownLayout;
        this.Shown += state.OnShownStartup;
        this.browser.Dock = DockStyle.Fill;
        this.browser.Margin = new Padding(1);
        // The DocumentCompleted handler is attached before NavigateHome, so the completion of that
        // first navigation reaches OnNavigateBrowser.
        this.browser.DocumentCompleted += this.OnNavigateBrowser;
        this.browser.NavigateHome();
        this.browser.ContextMenuStrip = this.BrowserMenu;
        this.OcrEditor.SelectionChanged += new HtmlEditorControl.SelectionChangedHandler(state.OnSelectionChanged);
        ((ToolStripDropDown)this.systemMenu).Opening += state.OnWindowEvent;
    }

    /// <summary>
    /// Saves the settings, disposes the tray icon and empties both temporary folders, then kills
    /// its own process.
    /// </summary>
    public void ExitApplication(bool force)
    {
        this.ApplySettings();
        this.trayIcon.Dispose();
        ImageExtensions.ClearDirectory(SharedState.GetTempPath());
        ImageExtensions.ClearDirectory(ImageViewer.TempFolder);
        // Kill ends the process immediately, so any form-closing events or cleanup that would
        // follow do not run; everything needed must happen above this line.
        System.Diagnostics.Process.GetCurrentProcess().Kill();
    }

    /// <summary>
    /// Shows the editor source when rendered HTML is present, and the preview otherwise.
    /// </summary>
    public void ToggleCapture()
    {
        if (this.HasRenderedHtml())
        {
            this.OcrEditor.ShowSource();
        }
        else
        {
            this.OcrEditor.ShowPreview();
        }
    }

    /// <summary>
    /// Copies the current selection by sending a key sequence and then reading the clipboard text.
    /// </summary>
    public static string CopyTextFromSelection()
    {
        bool flag = Thread.CurrentThread.GetApartmentState() > ApartmentState.STA;
        if (flag)
        {
            // SendWait blocks until the keys are processed, and Flush then handles the pending
            // messages before the clipboard is read.
            SendKeys.SendWait(StringTable.Get(1503790180));
            SendKeys.Flush();
        }
        else
        {
            SendKeys.SendWait(StringTable.Get(1503790180));
            SendKeys.Flush();
        }
        string result = null;
        try
        {
            result = Clipboard.GetText();
        }
        catch
        {
            // If the first clipboard read throws, it pumps messages once and tries again. An
            // exception on the second attempt reaches the caller.
            Application.DoEvents();
            result = Clipboard.GetText();
        }
        return result;
    }

    /// <summary>
    /// Handles three Win32 messages: WM_SYSCOMMAND with SC_CLOSE (274 and 0xF060), WM_HOTKEY (786)
    /// and MM_MCINOTIFY (953).
    /// </summary>
    protected override void WndProc(ref Message m)
    {
        // The close command is never passed to base.WndProc, so the default close does not run.
        // HandleCloseRequest is called only when ControlBox is off.
        bool flag = m.Msg == 274 && (int)m.WParam == 61536;
        if (flag)
        {
            bool flag2 = !this.ControlBox;
            if (flag2)
            {
                this.HandleCloseRequest();
            }
        }
        else
        {
            switch (m.Msg)
            {
                case 786:
                    this.ProcessHotkeyMessage(m);
                    break;
                case 953:
                    this.OnMediaNotify();
                    break;
            }
            // Every message except the close command, including the two handled above, still goes
            // to the default handling.
            base.WndProc(ref m);
        }
    }

    /// <summary>
    /// Reads the config each time it is called and starts recognition in one of two modes,
    /// depending on OCRIsCross.
    /// </summary>
    public void UpdateCrossMode()
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        bool flag = config.Set.OCRIsCross;
        if (flag)
        {
            this.BeginRecognition(StringTable.Get(1503815247));
        }
        else
        {
            this.BeginRecognition(StringTable.Get(1503796100));
        }
    }

    /// <summary>
    /// Pastes the clipboard contents into the Player control.
    /// </summary>
    public void ShowOptions()
    {
        this.Player.PasteFromClipboard();
    }

    /// <summary>
    /// Copies four OCRPlus values from the record config into the current config and applies the
    /// result. All other settings keep their current values.
    /// </summary>
    private void CopyOcrSettings()
    {
        ConfigModels.AppConfiguration record = UserDataStore.LoadRecordConfig();
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        config.OCRPlus.Brightness = record.OCRPlus.Brightness;
        config.OCRPlus.Contrast = record.OCRPlus.Contrast;
        config.OCRPlus.LeftorRight = record.OCRPlus.LeftorRight;
        config.OCRPlus.Clear = record.OCRPlus.Clear;
        // The merged config is applied on the UI thread.
        UserDataStore.ApplyOnUiThread(config);
    }

    /// <summary>
    /// The late-bound call sites HighlightTableCells builds on first use and reuses.
    /// </summary>
    private static class TableCallSites
    {
        /// <summary>
        /// Converts the result of the tags call into IHTMLElementCollection.
        /// </summary>
        public static CallSite<Func<CallSite, object, IHTMLElementCollection>> ElementsSite1;

        public static CallSite<Func<CallSite, object, object>> ValueSite1;

        public static CallSite<Func<CallSite, object, object>> ValueSite2;

        public static CallSite<Func<CallSite, object, object>> ValueSite3;

        public static CallSite<Func<CallSite, object, object>> ValueSite4;

        /// <summary>
        /// Each of these compares an int index with a count that is only known at run time, using a
        /// less-than operation.
        /// </summary>
        public static CallSite<Func<CallSite, int, object, object>> IndexedSite1;

        public static CallSite<Func<CallSite, int, object, object>> IndexedSite2;

        /// <summary>
        /// These turn the dynamic result of a comparison into a bool for a loop condition.
        /// </summary>
        public static CallSite<Func<CallSite, object, bool>> TestSite1;

        public static CallSite<Func<CallSite, object, bool>> TestSite2;

        /// <summary>
        /// Each of these calls a named member with an int index: a table's collection for a given
        /// row, or a row's collection for a given column.
        /// </summary>
        public static CallSite<Func<CallSite, object, int, object>> IndexSite1;

        public static CallSite<Func<CallSite, object, int, object>> IndexSite2;

        public static CallSite<Func<CallSite, object, int, object>> IndexSite3;

        /// <summary>
        /// Converts the late-bound cell object to IHTMLTableCell.
        /// </summary>
        public static CallSite<Func<CallSite, object, IHTMLTableCell>> CellSite1;
    }
}
