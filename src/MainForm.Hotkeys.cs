/*
 * Routes global hotkey messages to actions on the main form, and registers and unregisters those
 * hotkeys from the user configuration. ProcessHotkeyMessage compares the message's WParam, as
 * text, with table strings and calls one handler for the first match. Most mode handlers set the
 * ScreenCatcher tool, copy a name into Player.LastFileName, and then either refresh the cross mode
 * or start recognition. RegisterAllHotkeys clears and then registers sixteen ids on this window's
 * handle, and UnregisterAllHotkeys frees the same ids. Other members apply loaded settings to
 * controls, run capture or file-open work on WorkerThread, toggle speech of editor text through
 * SpeechService, and load the stored account into ApiKeys and the shared item lists.
 */
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

public sealed partial class MainForm : CaptionForm
{

    /// <summary>
    /// Converts WParam to its decimal text and tests the branches in order, so only the first
    /// matching table string runs its action. A value that matches no branch does nothing.
    /// </summary>
    private void ProcessHotkeyMessage(Message l)
    {
        string text = l.WParam.ToString();
        if (text == StringTable.Get(1503790205))
        {
            // The OCR settings copy runs only when the active tool differs from one table string.
            // Any exception from the copy is swallowed, so a failed copy ends this message quietly
            // instead of escaping the handler.
            bool flag = ScreenCatcher.GetActiveTool() != StringTable.Get(1503815976);
            if (flag)
            {
                try
                {
                    CopyOcrSettings();
                }
                catch (Exception)
                {
                }
            }
        }
        else if (text == StringTable.Get(1503790153))
        {
            SetModeRecord();
        }
        else if (text == StringTable.Get(1503806443))
        {
            ShowMainPage();
        }
        else if (text == StringTable.Get(1503806502))
        {
            ShowPanelByKey();
        }
        else if (text == StringTable.Get(1503790147))
        {
            SetModeIdle();
        }
        else if (text == StringTable.Get(1503790173))
        {
            ShowHelpPage();
        }
        else if (text == StringTable.Get(1503790167))
        {
            // Toggles the main window: a hidden form is restored and a visible one is hidden.
            bool flag2 = !base.Visible;
            if (flag2)
            {
                RestoreMainWindow();
            }
            else
            {
                HideMainWindow();
            }
        }
        else if (text == StringTable.Get(1503790241))
        {
            CaptureScreen();
        }
        else if (text == StringTable.Get(1503790267))
        {
            PasteClipboardText();
        }
        else if (text == StringTable.Get(1503790261))
        {
            ShowSettingsPage();
        }
        else if (text == StringTable.Get(1503790223))
        {
            ShowQuickPopup();
        }
        else if (text == StringTable.Get(1503790233))
        {
            StartTranslation();
        }
        else if (text == StringTable.Get(1503790227))
        {
            CancelAllWork();
        }
        else if (text == StringTable.Get(1503790317))
        {
            bool flag3 = base.Visible;
            if (flag3)
            {
                HideMainWindow();
            }
            else
            {
                RestoreMainWindow();
            }
        }
        else if (text == StringTable.Get(1503790328))
        {
        }
        else if (text == StringTable.Get(1503790322))
        {
            // Logs an info line through the main form's Logger and takes no other action.
            SharedState.GetMainForm().Logger.Info(StringTable.Get(1503790462));
        }
        else if (text == StringTable.Get(1503790285))
        {
            // Re-reads the config and registers the paste binding under id 503, the id
            // RegisterAllHotkeys uses for HotKeyPaste. The next branch unregisters 503, so this
            // pair switches only that hotkey on or off. RegisterHotkey is used here, so a failed
            // registration is not logged.
            ConfigModels.AppConfiguration data = UserDataStore.LoadOrCreateConfig();
            this.RegisterHotkey(data.Hotkey.HotKeyPaste, 503);
        }
        else if (text == StringTable.Get(1503790296))
        {
            NativeHotkeys.Unregister(this.Handle, 503);
        }
        else if (text == StringTable.Get(1503790291))
        {
            RestoreMainWindow();
        }
        else if (text == StringTable.Get(1503790382))
        {
            SetModePaused();
        }
        else if (text == StringTable.Get(1503790392))
        {
            SetModeSuspended();
        }
        else if (text == StringTable.Get(1503790386))
        {
            ShowOcrTablePage();
        }
        else if (text == StringTable.Get(1503790348))
        {
            ResumeMode();
        }
        else if (text == StringTable.Get(1503790342))
        {
            // The floating toolbar is handled only while ApiKeys.IsLicensed is false. The panel is
            // created on first use and kept in FloatingPanel afterwards, so later presses reuse
            // one instance and alternate between showing and hiding it.
            bool flag4 = !ApiKeys.IsLicensed;
            if (flag4)
            {
                bool flag5 = FloatingPanel == null;
                if (flag5)
                {
                    FloatingPanel = new FloatingToolbarForm();
                }
                bool flag6 = !FloatingPanel.Visible;
                if (flag6)
                {
                    FloatingPanel.Show();
                    try
                    {
                        // A missing native library or entry point is ignored. The panel stays
                        // shown, and TopMost is still set below.
                        SetForegroundWindow(FloatingPanel.Handle);
                    }
                    catch (DllNotFoundException)
                    {
                    }
                    catch (EntryPointNotFoundException)
                    {
                    }
                    FloatingPanel.TopMost = true;
                    FloatingPanel.TopLevel = true;
                }
                else
                {
                    FloatingPanel.Hide();
                }
            }
        }
        else if (text == StringTable.Get(1503790352))
        {
            SetModeCatch();
        }
        else if (text == StringTable.Get(1503790442))
        {
            ShowSearchPage();
        }
        else if (text == StringTable.Get(1503790436))
        {
            // Speaks the selected text with isTop true. ShowText stops the current speech instead
            // if it is already busy.
            this.ShowText(CopyTextFromSelection(), true);
        }
    }

