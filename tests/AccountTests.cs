using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Windows Forms under Mono keeps one set of open forms for the process; tests that show windows
// must not run beside each other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The account jobs run through the forms' own handlers against the licence-server stand-in, which
// refuses every request. Message boxes are answered by a watcher and their texts collected.
[Collection("Account")]
public class AccountTests : IDisposable
{
    /// <summary>
    /// The settings file as it was before the test, put back by Dispose; null means there was none,
    /// so Dispose deletes whatever the test wrote.
    /// </summary>
    private readonly byte[] savedRecord;
    /// <summary>
    /// Captured before the constructor replaces it, so Dispose can hand the thread back its own
    /// context.
    /// </summary>
    private readonly SynchronizationContext savedContext = SynchronizationContext.Current;
    private readonly List<string> messages = new List<string>();
    /// <summary>
    /// A Windows Forms timer ticks only while messages are pumped, so boxes are answered only
    /// inside PumpUntil or a modal loop.
    /// </summary>
    private readonly System.Windows.Forms.Timer watcher = new System.Windows.Forms.Timer { Interval = 10 };

    public AccountTests()
    {
        // As at the program's start: the configuration is loaded or created, with its folder.
        UserDataStore.LoadOrCreateConfig();
        savedRecord = File.Exists(UserDataStore.SettingsPath) ? File.ReadAllBytes(UserDataStore.SettingsPath) : null;
        // With this context, continuations of the forms' awaits are posted to this thread and run
        // when PumpUntil pumps messages.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        watcher.Tick += AnswerMessageBoxes;
        watcher.Start();
    }

    public void Dispose()
    {
        watcher.Stop();
        // Signs out before the file is restored, so the restored bytes are the last written.
        AccountSession.SignOut();
        if (savedRecord == null) File.Delete(UserDataStore.SettingsPath);
        else File.WriteAllBytes(UserDataStore.SettingsPath, savedRecord);
        SynchronizationContext.SetSynchronizationContext(savedContext);
    }

    // Yes to a confirmation, OK to the rest.
    private void AnswerMessageBoxes(object sender, EventArgs e)
    {
        // Copied first, because closing a box changes OpenForms while the loop runs.
        foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
        {
            // The box's form type is not public, so it is matched by name and its text read from a
            // non-public field of that name.
            if (form.GetType().Name == "MessageBoxForm" && form.Visible)
            {
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                messages.Add((string)text.GetValue(form));
                // Setting DialogResult closes the modal box whichever buttons it shows.
                form.DialogResult = DialogResult.Yes;
            }
        }
    }

