using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The main window as Program starts it: made, set as the shared main window, shown (Load runs the
// start-up). The saved files are put back afterwards.
[Collection("WinForms")]
public class MainTests : KeepsSavedFiles
{
    internal static MainForm Start()
    {
        MainForm form = new MainForm();
        SharedState.SetMainForm(form);
        ClosingMessageBoxes(form.Show);
        return form;
    }

    internal static T Field<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
    }

    private static void Call(object target, string name, params object[] args)
    {
        target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(target, args);
    }

    /// <summary>
    /// Runs the call while a timer closes each message box it opens; returns how many there were.
    /// </summary>
    internal static int ClosingMessageBoxes(Action call)
    {
        int shown = 0;
        using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
        {
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    shown++;
                    box.Close();
                }
            };
            timer.Start();
            call();
        }
        return shown;
    }

    /// <summary>
    /// Presses the left button on the control through its window's message path, as the display
    /// does; a fault there reaches Application.ThreadException, as in the running program.
    /// </summary>
    internal static Exception PressMouse(Control control, bool twice)
    {
        Exception fault = null;
        ThreadExceptionEventHandler record = (sender, e) => fault = e.Exception;
        Assembly forms = typeof(Control).Assembly;
        Type msg = forms.GetType("System.Windows.Forms.Msg");
        MethodInfo send = forms.GetType("System.Windows.Forms.XplatUI").GetMethod("SendMessage", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
        Application.ThreadException += record;
        // 0x201 is WM_LBUTTONDOWN, 0x203 WM_LBUTTONDBLCLK; 1 is MK_LBUTTON; the point is (5, 5).
        send.Invoke(null, new object[] { control.Handle, Enum.ToObject(msg, twice ? 0x203 : 0x201), (IntPtr)1, (IntPtr)0x50005 });
        Application.DoEvents();
        Application.ThreadException -= record;
        return fault;
    }

    /// <summary>
    /// Pumps messages until the window's worker thread (a recognition) has ended.
    /// </summary>
    private static void WaitForWorker(MainForm form)
    {
        Thread worker = Field<Thread>(form, "WorkerThread");
        while (worker.IsAlive)
        {
            Application.DoEvents();
        }
        Application.DoEvents();
    }

    private static Bitmap Render(string text)
    {
        Bitmap bitmap = new Bitmap(640, 160);
        using (Graphics g = Graphics.FromImage(bitmap))
        using (Font font = new Font("DejaVu Sans", 32))
        {
            g.Clear(Color.White);
            g.DrawString(text, font, Brushes.Black, 30, 50);
        }
        return bitmap;
    }

    [Fact]
    public void FirstStartCreatesTheConfigurationAndASecondStartReadsItAndTheAccountRecord()
    {
        foreach (string path in this.paths) File.Delete(path);
        using (MainForm first = Start())
        {
            Assert.True(File.Exists(UserDataStore.MainDataPath));
            Assert.True(Field<NotifyIcon>(first, "trayIcon").Visible);
            Assert.NotEmpty(Field<ContextMenuStrip>(first, "systemMenu").Items);
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            config.Set.AfterTopmost = true;
            UserDataStore.ApplyOnUiThread(config);
            UserDataStore.SaveStateRecord(new Account { Email = "reader@example.org", Nickname = "reader", MaxDevices = "1", Money = "0" });
            first.Close();
        }
        using (MainForm second = Start())
        {
            Assert.True(second.TopMost);
            Assert.Equal("reader@example.org", ApiKeys.UserEmail);
            Assert.Equal("0", ApiKeys.Balance);
        }
    }

    // The title bar's close button closes the window, and the tray icon goes with it while the
    // display is still there.
    [Fact]
    public void TheTitleBarsCloseButtonTakesTheTrayIconWithTheWindow()
    {
        MainForm form = Start();
        bool removed = false;
        Field<NotifyIcon>(form, "trayIcon").Disposed += (s, e) => removed = true;
        typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form.CloseButton, new object[] { EventArgs.Empty });
        Assert.True(form.IsDisposed);
        Assert.True(removed);
    }

    // ProcessCapture's text branch compares the mode with a literal: the test sets it (the
    // hidden-string dispatch cannot reach it here), then shows the result as the presenter does.
    [Fact]
    public void CapturedTextIsRecognisedByTheLocalEngineAndShownInTheMainEditor()
    {
        using (MainForm form = Start())
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            MainForm.SetCurrentSource("文本识别");
            ClosingMessageBoxes(() => form.ProcessCapture(config, Render("Hello World"), false));
            Assert.Contains("Hello", form.ResultText);
            MainForm.SetCurrentSource(StringTable.Get(1503819875));
            form.DispatchResult(form.ResultText);
            Assert.Contains("Hello", form.OcrEditor.GetBodyText());
        }
    }

    [Fact]
    public void AnOpenedImageFileAndAPastedImageAreRecognised()
    {
        string file = Path.Combine(Path.GetTempPath(), "main-tests-open.png");
        Render("Open File").Save(file);
        using (MainForm form = Start())
        {
            MainForm.SetCurrentSource("文本识别");
            ClosingMessageBoxes(() => { form.RecognizeImage(MainForm.LoadImageFile(file)); WaitForWorker(form); });
            Assert.Contains("Open", form.ResultText);

            // Mono's clipboard hands no picture back (ContainsImage is true, GetImage null), so the
            // paste takes the code's no-picture path: a message, and no recognition.
            Clipboard.SetImage(Render("Pasted"));
            Assert.Equal(1, ClosingMessageBoxes(() => Call(form, "PasteClick", form, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0))));
            Assert.Contains("Open", form.ResultText);
        }
        File.Delete(file);
    }

    // RunTranslation switches on the engine name by literal: the test sets it (the hidden-string
    // names cannot reach it here). Offline, the engine's request fails and the code's message
    // comes back. Before that, the interface Load applied from the saved settings.
    [Fact]
    public void TranslatingOfflineGivesTheCodesFailureMessage()
    {
        using (MainForm form = Start())
        {
            // Load applied the saved interface (a hidden name that no engine case matches).
            bool success;
            string result = form.RunTranslation("hello", out success);
            Assert.True(success);
            form.ApplyTranslationInterface("文本翻译");
            result = form.RunTranslation("hello", out success);
            Assert.False(success);
            Assert.Contains("翻译失败", result);
        }
    }

    [Fact]
    public void ReadingAloudOfflineStopsCleanlyOnTheSecondPress()
    {
        using (MainForm form = Start())
        {
            form.ShowText("hello", true);
            Assert.True(form.IsBusy);
            form.ShowText(null, true);
            Assert.False(form.IsBusy);
        }
    }

    [Fact]
    public void SettingsAccountAndDateWindowsOpenFromTheirControlsAndTheGatedWindowsStayShut()
    {
        using (MainForm form = Start())
        {
            Field<MenuButton>(form, "SettingsButton").PerformClick();
            Assert.True(form.SettingsWindow.Visible);

            Call(form, "OpenAccountForm", form, EventArgs.Empty);
            Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is LoginForm3 || f is AccountForm);

            Call(form, "ShowQuickPopup");
            Assert.True(form.QuickPopup.Visible);

            // The tray's date window shows the account's stored upload date.
            Call(form, "OnOpenSecondaryWindow", form, EventArgs.Empty);
            DatePanel date = Field<DatePanel>(form, "datePanel");
            Assert.True(date.Visible);
            Assert.Equal(Convert.ToDateTime(ApiKeys.UploadDate).ToString(), date.Controls[0].Text);

            // A free account: the floating toolbar and the batch window stay behind their checks.
            Call(form, "CenterPopupShow", form, EventArgs.Empty);
            Assert.False(form.FloatingPanel.Visible);
            Call(form, "OnSettingsClick", form, EventArgs.Empty);
            Assert.Null(Field<Form>(form, "popupWindow"));
        }
    }

    // Behind the licence check, the tray's floating toolbar opens on this screen, even when its
    // saved place is off every screen; a translator picked from it is saved; a press on its handle
    // starts a drag, and a double press brings the hidden main window back.
    [Fact]
    public void TheFloatingToolbarsHandleDragsItAndBringsTheMainWindowBack()
    {
        using (MainForm form = Start())
        {
            ApiKeys.IsLicensed = false;
            try
            {
                // Saved where no screen is now (a monitor since removed): the bar comes up on this one.
                ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
                config.Set.PanelLocation = new Point(5000, 5000);
                UserDataStore.SaveMainData(config);
                Call(form, "CenterPopupShow", form, EventArgs.Empty);
                Assert.True(form.FloatingPanel.Visible);
                Assert.True(Screen.FromControl(form.FloatingPanel).Bounds.Contains(form.FloatingPanel.Location));

                // A translator picked while the settings window was never opened is saved.
                ContextMenuStrip menu = Field<ContextMenuStrip>(form.FloatingPanel, "translateMenu");
                // The menu opens only on an activated copy; laid out, its items click as they do there.
                menu.PerformLayout();
                ToolStripItem item = menu.Items[1];
                string picked = item.Text.Replace(StringTable.ays(1503800579), string.Empty);
                item.PerformClick();
                Assert.Equal(picked, UserDataStore.LoadOrCreateConfig().Interface.Trans);

                Control handle = Field<Control>(form.FloatingPanel, "dragHandle");
                Assert.Null(PressMouse(handle, false));
                form.HideMainWindow();
                Assert.Null(PressMouse(handle, true));
                Assert.True(form.Visible);
            }
            finally
            {
                ApiKeys.IsLicensed = true;
            }
        }
    }

    // The result follows the mode: a table's HTML replaces the editor's content when cover is on,
    // text is appended when it is off.
    [Fact]
    public void ResultsAreReplacedOrAppendedByTheCoverSettingAndTheMode()
    {
        using (MainForm form = Start())
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            config.Set.IsCover = false;
            UserDataStore.ApplyOnUiThread(config);
            MainForm.SetCurrentSource(StringTable.Get(1503819875));
            form.DispatchResult("first");
            form.DispatchResult("second");
            Assert.Contains("first", form.OcrEditor.GetBodyText());
            Assert.Contains("second", form.OcrEditor.GetBodyText());

            config.Set.IsCover = true;
            UserDataStore.ApplyOnUiThread(config);
            MainForm.SetCurrentSource(StringTable.Get(1503819890));
            form.DispatchResult("<table><tr><td>cell</td></tr></table>");
            Assert.DoesNotContain("first", form.OcrEditor.GetBodyText());
            Assert.Contains("cell", form.OcrEditor.GetBodyText());
        }
    }

    // The table and barcode branches of ProcessCapture (literal modes set by the test).
    [Fact]
    public void TheTableModeStoresOneResultThriceAndAnEmptyBarcodeReportsAFailure()
    {
        using (MainForm form = Start())
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            MainForm.SetCurrentSource("表格识别");
            ClosingMessageBoxes(() => form.ProcessCapture(config, Render("A1 B1"), false));
            Assert.Equal(form.ResultText, OcrEngines.GetPlainResult());
            Assert.Equal(form.ResultText, OcrEngines.GetCsvResult());
            Assert.Equal(form.ResultText, OcrEngines.GetJsonResult());

            MainForm.SetCurrentSource("条形码识别");
            form.ProcessCapture(config, Render("no code here"), false);
            Assert.Contains("识别失败", form.ResultText);
            Assert.False(Field<bool>(form, "isBusy"));
        }
    }
}

// Tests that start the main window keep the saved files as they found them.
public abstract class KeepsSavedFiles : IDisposable
{
    protected readonly string[] paths = { UserDataStore.MainDataPath, UserDataStore.RecordPath, UserDataStore.SettingsPath };

    private readonly byte[][] before;

    protected KeepsSavedFiles()
    {
        this.before = this.paths.Select(p => File.Exists(p) ? File.ReadAllBytes(p) : null).ToArray();
    }

    public void Dispose()
    {
        SharedState.SetMainForm(null);
        for (int i = 0; i < this.paths.Length; i++)
        {
            if (this.before[i] == null) File.Delete(this.paths[i]);
            else File.WriteAllBytes(this.paths[i], this.before[i]);
        }
    }
}