    /// <summary>
    /// Forwards to ShowText with isTop true, so the same call either starts speaking the text or,
    /// while speech is running, stops it and ignores the text.
    /// </summary>
    public void ShowNotice(string text)
    {
        this.ShowText(text, true);
    }

    /// <summary>
    /// Records the foreground window before the popup is shown, so WindowHandle refers to the
    /// window that was active beforehand. It is set to IntPtr.Zero when the native call can't be
    /// loaded.
    /// </summary>
    private void ShowQuickPopup()
    {
        try
        {
            WindowHandle = GetForegroundWindow();
        }
        catch (DllNotFoundException)
        {
            WindowHandle = IntPtr.Zero;
        }
        catch (EntryPointNotFoundException)
        {
            WindowHandle = IntPtr.Zero;
        }
        QuickPopup.TopMost = (true);
        // Places the popup at the cursor and pulls it back so it fits the virtual screen size. For
        // example, with a width of 1920, a popup width of 300 and a cursor X of 1800, the sum 2100
        // exceeds 1920, so X becomes 1620. Y is clamped the same way with the heights.
        System.Drawing.Point cursor = Cursor.Position;
        bool flag = cursor.X + QuickPopup.Width > SystemInformation.VirtualScreen.Width;
        if (flag)
        {
            cursor = new System.Drawing.Point(SystemInformation.VirtualScreen.Width - QuickPopup.Width, cursor.Y);
        }
        bool flag2 = cursor.Y + QuickPopup.Height > SystemInformation.VirtualScreen.Height;
        if (flag2)
        {
            cursor = new System.Drawing.Point(cursor.X, SystemInformation.VirtualScreen.Height - QuickPopup.Height);
        }
        QuickPopup.Location = cursor;
        // The layout menu is refreshed before Show. Opacity, border style and the refresh timer
        // are set after the popup is visible.
        QuickPopup.RefreshLayoutMenu();
        QuickPopup.Show();
        QuickPopup.Opacity = 100.0;
        QuickPopup.FormBorderStyle = FormBorderStyle.None;
        QuickPopup.RefreshTimer.Enabled = true;
    }

    /// <summary>
    /// Hides the main window before calling Player.OpenOptions. SetModeIdle reaches this through
    /// SharedState.
    /// </summary>
    public void HideAndStop()
    {
        this.HideMainWindow();
        this.Player.OpenOptions();

    }

    /// <summary>
    /// Mode setters share one pattern: they set the ScreenCatcher tool, mirror the same table
    /// string into Player.LastFileName, and then call UpdateCrossMode so the form reflects the new
    /// tool.
    /// </summary>
    public void SetModeRecord()
    {
        ScreenCatcher.SetActiveTool(StringTable.Get(1503819875));
        SharedState.GetMainForm().Player.LastFileName = (StringTable.Get(1503819875));
        SharedState.GetMainForm().UpdateCrossMode();
    }

    public void SetModeCatch()
    {
        ScreenCatcher.SetActiveTool(StringTable.Get(1503819841));
        SharedState.GetMainForm().Player.LastFileName = (StringTable.Get(1503819841));
        SharedState.GetMainForm().UpdateCrossMode();

    }

    /// <summary>
    /// Unlike the other setters, this stores a different string as the tool than as LastFileName
    /// (the record-mode string), and it hides the window through HideAndStop instead of calling
    /// UpdateCrossMode.
    /// </summary>
    public void SetModeIdle()
    {
        ScreenCatcher.SetActiveTool(StringTable.Get(1503790403));
        SharedState.GetMainForm().Player.LastFileName = (StringTable.Get(1503819875));
        SharedState.GetMainForm().HideAndStop();

    }

    /// <summary>
    /// Sets the tool and starts recognition with a table string argument. LastFileName is left as
    /// it was.
    /// </summary>
    public void ShowSearchPage()
    {
        ScreenCatcher.SetActiveTool(StringTable.Get(1503818225));
        SharedState.GetMainForm().BeginRecognition(StringTable.Get(1503820882));
    }

    public void SetModePaused()
    {
        ScreenCatcher.SetActiveTool(StringTable.Get(1503819890));
        SharedState.GetMainForm().Player.LastFileName = (StringTable.Get(1503819890));
        SharedState.GetMainForm().UpdateCrossMode();
    }

    /// <summary>
    /// Also sets isMathInput to true. None of the other setters shown here clear it.
    /// </summary>
    public void SetModeSuspended()
    {
        ScreenCatcher.SetActiveTool(StringTable.Get(1503819856));
        SharedState.GetMainForm().Player.LastFileName = (StringTable.Get(1503819856));
        SharedState.GetMainForm().UpdateCrossMode();
        isMathInput = (true);
    }

    public void SetModeVerify()
    {
        ScreenCatcher.SetActiveTool(StringTable.Get(1503819951));
        SharedState.GetMainForm().Player.LastFileName = (StringTable.Get(1503819951));
        SharedState.GetMainForm().UpdateCrossMode();
    }