    // Runs the message loop until the condition holds; the bound only stops a broken job.
    private static void PumpUntil(Func<bool> done)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!done())
        {
            // Sixty seconds is far above any job against a server that refuses at once.
            Assert.True(clock.Elapsed < TimeSpan.FromSeconds(60), "the job never finished");
            Application.DoEvents();
            // Keeps the wait from spinning a core between pumps.
            Thread.Sleep(5);
        }
    }

    private static IEnumerable<Control> All(Control root)
    {
        foreach (Control child in root.Controls)
        {
            yield return child;
            foreach (Control inner in All(child)) yield return inner;
        }
    }

    private static T Find<T>(Control root, string text) where T : Control
    {
        // A null text takes the first control of the type.
        return All(root).OfType<T>().First(c => text == null || c.Text == text);
    }

    // Entering the box takes its hint away, as a click into it does.
    private static void Type(PlaceholderTextBox box, string text)
    {
        // OnEnter is protected, so it is reached through reflection.
        typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
        box.Text = text;
    }

    private static string Refusal()
    {
        return LicenseClient.LoginAsync(new Dictionary<string, string>()).Result.GetLabel();
    }

    private static Account SignedInUser(string vip)
    {
        Account user = new Account { Email = "user@example.org", Password = "pw-1", Nickname = "nick", Vip = vip };
        // One other device, so the device list test can check the refused unbind left exactly one.
        user.Devices.Add(new RecordInfo { Id = "OTHER-DEVICE", Name = "other-pc", BindTime = "2024-01-01" });
        AccountSession.SignIn(user);
        return user;
    }

    private string ClickAndWaitForMessage(ActionButton button)
    {
        int before = messages.Count;
        button.PerformClick();
        // Waits for any new message and returns the newest, so an unexpected box fails the
        // comparison instead of hanging.
        PumpUntil(() => messages.Count > before);
        return messages.Last();
    }

    [Fact]
    public void AccountWindowSignInIsRefusedAndTheRefusalIsShown()
    {
        SignedInUser(StringTable.ays(1503791423));
        using (AccountForm form = new AccountForm())
        {
            form.Show();
            ActionButton login = Find<ActionButton>(form, "官方频道");
            Assert.Equal(StringTable.ays(1503839581), ClickAndWaitForMessage(login));
            // The button is re-enabled once the job ends; its caption must be back as well.
            PumpUntil(() => login.Enabled);
            Assert.Equal("官方频道", login.Text);
            Assert.False(AccountSession.HasVipAccess());
        }
    }

    [Fact]
    public void SignInWindowCatchesAnEmptyEmailAndShowsTheRefusalOtherwise()
    {
        using (LoginForm3 form = new LoginForm3())
        {
            form.Show();
            PlaceholderTextBox[] boxes = All(form).OfType<PlaceholderTextBox>().ToArray();
            ActionButton submit = Find<ActionButton>(form, StringTable.Get(1503839242));
            // The first box, the email, is left empty so the first click stops at the empty-email
            // message before any request.
            Type(boxes[1], "1234");
            Type(boxes[2], "key");
            Type(boxes[3], "pw-1");
            Assert.Equal(StringTable.Get(1503839164), ClickAndWaitForMessage(submit));
            Type(boxes[0], "user@example.org");
            Assert.Equal(Refusal(), ClickAndWaitForMessage(submit));
            Assert.Null(AccountSession.GetCurrentUser());
        }
    }

    [Fact]
    public void RegisterActivateUnbindAndForceSignOutEachReportTheRefusal()
    {
        SignedInUser(StringTable.ays(1503791423));
        using (AccountForm form = new AccountForm())
        {
            form.Show();
            foreach (string caption in new[] { "注册账户", "购买终身版" })
            {
                // Last, because the caption can appear on more than one button.
                ActionButton button = All(form).OfType<ActionButton>().Last(c => c.Text == caption);
                button.PerformClick();
                // Single needs the dialog of the previous round to be closed or disposed by now.
                InputDialog dialog = form.OwnedForms.OfType<InputDialog>().Single(d => !d.IsDisposed && d.Visible);
                Type(Find<PlaceholderTextBox>(dialog, null), "CODE-1");
                Assert.Equal(Refusal(), ClickAndWaitForMessage(Find<ActionButton>(dialog, StringTable.GetString(1503838325))));
            }

            ActionButton signOut = Find<ActionButton>(form, "强制登出");
            signOut.PerformClick();
            MainForm2 confirm = form.OwnedForms.OfType<MainForm2>().Single();
            PlaceholderTextBox[] boxes = All(confirm).OfType<PlaceholderTextBox>().ToArray();
            Type(boxes[0], "user@example.org");
            Type(boxes[1], "pw-1");
            Assert.Equal(Refusal(), ClickAndWaitForMessage(Find<ActionButton>(confirm, "确定")));
            // A refused forced sign-out leaves the user signed in.
            Assert.NotNull(AccountSession.GetCurrentUser());
        }

        using (DeviceListForm devices = new DeviceListForm())
        {
            devices.Show();
            Assert.Equal(Refusal(), ClickAndWaitForMessage(Find<ActionButton>(devices, aq.ays(1503846093))));
            Assert.Contains(messages, m => m.StartsWith(aq.ays(1503845986)));
            Assert.False(devices.IsRefreshPending());
            Assert.Single(AccountSession.GetCurrentUser().Devices);
        }
    }

    [Fact]
    public void PaymentQrOpensPollsAndReportsUnpaid()
    {
        SignedInUser(StringTable.ays(1503791423));
        using (CaptchaForm form = new CaptchaForm("order-1"))
        {
            form.Show();
            Label status = All(form).OfType<Label>().First(l => l.Text == StringTable.ays(1503838842) || l.Text == StringTable.ays(1503838540));
            PumpUntil(() => status.Text == StringTable.ays(1503838842));
            MethodInfo tick = typeof(CaptchaForm).GetMethod("OnCountdownTick", BindingFlags.Instance | BindingFlags.NonPublic);
            // Ninety ticks, one per second from 89 down to 0, run the countdown out without
            // waiting in real time.
            for (int second = 89; second >= 0; second--)
            {
                tick.Invoke(form, new object[] { null, EventArgs.Empty });
            }
            Assert.Equal(StringTable.ays(1503838787), status.Text);
            Assert.NotEqual(DialogResult.OK, form.DialogResult);
            Assert.False(AccountSession.HasVipAccess());
            // The payment success text must never appear.
            Assert.DoesNotContain(StringTable.ays(1503838899), messages);
        }
    }

    [Fact]
    public void SecondStartReadsTheSavedAccountRecord()
    {
        SignedInUser(StringTable.ays(1503791423));
        // SignIn saved the record, so reading it back stands for a second start of the program.
        Account back = UserDataStore.LoadStateRecord();
        Assert.Equal("user@example.org", back.Email);
        Assert.Equal("nick", back.Nickname);
        Assert.Equal("OTHER-DEVICE", back.Devices.Single().Id);
        AccountSession.SignIn(back);
        Assert.False(AccountSession.HasVipAccess());
    }

    [Fact]
    public void VipLevelHoldsOnlyForTheTwoVipValuesAndARefusalLeavesTheFreeLevel()
    {
        // None of these values grants VIP, null and empty included; refusals must leave the stored
        // value untouched.
        foreach (string stored in new[] { null, string.Empty, StringTable.ays(1503791423), StringTable.ays(1503793404), "vip" })
        {
            SignedInUser(stored);
            Assert.False(AccountSession.HasVipAccess());
            Assert.False(ShellExtensions.IsActivated());
            Assert.False(AccountSession.RefreshUserAsync().Result);
            Assert.False(AccountSession.VerifyCredentialsAsync("user@example.org", "pw-1").Result);
            Assert.Equal(stored, AccountSession.GetCurrentUser().Vip);
            Assert.False(AccountSession.HasVipAccess());
        }
        foreach (string stored in new[] { StringTable.ays(1503793421), StringTable.ays(1503807514) })
        {
            SignedInUser(stored);
            Assert.True(AccountSession.HasVipAccess());
            Assert.True(ShellExtensions.IsActivated());
        }
        AccountSession.SignOut();
        Assert.False(ShellExtensions.IsActivated());
    }

    [Fact]
    public void DigestAppliedTwiceIsTheDigestOfTheDigestAndNeverTheText()
    {
        string once = CryptoHelper.计算摘要("secret-密码");
        string twice = CryptoHelper.计算摘要(once);
        // Thirty-two lowercase hex digits for any input, including a digest.
        Assert.Matches("^[0-9a-f]{32}$", once);
        Assert.Matches("^[0-9a-f]{32}$", twice);
        Assert.NotEqual(once, twice);
        // The digest is deterministic: the same input gives the same text on every call.
        Assert.Equal(twice, CryptoHelper.计算摘要(CryptoHelper.计算摘要("secret-密码")));
        Assert.DoesNotContain("secret", twice);
    }

    [Fact]
    public void DeviceIdIsStableAcrossCalls()
    {
        string id = LicenseClient.GetDeviceId();
        // Thirty-two uppercase hex digits, the same on every call in the process.
        Assert.Matches("^[0-9A-F]{32}$", id);
        Assert.Equal(id, LicenseClient.GetDeviceId());
    }
}