    /// <summary>
    /// LastFileName is reset to the record-mode string before the tool changes, and the pause flag
    /// is set before UpdateCrossMode so the refresh sees both.
    /// </summary>
    public void ResumeMode()
    {
        SharedState.GetMainForm().Player.LastFileName = (StringTable.Get(1503819875));
        ScreenCatcher.SetActiveTool(StringTable.Get(1503790420));
        ScreenCatcher.SetIsPaused(true);
        SharedState.GetMainForm().UpdateCrossMode();
    }
    public void ShowSettingsPage()
    {
        SharedState.GetMainForm().Player.LastFileName = (StringTable.Get(1503819875));
        ScreenCatcher.SetActiveTool(StringTable.Get(1503790499));
        SharedState.GetMainForm().BeginRecognition(StringTable.Get(1503794335));
    }
    /// <summary>
    /// Sets the active target rather than the tool, then starts recognition with the same argument
    /// ShowOcrTablePage uses.
    /// </summary>
    public void ShowMainPage()
    {

        ScreenCatcher.SetActiveTarget(StringTable.Get(1503818456));
        SharedState.GetMainForm().BeginRecognition(StringTable.Get(1503796105));




    }
    public void ShowPanelByKey()
    {
        SharedState.GetMainForm().ShowOptions();
    }
    public void ShowOcrTablePage()
    {
        ScreenCatcher.SetActiveTool(StringTable.Get(1503818210));
        SharedState.GetMainForm().BeginRecognition(StringTable.Get(1503796105));
    }
    public void ShowHelpPage()
    {
        ScreenCatcher.SetActiveTool(StringTable.Get(1503819875));
        SharedState.GetMainForm().BeginRecognition(StringTable.Get(1503794306));
    }
    /// <summary>
    /// Clears the tool and the pause flag first, then resets work state and stops the worker
    /// thread. The notice and animation forms are told to stop only if they exist, and isEnabled is
    /// turned back on. Last, OcrEditor's body is set to a table string.
    /// </summary>
    public void CancelAllWork()
    {
        ScreenCatcher.SetActiveTool(string.Empty);
        ScreenCatcher.SetIsPaused(false);
        ResetWorkState();
        bool flag = WorkerThread != null;
        if (flag)
        {
            WorkerThread.Abort();
        }
        bool flag2 = noticeForm != null;
        if (flag2)
        {
            noticeForm.StopAnimation(true);
        }
        bool flag3 = animationForm != null;
        if (flag3)
        {
            animationForm.SetIsStopping(true);
        }
        isEnabled = (true);
        OcrEditor.SetBodyText(StringTable.Get(1503790514));
    }

    /// <summary>
    /// The region is parsed and captured on the UI thread before the title, start time, loading
    /// animation and busy state change. A malformed CatchRect throws from ParseCatchRect before any
    /// of those steps run.
    /// </summary>
    public void CaptureScreen()
    {
        MainForm.CaptureContext l = new MainForm.CaptureContext();
        l.mainForm = this;
        l.profile = UserDataStore.LoadOrCreateConfig();
        Rectangle catchRect = ParseCatchRect(l.profile.Set.CatchRect);
        l.image = RectHelper.CaptureRegion(catchRect.Size, catchRect.Left, catchRect.Top);
        this.Text = StringTable.Get(1503795420);
        // startTime holds the current moment as a TimeSpan built from DateTime.Now ticks.
        startTime = new TimeSpan(DateTime.Now.Ticks);
        this.PlayLoadingAnimation(l.profile);
        ShowBusyState();
        // CaptureContext.Run executes on a new thread stored in WorkerThread. CancelAllWork stops
        // that same field.
        WorkerThread = new Thread(l.Run);
        WorkerThread.Start();

    }

    /// <summary>
    /// Expects at least four comma-separated fields in the order left, top, width, height, as the
    /// settings window stores them. For example, "10,20,300,200" gives a rectangle at 10,20 sized
    /// 300 by 200. Fields beyond the fourth are ignored. Fewer fields or non-numeric text throw.
    /// </summary>
    private Rectangle ParseCatchRect(string that)
    {
        // The text is split on commas only. int.Parse accepts leading and trailing spaces, so "10,
        // 20, 300, 200" parses the same as the unspaced form.
        string[] array = that.Split(new char[]
        {
            ','
        });
        string str = array[0];
        string str2 = array[1];
        string str3 = array[2];
        string str4 = array[3];
        Rectangle result = new Rectangle(int.Parse(str), int.Parse(str2), int.Parse(str3), int.Parse(str4));
        return result;
    }


    /// <summary>
    /// Hands the selected text to RunOcrTask. If reading the selection or starting the task throws,
    /// it falls back to putting the trimmed lastText on the clipboard and sending a table key
    /// sequence.
    /// </summary>
    public void PasteClipboardText()
    {
        try
        {
            this.RunOcrTask(MainForm.CopyTextFromSelection());
        }
        catch
        {
            Clipboard.SetData(DataFormats.UnicodeText, this.lastText.Trim());
            SendKeys.SendWait(StringTable.Get(1503794366));
        }
    }

    /// <summary>
    /// Reads the selection on the calling thread. Null or empty text starts nothing; otherwise
    /// SearchContext.Run goes to a task-pool task.
    /// </summary>
    public void StartTranslation()
    {
        MainForm.SearchContext Arg = new MainForm.SearchContext();
        Arg.mainForm = this;
        Arg.text = MainForm.CopyTextFromSelection();
        bool flag = !string.IsNullOrEmpty(Arg.text);
        if (flag)
        {
            Task.Factory.StartNew(Arg.Run);
        }
    }

    /// <summary>
    /// Packs the text and this form into a ClipboardPaster and runs CopyAfterLookup on a task-pool
    /// task, so the caller returns at once.
    /// </summary>
    private void RunOcrTask(string value)
    {
        MainForm.ClipboardPaster paster = new MainForm.ClipboardPaster();
        paster.text = (value);
        paster.mainForm = (this);
        Task.Factory.StartNew(paster.CopyAfterLookup);
    }

    /// <summary>
    /// Unregisters every id first, so keys from an earlier configuration don't stay registered. Ids
    /// 501 to 512 (except 507) and 801, 802, 805, 806 and 808 must match the list in
    /// UnregisterAllHotkeys.
    /// </summary>
    public void RegisterAllHotkeys()
    {
        this.UnregisterAllHotkeys();
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        this.RegisterHotkeyOrWarn(config.Hotkey.HotKeyOCRTxt, 501);
        this.RegisterHotkeyOrWarn(config.Hotkey.HotKeyCatch, 502);
        this.RegisterHotkeyOrWarn(config.Hotkey.HotKeyPaste, 503);
        this.RegisterHotkeyOrWarn(config.Hotkey.HotKeyRecoder, 504);
        this.RegisterHotkeyOrWarn(config.Hotkey.HotKeyMuliti, 505);
        this.RegisterHotkeyOrWarn(config.Hotkey.HotKeyShow, 506);
        this.RegisterHotkeyOrWarn(config.Hotkey.HotKeyOCRRect, 508);
        this.RegisterHotkeyOrWarn(config.Hotkey.HotKeyQuicktrans, 509);
        this.RegisterHotkeyOrWarn(config.Hotkey.HotKeySearch, 510);
        this.RegisterHotkeyOrWarn(config.Hotkey.QuickPanel, 511);
        this.RegisterHotkeyOrWarn(config.Hotkey.HotKeySelecttrans, 512);
        this.RegisterHotkeyOrWarn(config.Hotkey.HotKeyOCRTable, 801);
        this.RegisterHotkeyOrWarn(config.Hotkey.HotKeyOCRMath, 802);
        this.RegisterHotkeyOrWarn(config.Hotkey.HotkeyFloatPanel, 805);
        this.RegisterHotkeyOrWarn(config.Hotkey.HotKeyOCRColumn, 806);
        this.RegisterHotkeyOrWarn(config.Hotkey.HotkeyVoice, 808);
    }

    /// <summary>
    /// Skips a null binding, null Hotkeys text, or text equal to one table string. Otherwise it
    /// parses the text into modifiers and a key and registers it under the given id. The result of
    /// Register is not checked.
    /// </summary>
    public void RegisterHotkey(ConfigModels.HotkeyBinding hmPlugin, int intFalg)
    {
        bool flag = hmPlugin == null;
        if (!flag)
        {
            bool flag2 = hmPlugin.Hotkeys == null;
            if (!flag2)
            {
                bool flag3 = hmPlugin.Hotkeys != StringTable.Get(1503790483);
                if (flag3)
                {
                    MessageFlags keyModifiers;
                    Keys keys;
                    HotKeyHelper2.ParseHotKey(hmPlugin.Hotkeys, out keyModifiers, out keys);
                    NativeHotkeys.Register(this.Handle, intFalg, keyModifiers, keys);
                }
            }
        }
    }

    /// <summary>
    /// Does the same as RegisterHotkey, but when Register returns false it logs a warning that
    /// starts with the binding's Text.
    /// </summary>
    public void RegisterHotkeyOrWarn(ConfigModels.HotkeyBinding hmPlugin, int intFalg)
    {
        bool flag = hmPlugin == null;
        if (!flag)
        {
            bool flag2 = hmPlugin.Hotkeys == null;
            if (!flag2)
            {

                bool flag3 = hmPlugin.Hotkeys != StringTable.Get(1503790483);

                if (flag3)
                {
                    MessageFlags keyModifiers;
                    Keys keys;
                    HotKeyHelper2.ParseHotKey(hmPlugin.Hotkeys, out keyModifiers, out keys);
                    bool hasReg = NativeHotkeys.Register(this.Handle, intFalg, keyModifiers, keys);
                    bool flag4 = !hasReg;
                    if (flag4)
                    {
                        SharedState.GetMainForm().Logger.Warn(hmPlugin.Text + StringTable.Get(1503790566));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Frees the same sixteen ids RegisterAllHotkeys uses, including ids that were skipped because
    /// their binding was null or empty.
    /// </summary>
    public void UnregisterAllHotkeys()
    {
        NativeHotkeys.Unregister(this.Handle, 501);
        NativeHotkeys.Unregister(this.Handle, 502);
        NativeHotkeys.Unregister(this.Handle, 503);
        NativeHotkeys.Unregister(this.Handle, 504);
        NativeHotkeys.Unregister(this.Handle, 505);
        NativeHotkeys.Unregister(this.Handle, 506);
        NativeHotkeys.Unregister(this.Handle, 508);
        NativeHotkeys.Unregister(this.Handle, 509);
        NativeHotkeys.Unregister(this.Handle, 510);
        NativeHotkeys.Unregister(this.Handle, 511);
        NativeHotkeys.Unregister(this.Handle, 512);
        NativeHotkeys.Unregister(this.Handle, 801);
        NativeHotkeys.Unregister(this.Handle, 802);
        NativeHotkeys.Unregister(this.Handle, 805);
        NativeHotkeys.Unregister(this.Handle, 806);
        NativeHotkeys.Unregister(this.Handle, 808);

    }

    /// <summary>
    /// Maps a stored setting value to a label string. Some values map to themselves and others map
    /// to a different table string. A null or unrecognized value returns string.Empty.
    /// </summary>
    public string ResolveSettingLabel(string sign)
    {
        string value = string.Empty;
        if (sign == StringTable.Get(1503817999))
        {
            value = StringTable.Get(1503817999);
        }
        else if (sign == StringTable.Get(1503818010))
        {
            value = StringTable.Get(1503818010);
        }
        else if (sign == StringTable.Get(1503818005))
        {
            value = StringTable.Get(1503818005);
        }
        else if (sign == StringTable.Get(1503790531))
        {
            value = StringTable.Get(1503790682);
        }
        else if (sign == StringTable.Get(1503818032))
        {
            value = StringTable.Get(1503818032);
        }
        else if (sign == StringTable.Get(1503790544))
        {
            value = StringTable.Get(1503818049);
        }
        else if (sign == StringTable.Get(1503790635))
        {
            value = StringTable.Get(1503790752);
        }
        else if (sign == StringTable.Get(1503790630))
        {
            value = StringTable.Get(1503818102);
        }
        else if (sign == StringTable.Get(1503790641))
        {
            value = StringTable.Get(1503818107);
        }
        else if (sign == StringTable.Get(1503790604))
        {
            value = StringTable.Get(1503790779);
        }
        else if (sign == StringTable.Get(1503790599))
        {
            value = StringTable.Get(1503790728);
        }
        else if (sign == StringTable.Get(1503804003))
        {
            value = StringTable.Get(1503790722);
        }
        else if (sign == StringTable.Get(1503820118))
        {
            value = StringTable.Get(1503790748);
        }
        else if (sign == StringTable.Get(1503790610))
        {
            value = StringTable.Get(1503790742);
        }
        else if (sign == StringTable.Get(1503790703))
        {
            value = StringTable.Get(1503790817);
        }
        else if (sign == StringTable.Get(1503790716))
        {
            value = StringTable.Get(1503790845);
        }
        else if (sign == StringTable.Get(1503790667))
        {
            value = StringTable.Get(1503790794);
        }
        return value;
    }

    public void ApplySettings2()
    {
        // Sets the OCR status to a table string before loading the config. The configured status
        // replaces it further down.
        SetOcrStatus(StringTable.Get(1503796127));
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        // Font style, size, spacing and alignment pass through ResolveSettingLabel, so an
        // unrecognized stored value reaches the Apply methods as string.Empty.
        ApplyFontStyle(this.ResolveSettingLabel(config.Form.OCR.OCRFontStyle));
        ApplyFontSize(this.ResolveSettingLabel(config.Form.OCR.OCRFontSize));
        ApplyLineSpacing(this.ResolveSettingLabel(config.Form.OCR.OCRSpace));
        ApplyAlignment(this.ResolveSettingLabel(config.Form.OCR.OCRCenter));

        // The toggle is active when the stored value equals either of two table strings. Both
        // branches rebuild the icon from accentColor and the new IsActive, so the image always
        // matches the state.
        bool flag = config.Form.OCR.OCRPuncuntion == StringTable.Get(1503797373) || config.Form.OCR.OCRPuncuntion == StringTable.Get(1503795635);
        if (flag)
        {
            OcrPunctuationOption.IsActive = (true);
            OcrPunctuationOption.Image = IconFactory2.LabelSymbolIcon(accentColor, OcrPunctuationOption.IsActive);
        }
        else
        {
            OcrPunctuationOption.IsActive = (false);
            OcrPunctuationOption.Image = IconFactory2.LabelSymbolIcon(accentColor, OcrPunctuationOption.IsActive);
        }
        bool flag2 = config.Form.Trans.TransPuncuntion == StringTable.Get(1503797373) || config.Form.Trans.TransPuncuntion == StringTable.Get(1503795635);
        if (flag2)
        {
            FirstToggle.IsActive = (true);
            FirstToggle.Image = IconFactory2.LabelSymbolIcon(accentColor, FirstToggle.IsActive);
        }
        else
        {
            FirstToggle.IsActive = (false);
            FirstToggle.Image = IconFactory2.LabelSymbolIcon(accentColor, FirstToggle.IsActive);
        }
        ApplyOcrPunctuation(config.Form.OCR.OCRPuncuntion);
        SetOcrInterface(config.Form.OCR.OCRInterface);
        SetOcrStatus(config.Form.OCR.OCRStatus);
        // Three known statuses each pick an icon and label. Any other status falls back to the
        // icon and label of the first case. The caption is always the configured status.
        bool flag3 = this.GetOcrStatus() == StringTable.Get(1503796127);
        if (flag3)
        {
            MenuButton.Caption = (config.Form.OCR.OCRStatus);
            MenuButton.Image = (IconFactory2.ListLinesIcon(accentColor));
            MenuButton.SetLabel(StringTable.Get(1503796127));
        }
        else
        {
            bool flag4 = this.GetOcrStatus() == StringTable.Get(1503790808);
            if (flag4)
            {
                MenuButton.Caption = (config.Form.OCR.OCRStatus);
                MenuButton.Image = (IconFactory2.HandleIcon(accentColor));
                MenuButton.SetLabel(StringTable.Get(1503790807));
            }
            else
            {
                bool flag5 = this.GetOcrStatus() == StringTable.Get(1503790886);
                if (flag5)
                {
                    MenuButton.Caption = (config.Form.OCR.OCRStatus);
                    MenuButton.Image = (IconFactory2.LeftListIcon(accentColor));
                    MenuButton.SetLabel(StringTable.Get(1503790901));
                }
                else
                {
                    MenuButton.Caption = (config.Form.OCR.OCRStatus);
                    MenuButton.Image = (IconFactory2.ListLinesIcon(accentColor));
                    MenuButton.SetLabel(StringTable.Get(1503796127));
                }
            }
        }
        TransLanguageBox.SetText(config.Form.Trans.ToLanguagle);
        ApplyTransPunctuation(config.Form.Trans.TransPuncuntion);
        OcrLanguageBox.SetText(config.Form.OCR.OCRLanguagle);
        TopmostOption.SetChecked(config.Set.AfterTopmost);
        bool flag6 = config.Set.CatchName != null;
        if (flag6)
        {
            OverlayState.SetCaption(config.Set.CatchName);
        }
        // Applying settings re-registers every hotkey from the freshly loaded config.
        this.RegisterAllHotkeys();
        // A null Detection, or a value matching neither table string, leaves DetectionOption and
        // its icon unchanged.
        bool flag7 = config.Form.Trans.Detection != null;
        if (flag7)
        {
            bool flag8 = config.Form.Trans.Detection == StringTable.Get(1503796137);
            if (flag8)
            {
                DetectionOption.IsActive = (true);
                DetectionOption.Image = IconFactory2.BadgeIcon(accentColor, DetectionOption.IsActive);
            }
            else
            {
                bool flag9 = config.Form.Trans.Detection == StringTable.Get(1503796132);
                if (flag9)
                {
                    DetectionOption.IsActive = (false);
                    DetectionOption.Image = IconFactory2.BadgeIcon(accentColor, DetectionOption.IsActive);
                }
            }

        }
        // CheckTime counts hours, and 3,600,000 ms make one hour, so a CheckTime of 2 gives an
        // interval of 7,200,000 ms.
        CheckTimer.Interval = (3600000.0) * Convert.ToInt32(config.Set.CheckTime);
        Player.SetCaption(config.Set.Recodermode);
        // Shows a fixed table string for one interface value; any other value is shown with a
        // table substring removed.
        bool flag10 = config.Form.OCR.OCRInterface == StringTable.Get(1503819966);
        if (flag10)
        {
            mathApiBox.SetText(StringTable.Get(1503820803));
        }
        else
        {
            mathApiBox.SetText(config.Form.OCR.OCRInterface.Replace(StringTable.Get(1503817390), string.Empty));
        }
    }



    /// <summary>
    /// Each elapsed tick calls StartAutoUpdate(false).
    /// </summary>
    public void OnCheckTimerElapsed(object source, ElapsedEventArgs e)
    {
        this.StartAutoUpdate(false);
    }
    public void ResetLayout()
    {

        // TranslationEditor is removed first, so its cell is free before the browser is added.
        contentPanel.Controls.Remove(TranslationEditor);
        // Puts the browser in the cell at column 2, row 1, where TranslationEditor was removed.
        contentPanel.Controls.Add(browser, 2, 1);
        // Hides every child of both panels. The four controls named below are set visible
        // afterwards, so they stay shown even if they belong to those panels.
        for (int i = 0; i < leftPanel2.Controls.Count; i++)
        {
            this.leftPanel2.Controls[i].Visible = false;
        }
        for (int j = 0; j < rightPanel.Controls.Count; j++)
        {
            this.rightPanel.Controls[j].Visible = false;
        }
        HelpButton.Visible = true;
        hintLabelFirst.Visible = true;
        hintLabelSecond.Visible = true;
        historyButton.Visible = true;
        infoLabel.Visible = false;
        LayoutStatusBar();
        // LayoutStatusBar runs before the mode changes to loadocrimg2.
        CurrentMode = (PlaybackMode.loadocrimg2);
    }
    /// <summary>
    /// A licensed user gets the window restored and a UI task started with a table string.
    /// Otherwise closePending is set, a table message is shown in TranslationEditor, and the login
    /// form opens.
    /// </summary>
    public void RequestLogin()
    {
        bool flag = ApiKeys.IsLicensed;
        if (flag)
        {
            this.RestoreMainWindow();
            ShellExtensions.RunUiTask(StringTable.Get(1503790852));
        }
        else
        {
            // closePending is set before the notice and the login form run.
            closePending = (true);
            TranslationEditor.SetBodyText(StringTable.Get(1503789734));
            ShowLoginForm();
        }

    }
    public void SetStateDefault()
    {
        // Clears the result view before setting the mode to loadimg.
        ResetResultView();
        CurrentMode = (PlaybackMode.loadimg);
    }
    public void EndPrimaryView()
    {

        OcrEditor.StopAction();
    }
    public void EndSecondaryView()
    {

        TranslationEditor.StopAction();
    }
    /// <summary>
    /// Reads the whole file into a byte array and closes the file before decoding, so the returned
    /// Image reads from a MemoryStream rather than the file. The MemoryStream is left open because
    /// a GDI+ image reads from its source stream after creation. A missing file throws from the
    /// FileStream constructor.
    /// </summary>
    public static Image LoadImageFile(string l)
    {
        FileStream fileStream = new FileStream(l, FileMode.Open, FileAccess.Read);
        int num = (int)fileStream.Length;
        byte[] array = new byte[num];
        fileStream.Read(array, 0, num);
        fileStream.Close();
        Stream stream = new MemoryStream(array);
        Image result = Image.FromStream(stream);
        return result;
    }

    /// <summary>
    /// A cancelled dialog does nothing after the window is restored. On OK the image is decoded on
    /// the UI thread, and ApplyImageResult runs on WorkerThread. Unlike CaptureScreen,
    /// ShowBusyState is not called.
    /// </summary>
    public void OpenImageFile()
    {

        this.RestoreMainWindow();
        OpenFileDialog openFileDialog = new OpenFileDialog();
        openFileDialog.Title = StringTable.Get(1503790961);
        openFileDialog.Filter = StringTable.Get(1503790912);
        bool flag3 = openFileDialog.ShowDialog() == DialogResult.OK;
        if (flag3)
        {
            MainForm.FileOpenContext context = new MainForm.FileOpenContext();
            context.mainForm = (this);
            string text = openFileDialog.FileName;
            context.profile = UserDataStore.LoadOrCreateConfig();
            context.image = LoadImageFile(text);
            this.Text = StringTable.Get(1503795420);
            startTime = new TimeSpan(DateTime.Now.Ticks);
            this.PlayLoadingAnimation(context.profile);
            WorkerThread = new Thread(context.ApplyImageResult);
            WorkerThread.Start();
        }
    }
    /// <summary>
    /// IsBusy works as a toggle. When it is set, the call stops speech: it shows the window, clears
    /// the flag and greys both icons, and txt is ignored. When it is clear, null text does nothing.
    /// Any other text sets the flag, turns the icons blue, ends a running speech thread, unmutes,
    /// and starts speaking with no source view.
    /// </summary>
    public void ShowText(string txt, bool isTop)
    {
        bool flag = IsBusy;
        if (flag)
        {
            ShowMainWindow();
            IsBusy = (false);
            HoverPanel.Image = IconFactory2.SpeakerIcon(Color.Gray);
            SecondaryIndicator.Image = IconFactory2.SpeakerIcon(Color.Gray);
        }
        else
        {
            bool flag2 = txt == null;
            if (!flag2)
            {
                IsBusy = (true);
                HoverPanel.Image = IconFactory2.SpeakerIcon(Color.DodgerBlue);
                SecondaryIndicator.Image = IconFactory2.SpeakerIcon(Color.DodgerBlue);
                bool flag3 = SpeechService.SpeechThread != null;
                if (flag3)
                {
                    SpeechService.SpeechThread.Abort();
                }
                SpeechService.SetMuted(false);
                SpeechService.StartSpeakingThread(txt, null, isTop);
            }
        }
    }



    /// <summary>
    /// Follows the same toggle as ShowText, but the stop branch also clears selections in both
    /// editors. Speaking starts only once OcrEditor's browser has a document. The editor is focused
    /// and unselected, and its plain text is spoken with punctuation stripped, with OcrEditor
    /// passed as the view being read.
    /// </summary>
    public void ToggleFirstView()
    {
        bool flag = IsBusy;
        if (flag)
        {
            OcrEditor.Unselect();
            TranslationEditor.Unselect();
            ShowMainWindow();
            IsBusy = (false);
            HoverPanel.Image = IconFactory2.SpeakerIcon(Color.Gray);
            SecondaryIndicator.Image = IconFactory2.SpeakerIcon(Color.Gray);
        }
        else
        {
            bool flag2 = OcrEditor.browser.Document == null;
            if (!flag2)
            {
                IsBusy = (true);
                HoverPanel.Image = IconFactory2.SpeakerIcon(Color.DodgerBlue);
                SecondaryIndicator.Image = IconFactory2.SpeakerIcon(Color.DodgerBlue);
                OcrEditor.FocusEditor();
                OcrEditor.Unselect();
                bool flag3 = SpeechService.SpeechThread != null;
                if (flag3)
                {
                    SpeechService.SpeechThread.Abort();
                }
                SpeechService.SetMuted(false);
                SpeechService.StartSpeakingThread(StripPunctuation(OcrEditor.GetPlainText()), OcrEditor, false);
            }
        }
    }
    /// <summary>
    /// Same toggle as ToggleFirstView, but it reads TranslationEditor's text and passes TranslationEditor as the view
    /// being read.
    /// </summary>
    public void ToggleSecondView()
    {
        bool flag = IsBusy;
        if (flag)
        {
            OcrEditor.Unselect();
            TranslationEditor.Unselect();
            ShowMainWindow();
            IsBusy = (false);
            HoverPanel.Image = IconFactory2.SpeakerIcon(Color.Gray);
            SecondaryIndicator.Image = IconFactory2.SpeakerIcon(Color.Gray);
        }
        else
        {

            bool flag2 = OcrEditor.browser.Document == null;
            if (!flag2)
            {
                IsBusy = (true);
                HoverPanel.Image = IconFactory2.SpeakerIcon(Color.DodgerBlue);
                SecondaryIndicator.Image = IconFactory2.SpeakerIcon(Color.DodgerBlue);
                TranslationEditor.FocusEditor();
                TranslationEditor.Unselect();
                bool flag3 = SpeechService.SpeechThread != null;
                if (flag3)
                {
                    SpeechService.SpeechThread.Abort();
                }
                SpeechService.SetMuted(false);
                SpeechService.StartSpeakingThread(StripPunctuation(TranslationEditor.GetPlainText()), TranslationEditor, false);
            }
        }
    }

    /// <summary>
    /// Null input throws from Regex.Replace. A new case-insensitive Regex is built for each of the
    /// fifteen patterns on every call.
    /// </summary>
    public static string StripPunctuation(string inputText)
    {
        string[] array = new string[]
        {
            StringTable.Get(1503791027), StringTable.Get(1503790996), StringTable.Get(1503791158), StringTable.Get(1503791130), StringTable.Get(1503791213), StringTable.Get(1503791231), StringTable.Get(1503791168), StringTable.Get(1503791185), StringTable.Get(1503791269), StringTable.Get(1503791242),
            StringTable.Get(1503791262), StringTable.Get(1503791331), StringTable.Get(1503791351), StringTable.Get(1503791302), StringTable.Get(1503791312)
        };
        string text = inputText;
        // Each match becomes a marker string rather than being deleted at once, so later patterns
        // run on text where earlier matches are still marked. The final Replace removes those
        // markers together with any marker text already in the input.
        for (int i = 0; i < array.Length; i++)
        {
            Regex regex = new Regex(array[i], RegexOptions.IgnoreCase);
            text = regex.Replace(text, StringTable.Get(1503817065));
        }
        text = text.Replace(StringTable.Get(1503791407), string.Empty);
        text = text.Replace(StringTable.Get(1503791399), string.Empty);
        text = text.Replace(StringTable.Get(1503817065), string.Empty);
        return text;
    }

    public void Initialize()
    {
        this.LoadUserProfile();
    }
    /// <summary>
    /// Falls back to a new Account when no stored record exists. A blank MaxDevices forces Money to
    /// a table string. IsLicensed is set to false before LoadSavedProfile and is recomputed from
    /// UserLevel further down.
    /// </summary>
    private void LoadUserProfile()
    {
        Account ins = UserDataStore.LoadStateRecord();
        bool flag = ins == null;
        if (flag)
        {
            ins = new Account
            {
                MaxDevices = string.Empty,
                Vip = StringTable.Get(1503791423),
                Money = StringTable.Get(1503794150)
            };
        }
        bool flag2 = ShellExtensions.IsNullOrBlank(ins.MaxDevices);
        if (flag2)
        {
            ins.Money = StringTable.Get(1503794150);
        }
        AccountSession.SignIn(ins);
        ApiKeys.IsLicensed = (false);
        LoginForm.LoadSavedProfile();
        // One Vip value selects one level, and a second table value or an empty Vip selects the
        // other. Any other Vip keeps the existing UserLevel unless it is blank, in which case it
        // gets the same default.
        bool flag3 = ins != null && ins.Vip == StringTable.Get(1503807514);
        bool flag4 = flag3;
        if (flag4)
        {
            ApiKeys.UserLevel = StringTable.Get(1503793421);
        }
        else
        {
            bool flag5 = ins != null && (ins.Vip == StringTable.Get(1503791423) || ins.Vip == string.Empty);
            bool flag6 = flag5;
            if (flag6)
            {
                ApiKeys.UserLevel = StringTable.Get(1503793404);
            }
        }
        bool flag7 = ShellExtensions.IsNullOrBlank(ApiKeys.UserLevel);
        if (flag7)
        {
            ApiKeys.UserLevel = StringTable.Get(1503793404);
        }
        ApiKeys.UserEmail = (ins?.Email);
        bool flag8 = AccountSession.GetCurrentUser() == null;
        if (flag8)
        {
            statusLabel2.Text = (StringTable.Get(1503795625));
        }
        else
        {
            bool flag9 = !ShellExtensions.IsNullOrBlank(AccountSession.GetCurrentUser().Email);
            if (flag9)
            {
                statusLabel2.Text = (AccountSession.GetCurrentUser().Nickname);
            }
            else
            {
                statusLabel2.Text = (StringTable.Get(1503795625));
            }
        }
        // Only the first level turns IsLicensed off; every other level, including the default,
        // turns it on.
        bool flag10 = ApiKeys.UserLevel == StringTable.Get(1503793421);
        if (flag10)
        {
            ApiKeys.IsLicensed = (false);
        }
        else
        {
            ApiKeys.IsLicensed = (true);
        }
        // A blank token puts a table string in the status label. The check repeats after
        // RefreshAccountInfo, so the label ends on that text even if that call writes it.
        bool flag11 = ShellExtensions.IsNullOrBlank(ApiKeys.UserToken) || ApiKeys.UserToken?.Trim() == string.Empty;
        if (flag11)
        {
            statusLabel2.Text = (StringTable.Get(1503795625));
        }
        ApiKeys.PriceTier1 = 0.01;
        ApiKeys.PriceTier2 = 0.02;
        ApiKeys.PriceTier3 = 0.02;
        ApiKeys.PriceTier4 = 0.03;
        ApiKeys.PriceTier5 = 0.03;
        double num = 0.0;
        // Money is parsed in the current culture, scaled by 100 and rounded with Math.Round's
        // default to-even rule. For example, "1.23" gives "123", and "0.125" gives 12.5, which
        // rounds to "12". Unparsable money stores a table string instead.
        bool flag12 = ins != null && double.TryParse(ins.Money, out num);
        if (flag12)
        {
            ApiKeys.Balance = (((int)Math.Round(num * 100.0)).ToString());
        }
        else
        {
            ApiKeys.Balance = StringTable.Get(1503794150);
        }
        SharedState.GetMainForm()?.RefreshAccountInfo();
        bool flag13 = ShellExtensions.IsNullOrBlank(ApiKeys.UserToken) || ApiKeys.UserToken?.Trim() == string.Empty;
        if (flag13)
        {
            statusLabel2.Text = (StringTable.Get(1503795625));
        }
        // With a positive balance, one table string is appended to each of the four shared item
        // lists and the settings window reapplies its sizes. Nothing checks for an existing entry,
        // so each call that reaches here appends one more.
        bool flag14 = ShellExtensions.ToInt32(ApiKeys.Balance) > 0;
        if (flag14)
        {
            List<string> list = new List<string>(SharedState.GetTextItems());
            list.Add(StringTable.Get(1503796221));
            SharedState.SetTextItems(list.ToArray());
            List<string> listTo = new List<string>(SharedState.GetTableItems());
            listTo.Add(StringTable.Get(1503796221));
            SharedState.SetTableItems(listTo.ToArray());
            List<string> listClient = new List<string>(SharedState.GetMathItems());
            listClient.Add(StringTable.Get(1503796221));
            SharedState.SetMathItems(listClient.ToArray());
            List<string> listCard = new List<string>(SharedState.GetColumnItems());
            listCard.Add(StringTable.Get(1503796221));
            SharedState.SetColumnItems(listCard.ToArray());
            SharedState.GetMainForm()?.SettingsWindow?.ApplySizes();
            ApiKeys.MathApi = (ins.MathApi);
        }
    }
}
