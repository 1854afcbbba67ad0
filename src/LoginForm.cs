/*
 * This is a sign-in dialog, plus static helpers that apply a server login response to shared
 * state. Login_Click starts DoLogin on a worker thread. DoLogin stores the typed credentials and
 * calls RequestLogin, which posts them and returns the decrypted JSON reply. On success,
 * HandleLoginResult runs ApplySessionData, which runs ApplyUserProfile, merges any sent config and
 * saves settings, then moves FinishLogin onto the main form's thread. The ApiKeys statics are
 * filled either from a fresh response or, through LoadSavedProfile and RefreshSession, from the
 * stored account record.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using Msdn5HttpCode;
using Newtonsoft.Json;

public sealed partial class LoginForm : CaptionForm
{
    /// <summary>
    /// The button's Text also serves as a busy flag. Login_Click only acts while it shows the idle
    /// text, and ResetLoginButton and LoginContext.gip put that text back.
    /// </summary>
    private FlatHoverButton loginButton;

    private BorderedTextBox2 accountTextBox;

    private BorderedTextBox2 passwordTextBox;

    private DSkin.Controls.DSkinLabel accountLabel;

    private DSkin.Controls.DSkinLabel passwordLabel;

    private DSkin.Controls.DSkinLabel accountLink;

    private DSkin.Controls.DSkinLabel passwordLink;

    /// <summary>
    /// Container for designer components; Dispose releases it when it is not null.
    /// </summary>
    private IContainer components = null;

    /// <summary>
    /// The account and password boxes are prefilled from the stored config, so the last credentials
    /// DoLogin saved reappear next time.
    /// </summary>
    public LoginForm()
    {
        InitializeComponent();
        accountLink.Cursor = CursorSet.CursorNine;
        passwordLink.Cursor = CursorSet.CursorNine;
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Font = new Font(StringTable.ays(1503818032), 10);
        passwordTextBox.PasswordChar = Convert.ToChar(StringTable.ays(1503844917));
        // HideButtons runs once the form is first shown.
        Shown += Dialog10_Shown;

        var config = UserDataStore.LoadOrCreateConfig();
        accountTextBox.Text = config.Information.Account;
        passwordTextBox.Text = config.Information.Password;
        loginButton.BackColor = SharedState.HighlightColor;
    }

    private void Label3_Click(object sender, EventArgs e)
    {
        // Opens an address built from the server address plus a fixed suffix, using the shell's
        // default handler through Process.Start.
        Process.Start(SharedState.GetServerAddress() + StringTable.ays(1503844877));
    }

    private void Label4_Click(object sender, EventArgs e)
    {
        // Works the same as Label3_Click, but with a different suffix.
        Process.Start(SharedState.GetServerAddress() + StringTable.ays(1503844968));
    }

    /// <summary>
    /// Returns the decrypted JSON reply, or an empty string when the server sent nothing. DoLogin
    /// treats empty as failure.
    /// </summary>
    public static string RequestLogin(string user, string password, bool checkupdate)
    {
        // ServicePointManager settings are process-wide, so these protocol choices also affect
        // every later request the application makes.
        System.Net.ServicePointManager.Expect100Continue = true;
        System.Net.ServicePointManager.SecurityProtocol =
            System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
        var config = UserDataStore.LoadOrCreateConfig();
        int id = config.Information.id;
        string str = string.Empty;
        string result = string.Empty;
        string version = VersionInfo.GetVersionString();
        // URL-encoding stops an '&' or '=' in a credential from splitting the form body into extra
        // fields.
        user = HttpUtility.UrlEncode(user);
        password = HttpUtility.UrlEncode(password);
        string text = string.Format(StringTable.ays(1503844938), user, password, version);
        // Once ApplyUserProfile has saved a positive id into the config, later logins use the
        // four-argument format, which also carries that id. An id of 0 or less keeps the
        // three-field body.
        if (id > 0)
        {
            text = string.Format(StringTable.ays(1503844996), new object[4]
            {
                user,
                password,
                version,
                id
            });
        }
        string url = SharedState.GetServerAddress() + StringTable.ays(1503845167);
        Msdn5HttpItem msdn5HttpItem = new Msdn5HttpItem();
        msdn5HttpItem.URL = url;
        msdn5HttpItem.MethodItem = System.Net.Http.HttpMethod.Post;
        msdn5HttpItem.PostData = text;
        msdn5HttpItem.ProxyType = HttpProxyType.NoProxy;
        msdn5HttpItem.TimeOut = 30000;
        Msdn5HttpHelper msdn5HttpHelper = new Msdn5HttpHelper(msdn5HttpItem);
        // The result of this call is only logged, and only when it carries a request exception.
        // The reply that is used comes from the second call below.
        Msdn5HttpResult httpResult = msdn5HttpHelper.GetHttpResult(default(Msdn5HttpItem));
        if (httpResult.RequestException != null)
        {
            LogWriter.WriteLog(StringTable.ays(1503845132), httpResult.StrResult);
        }
        Msdn5HttpResult httpResult2 = msdn5HttpHelper.GetHttpResult(msdn5HttpItem);
        str = httpResult2.StrResult.Trim();
        // A blank reply skips decryption, and result stays empty.
        if (!ShellExtensions.IsNullOrBlank(str))
        {
            // The reply is hex text, decrypted with a fixed key string. The JSON is then parsed
            // only to log its success flag. The decrypted text is returned whatever that flag
            // says.
            result = DesCrypto.DecryptFromHex(str, StringTable.ays(1503809580));
            ResultInitializer.ApiResponse loginModel = JsonConvert.DeserializeObject<ResultInitializer.ApiResponse>(result);
            bool flag = Convert.ToBoolean(loginModel.success);
            LogWriter.WriteLog(StringTable.ays(1503845151), flag.ToString());
        }
        else
        {
            LogWriter.WriteLog(StringTable.ays(1503845151), StringTable.ays(1503845230));
        }
        return result;
    }

    public static void StartBackgroundWork()
    {
        // The delegate is created on the first call and cached in ActionCache.StartAction.
        // RefreshSession then runs on a pool thread.
        Task.Factory.StartNew(ActionCache.StartAction ?? (ActionCache.StartAction = new Action(ActionCache.Instance.gii)));
    }

    private void Login_Click(object sender, EventArgs e)
    {
        // Because the text changes before the task starts, further clicks are ignored until a
        // failure path restores the idle text. On success, the form closes instead.
        if (loginButton.Text == StringTable.ays(1503795625))
        {
            loginButton.Text = StringTable.ays(1503845233);
            Task.Factory.StartNew(new Action(DoLogin));
        }
    }

    /// <summary>
    /// Called on DoLogin's worker thread. The session is applied there, then Invoke runs
    /// FinishLogin on the main form's thread and waits for it.
    /// </summary>
    public void HandleLoginResult(string result)
    {
        ApplySessionData(result);
        SharedState.GetMainForm().Invoke(new Action(FinishLogin));
    }

    /// <summary>
    /// Copies only the service key fields of a response into the ApiKeys statics. Each chained
    /// assignment also sets the matching property on a local UserAccount.
    /// </summary>
    public static void ApplyApiKeys(string l)
    {
        ResultInitializer.ApiResponse loginModel = JsonConvert.DeserializeObject<ResultInitializer.ApiResponse>(l);
        UserAccount account = new UserAccount();
        account.free_txt_tencent_appid = ApiKeys.jcy =
            loginModel.data.free_txt_tencent_appid;
        account.free_txt_tencent_secretId = ApiKeys.jcz =
            loginModel.data.free_txt_tencent_secretId;
        account.free_txt_tencent_secretKey = ApiKeys.jda =
            loginModel.data.free_txt_tencent_secretKey;
        account.free_txt_tencent_userid = ApiKeys.jdb =
            loginModel.data.free_txt_tencent_userid;
        account.free_txt_Sougou_apikey = ApiKeys.jdc =
            loginModel.data.free_txt_Sougou_apikey;
        account.free_txt_Sougou_secretkey = ApiKeys.jdd =
            loginModel.data.free_txt_Sougou_secretkey;
        account.free_txt_baidu_appid = ApiKeys.jde =
            loginModel.data.free_table_baidu_appid;
        account.free_txt_baidu_secretkey = ApiKeys.jdf =
            loginModel.data.free_table_baidu_secretkey;
        account.free_table_baidu_appid = ApiKeys.jdg =
            loginModel.data.free_table_baidu_appid;
        account.free_table_baidu_secretkey = ApiKeys.jdh =
            loginModel.data.free_table_baidu_secretkey;
        account.free_table_tencent_appid = ApiKeys.jdi =
            loginModel.data.free_table_tencent_appid;
        account.free_table_tencent_secretId = ApiKeys.jdj =
            loginModel.data.free_table_tencent_secretId;
        account.free_table_tencent_secretKey = ApiKeys.jdk =
            loginModel.data.free_table_tencent_secretKey;
        account.free_table_tencent_userid = ApiKeys.jdl =
            loginModel.data.free_table_tencent_userid;
        account.free_trans_tencent_appid = ApiKeys.jdm =
            loginModel.data.free_trans_tencent_appid;
        account.free_trans_tencent_key = ApiKeys.jdn =
            loginModel.data.free_trans_tencent_key;
        account.txt_sougou_pid = ApiKeys.jdo =
            loginModel.data.txt_sougou_pid;
        account.txt_sougou_key = ApiKeys.jdq =
            loginModel.data.txt_sougou_key;
        account.txt_baidu_appid = ApiKeys.jdr =
            loginModel.data.txt_baidu_appid;
        account.txt_baidu_secretkey = ApiKeys.jds =
            loginModel.data.txt_baidu_secretkey;
        account.txt_youdao_appid = ApiKeys.jdt =
            loginModel.data.txt_youdao_appid;
        account.txt_youdao_secretkey = ApiKeys.jdu =
            loginModel.data.txt_youdao_secretkey;
        account.table_aliappcode = ApiKeys.jdv =
            loginModel.data.table_aliappcode;
        account.math_youdao_appid = ApiKeys.jdz =
            loginModel.data.math_youdao_appid;
        account.math_youdao_secretkey = ApiKeys.jea =
            loginModel.data.math_youdao_secretkey;
        account.trans_google_key = ApiKeys.jdw =
            loginModel.data.trans_google_key;
        account.math_mathpix_appid = ApiKeys.jdx =
            loginModel.data.math_mathpix_appid;
        account.math_mathpix_secretkey = ApiKeys.jdy =
            loginModel.data.math_mathpix_secretkey;
        account.math_Bearer = ApiKeys.jeb =
            loginModel.data.math_Bearer;
    }

    /// <summary>
    /// Parses a response and fills the ApiKeys statics with profile, balance, price and key fields.
    /// It then saves the built account as the record LoadSavedProfile reads back.
    /// </summary>
    public static void ApplyUserProfile(string l)
    {
        ResultInitializer.ApiResponse loginModel = JsonConvert.DeserializeObject<ResultInitializer.ApiResponse>(l);
        UserAccount account = new UserAccount();
        account.email = ApiKeys.UserEmail =
            loginModel.data.email;
        account.nickname = ApiKeys.UserName =
            loginModel.data.nickname;
        account.password = ApiKeys.Password =
            loginModel.data.password;
        account.Vip = ApiKeys.UserLevel =
            loginModel.data.vip;
        account.money = ApiKeys.Balance =
            loginModel.data.money;
        account.free_txt_tencent_appid = ApiKeys.jcy =
            loginModel.data.free_txt_tencent_appid;
        account.free_txt_tencent_secretId = ApiKeys.jcz =
            loginModel.data.free_txt_tencent_secretId;
        account.free_txt_tencent_secretKey = ApiKeys.jda =
            loginModel.data.free_txt_tencent_secretKey;
        account.free_txt_tencent_userid = ApiKeys.jdb =
            loginModel.data.free_txt_tencent_userid;
        account.free_txt_Sougou_apikey = ApiKeys.jdc =
            loginModel.data.free_txt_Sougou_apikey;
        account.free_txt_Sougou_secretkey = ApiKeys.jdd =
            loginModel.data.free_txt_Sougou_secretkey;
        account.free_txt_baidu_appid = ApiKeys.jde =
            loginModel.data.free_table_baidu_appid;
        account.free_txt_baidu_secretkey = ApiKeys.jdf =
            loginModel.data.free_table_baidu_secretkey;
        account.free_table_baidu_appid = ApiKeys.jdg =
            loginModel.data.free_table_baidu_appid;
        account.free_table_baidu_secretkey = ApiKeys.jdh =
            loginModel.data.free_table_baidu_secretkey;
        account.free_table_tencent_appid = ApiKeys.jdi =
            loginModel.data.free_table_tencent_appid;
        account.free_table_tencent_secretId = ApiKeys.jdj =
            loginModel.data.free_table_tencent_secretId;
        account.free_table_tencent_secretKey = ApiKeys.jdk =
            loginModel.data.free_table_tencent_secretKey;
        account.free_table_tencent_userid = ApiKeys.jdl =
            loginModel.data.free_table_tencent_userid;
        account.free_trans_tencent_appid = ApiKeys.jdm =
            loginModel.data.free_trans_tencent_appid;
        account.free_trans_tencent_key = ApiKeys.jdn =
            loginModel.data.free_trans_tencent_key;
        account.txt_sougou_pid = ApiKeys.jdo =
            loginModel.data.txt_sougou_pid;
        account.txt_sougou_key = ApiKeys.jdq =
            loginModel.data.txt_sougou_key;
        account.txt_baidu_appid = ApiKeys.jdr =
            loginModel.data.txt_baidu_appid;
        account.txt_baidu_secretkey = ApiKeys.jds =
            loginModel.data.txt_baidu_secretkey;
        account.txt_youdao_appid = ApiKeys.jdt =
            loginModel.data.txt_youdao_appid;
        account.txt_youdao_secretkey = ApiKeys.jdu =
            loginModel.data.txt_youdao_secretkey;
        account.table_aliappcode = ApiKeys.jdv =
            loginModel.data.table_aliappcode;
        account.money_txt = ApiKeys.jed =
            loginModel.data.money_txt;
        account.money_table = ApiKeys.jee =
            loginModel.data.money_table;
        account.money_column = ApiKeys.jef =
            loginModel.data.money_column;
        account.money_math = ApiKeys.jeg =
            loginModel.data.money_math;
        account.money_mathplus = ApiKeys.jeh =
            loginModel.data.money_mathplus;
        account.math_youdao_appid = ApiKeys.jdz =
            loginModel.data.math_youdao_appid;
        account.math_youdao_secretkey = ApiKeys.jea =
            loginModel.data.math_youdao_secretkey;
        account.trans_google_key = ApiKeys.jdw =
            loginModel.data.trans_google_key;
        account.math_mathpix_appid = ApiKeys.jdx =
            loginModel.data.math_mathpix_appid;
        account.math_mathpix_secretkey = ApiKeys.jdy =
            loginModel.data.math_mathpix_secretkey;
        account.math_Bearer = ApiKeys.jeb =
            loginModel.data.math_Bearer;
        account.isallface = ApiKeys.IsLicensed =
            loginModel.data.isallface;
        account.PcNum = ApiKeys.jcu =
            loginModel.data.pcnum;
        account.uploaddate = ApiKeys.UploadDate =
            loginModel.data.uploaddate;
        // list_baidu is read from the response root, not from its data object.
        account.list_baidu = ApiKeys.jei =
            loginModel.list_baidu;
        account.UserId = ApiKeys.jcw =
            loginModel.data.id;
        UserDataStore.SaveUploadRecord(account);
        var config = UserDataStore.LoadOrCreateConfig();
        // Storing the server id in the config switches RequestLogin to its id-carrying body from
        // the next login on.
        int id = loginModel.data.id;
        config.Information.id = id;
        UserDataStore.ApplyOnUiThread(config);
    }

    public static void ApplySessionData(string l)
    {
        // ApplyUserProfile parses the same text itself, so the JSON is parsed twice here.
        ApplyUserProfile(l);
        ResultInitializer.ApiResponse loginModel = JsonConvert.DeserializeObject<ResultInitializer.ApiResponse>(l);
        string config = loginModel.data.config;
        if (!ShellExtensions.IsNullOrBlank(config))
        {
            try
            {
                // A failed merge is swallowed, so a bad embedded config does not stop the rest of
                // the sign-in from being applied.
                UserDataStore.MergeImportedConfig(loginModel.data.config);
            }
            catch
            {
            }
        }
        // The config is loaded again after the merge, so the settings below start from the merged
        // values.
        ConfigModels.AppConfiguration settings = UserDataStore.LoadOrCreateConfig();
        bool isallface = loginModel.data.isallface;
        // When isallface is true, the OCR interface choices are overwritten with fixed values and
        // saved straight away.
        if (isallface)
        {
            settings.Form.OCR.OCRInterface = (StringTable.ays(1503819875));
            settings.Interface.TxtOCR = (StringTable.ays(1503796429));
            settings.Interface.TableOCR = (StringTable.ays(1503796883));
            settings.Interface.MathOCR = (StringTable.ays(1503796221));
            UserDataStore.ApplyOnUiThread(settings);
        }
        // Runs ActionCache.gij on the main form's thread. The delegate is cached the same way as
        // StartAction.
        SharedState.GetMainForm().Invoke(ActionCache.RefreshAction ?? (ActionCache.RefreshAction = new Action(ActionCache.Instance.gij)));
        bool flag = settings.Set.DoubleTray == StringTable.ays(1503795606);
        if (flag)
        {
            settings.Set.DoubleTray = (StringTable.ays(1503789918));
        }
        // This check runs after the first remap, so it sees any value that remap just wrote.
        bool flag2 = settings.Set.DoubleTray == StringTable.ays(1503817390);
        if (flag2)
        {
            settings.Set.DoubleTray = (StringTable.ays(1503789997));
        }
        // The settings are saved whether or not either DoubleTray remap matched.
        UserDataStore.ApplyOnUiThread(settings);
        SharedState.SyncColumnItems();
        SharedState.SyncTextItems();
        SharedState.SyncTableItems();
        SharedState.SyncMathItems();
        SharedState.SyncTransItems();
    }

    /// <summary>
    /// Restores ApiKeys from the record ApplyUserProfile saved, and then shows the user name on the
    /// main form. When there is no record, it returns without touching either.
    /// </summary>
    public static void LoadSavedProfile()
    {
        UserAccount loginModel = UserDataStore.LoadUploadRecord();
        if (loginModel == null)
        {
            return;
        }
        ApiKeys.UserEmail = loginModel.email;
        ApiKeys.UserName = loginModel.nickname;
        ApiKeys.Password = loginModel.password;
        ApiKeys.UserLevel = loginModel.Vip;
        ApiKeys.Balance = loginModel.money;
        ApiKeys.jcy = loginModel.free_txt_tencent_appid;
        ApiKeys.jcz = loginModel.free_txt_tencent_secretId;
        ApiKeys.jda = loginModel.free_txt_tencent_secretKey;
        ApiKeys.jdb = loginModel.free_txt_tencent_userid;
        ApiKeys.jdc = loginModel.free_txt_Sougou_apikey;
        ApiKeys.jdd = loginModel.free_txt_Sougou_secretkey;
        ApiKeys.jde = loginModel.free_table_baidu_appid;
        ApiKeys.jdf = loginModel.free_table_baidu_secretkey;
        ApiKeys.jdg = loginModel.free_table_baidu_appid;
        ApiKeys.jdh = loginModel.free_table_baidu_secretkey;
        ApiKeys.jdi = loginModel.free_table_tencent_appid;
        ApiKeys.jdj = loginModel.free_table_tencent_secretId;
        ApiKeys.jdk = loginModel.free_table_tencent_secretKey;
        ApiKeys.jdl = loginModel.free_table_tencent_userid;
        ApiKeys.jdm = loginModel.free_trans_tencent_appid;
        ApiKeys.jdn = loginModel.free_trans_tencent_key;
        ApiKeys.jdo = loginModel.txt_sougou_pid;
        ApiKeys.jdq = loginModel.txt_sougou_key;
        ApiKeys.jdr = loginModel.txt_baidu_appid;
        ApiKeys.jds = loginModel.txt_baidu_secretkey;
        ApiKeys.jdt = loginModel.txt_youdao_appid;
        ApiKeys.jdu = loginModel.txt_youdao_secretkey;
        ApiKeys.jdv = loginModel.table_aliappcode;
        ApiKeys.jed = loginModel.money_txt;
        ApiKeys.jee = loginModel.money_table;
        ApiKeys.jef = loginModel.money_column;
        ApiKeys.jeg = loginModel.money_math;
        ApiKeys.jeh = loginModel.money_mathplus;
        ApiKeys.jdz = loginModel.math_youdao_appid;
        ApiKeys.jea = loginModel.math_youdao_secretkey;
        ApiKeys.jdw = loginModel.trans_google_key;
        ApiKeys.jdx = loginModel.math_mathpix_appid;
        ApiKeys.jdy = loginModel.math_mathpix_secretkey;
        ApiKeys.jeb = loginModel.math_Bearer;
        ApiKeys.IsLicensed = loginModel.isallface;
        ApiKeys.jcu = loginModel.PcNum;
        ApiKeys.UploadDate = loginModel.uploaddate;
        ApiKeys.jei = loginModel.list_baidu;
        SharedState.GetMainForm().statusLabel2.Text = ApiKeys.UserName;
        SharedState.GetMainForm().floatButton.Visible = true;
    }

    /// <summary>
    /// Repeats the tail of ApplySessionData, but starts from the stored record. There is no config
    /// merge and no isallface override.
    /// </summary>
    public static void RefreshSession()
    {
        LoadSavedProfile();
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        // Invoke blocks until ActionCache.gik has run on the main form's thread.
        SharedState.GetMainForm().Invoke(ActionCache.ReloadAction ?? (ActionCache.ReloadAction = new Action(ActionCache.Instance.gik)));
        bool flag = config.Set.DoubleTray == StringTable.ays(1503795606);
        if (flag)
        {
            config.Set.DoubleTray = (StringTable.ays(1503789918));
        }
        bool flag2 = config.Set.DoubleTray == StringTable.ays(1503817390);
        if (flag2)
        {
            config.Set.DoubleTray = (StringTable.ays(1503789997));
        }
        UserDataStore.ApplyOnUiThread(config);
        SharedState.SyncColumnItems();
        SharedState.SyncTextItems();
        SharedState.SyncTableItems();
        SharedState.SyncMathItems();
        SharedState.SyncTransItems();
    }

    private void Dialog10_Load(object sender, EventArgs e)
    {
        // Colours the two links with the shared highlight colour when the form loads.
        accountLink.ForeColor = SharedState.HighlightColor;
        passwordLink.ForeColor = SharedState.HighlightColor;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout for the dialog. Each SetChildIndex(…, 0) moves that control to the top of
    /// the z-order, so the last call leaves TitleBar in front of the fields.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
        this.accountLabel = new DSkin.Controls.DSkinLabel();
        this.passwordLabel = new DSkin.Controls.DSkinLabel();
        this.accountTextBox = new BorderedTextBox2();
        this.passwordTextBox = new BorderedTextBox2();
        this.loginButton = new FlatHoverButton();
        this.accountLink = new DSkin.Controls.DSkinLabel();
        this.passwordLink = new DSkin.Controls.DSkinLabel();
        ((System.ComponentModel.ISupportInitialize)(this.MinimizeButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.MaximizeButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).BeginInit();
        this.TitleBar.SuspendLayout();
        this.ContentPanel.SuspendLayout();
        this.SuspendLayout();
        this.MinimizeButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.ays(1503807929))));
        this.MinimizeButton.Location = new System.Drawing.Point(401, 0);
        this.MinimizeButton.Size = new System.Drawing.Size(42, 45);
        this.MaximizeButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.ays(1503807885))));
        this.MaximizeButton.Location = new System.Drawing.Point(443, 0);
        this.MaximizeButton.Size = new System.Drawing.Size(42, 45);
        this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.ays(1503807889))));
        this.CloseButton.Location = new System.Drawing.Point(485, 0);
        this.CloseButton.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
        this.CloseButton.Size = new System.Drawing.Size(42, 45);
        this.TitleBar.Margin = new System.Windows.Forms.Padding(4);
        this.TitleBar.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
        this.TitleBar.Size = new System.Drawing.Size(530, 45);
        this.ContentPanel.Controls.Add(this.passwordTextBox);
        this.ContentPanel.Controls.Add(this.passwordLabel);
        this.ContentPanel.Controls.Add(this.accountLink);
        this.ContentPanel.Controls.Add(this.accountTextBox);
        this.ContentPanel.Controls.Add(this.passwordLink);
        this.ContentPanel.Controls.Add(this.loginButton);
        this.ContentPanel.Controls.Add(this.accountLabel);
        this.ContentPanel.Location = new System.Drawing.Point(1, 1);
        this.ContentPanel.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
        this.ContentPanel.Size = new System.Drawing.Size(530, 275);
        this.ContentPanel.Controls.SetChildIndex(this.accountLabel, 0);
        this.ContentPanel.Controls.SetChildIndex(this.loginButton, 0);
        this.ContentPanel.Controls.SetChildIndex(this.passwordLink, 0);
        this.ContentPanel.Controls.SetChildIndex(this.accountTextBox, 0);
        this.ContentPanel.Controls.SetChildIndex(this.accountLink, 0);
        this.ContentPanel.Controls.SetChildIndex(this.passwordLabel, 0);
        this.ContentPanel.Controls.SetChildIndex(this.passwordTextBox, 0);
        this.ContentPanel.Controls.SetChildIndex(this.TitleBar, 0);
        this.accountLabel.AutoSize = false;
        this.accountLabel.Font = new System.Drawing.Font(StringTable.ays(1503818032), 11.25F);
        this.accountLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(101)))), ((int)(((byte)(101)))));
        this.accountLabel.Location = new System.Drawing.Point(13, 63);
        this.accountLabel.Margin = new System.Windows.Forms.Padding(4);
        this.accountLabel.Name = StringTable.ays(1503845184);
        this.accountLabel.Size = new System.Drawing.Size(78, 33);
        this.accountLabel.TabIndex = 8;
        this.accountLabel.Text = StringTable.ays(1503845215);
        this.passwordLabel.AutoSize = false;
        this.passwordLabel.Font = new System.Drawing.Font(StringTable.ays(1503818032), 11.25F);
        this.passwordLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(101)))), ((int)(((byte)(101)))));
        this.passwordLabel.Location = new System.Drawing.Point(13, 129);
        this.passwordLabel.Margin = new System.Windows.Forms.Padding(4);
        this.passwordLabel.Name = StringTable.ays(1503845292);
        this.passwordLabel.Size = new System.Drawing.Size(78, 33);
        this.passwordLabel.TabIndex = 9;
        this.passwordLabel.Text = StringTable.ays(1503849430);
        this.accountTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.accountTextBox.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10F);
        this.accountTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
        this.accountTextBox.SetCustomBorder(true);
        this.accountTextBox.Location = new System.Drawing.Point(104, 63);
        this.accountTextBox.Margin = new System.Windows.Forms.Padding(4);
        this.accountTextBox.Name = StringTable.ays(1503845296);
        this.accountTextBox.Size = new System.Drawing.Size(296, 34);
        this.accountTextBox.TabIndex = 10;
        this.passwordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.passwordTextBox.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10F);
        this.passwordTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
        this.passwordTextBox.SetCustomBorder(true);
        this.passwordTextBox.Location = new System.Drawing.Point(104, 129);
        this.passwordTextBox.Margin = new System.Windows.Forms.Padding(4);
        this.passwordTextBox.Name = StringTable.ays(1503845262);
        this.passwordTextBox.Size = new System.Drawing.Size(296, 34);
        this.passwordTextBox.TabIndex = 11;
        this.loginButton.BackColor = System.Drawing.Color.DodgerBlue;
        this.loginButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.loginButton.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10F);
        this.loginButton.ForeColor = System.Drawing.Color.White;
        this.loginButton.SetInnerFrame(false);
        this.loginButton.SetBorder(true);
        this.loginButton.SetLeftLine(false);
        this.loginButton.SetHoverFill(false);
        this.loginButton.Location = new System.Drawing.Point(23, 199);
        this.loginButton.Margin = new System.Windows.Forms.Padding(4);
        this.loginButton.Name = StringTable.ays(1503845277);
        this.loginButton.Size = new System.Drawing.Size(462, 48);
        this.loginButton.TabIndex = 12;
        this.loginButton.Text = StringTable.ays(1503795625);
        this.loginButton.UseVisualStyleBackColor = false;
        this.loginButton.Click += new System.EventHandler(this.Login_Click);
        this.accountLink.AutoSize = false;
        this.accountLink.Font = new System.Drawing.Font(StringTable.ays(1503818032), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.accountLink.ForeColor = System.Drawing.Color.DodgerBlue;
        this.accountLink.Location = new System.Drawing.Point(410, 67);
        this.accountLink.Margin = new System.Windows.Forms.Padding(4);
        this.accountLink.Name = StringTable.ays(1503845356);
        this.accountLink.Size = new System.Drawing.Size(120, 29);
        this.accountLink.TabIndex = 13;
        this.accountLink.Text = StringTable.ays(1503845370);
        this.accountLink.Click += new System.EventHandler(this.Label3_Click);
        this.passwordLink.AutoSize = false;
        this.passwordLink.Font = new System.Drawing.Font(StringTable.ays(1503818032), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.passwordLink.ForeColor = System.Drawing.Color.DodgerBlue;
        this.passwordLink.Location = new System.Drawing.Point(410, 138);
        this.passwordLink.Margin = new System.Windows.Forms.Padding(4);
        this.passwordLink.Name = StringTable.ays(1503845321);
        this.passwordLink.Size = new System.Drawing.Size(119, 29);
        this.passwordLink.TabIndex = 14;
        this.passwordLink.Text = StringTable.ays(1503845319);
        this.passwordLink.Click += new System.EventHandler(this.Label4_Click);
        this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 27F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(532, 277);
        this.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
        this.MinimumSize = new System.Drawing.Size(45, 43);
        this.Name = StringTable.ays(1503845334);
        this.Padding = new System.Windows.Forms.Padding(1);
        this.Text = StringTable.ays(1503845412);
        this.Load += new System.EventHandler(this.Dialog10_Load);
        ((System.ComponentModel.ISupportInitialize)(this.MinimizeButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.MaximizeButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).EndInit();
        this.TitleBar.ResumeLayout(false);
        this.ContentPanel.ResumeLayout(false);
        this.ContentPanel.PerformLayout();
        this.ResumeLayout(false);
    }

    private void Dialog10_Shown(object sender, EventArgs e)
    {
        // HideButtons belongs to the base form.
        HideButtons();
    }

    /// <summary>
    /// Runs on a worker thread. The trimmed credentials are saved before the request, so they are
    /// kept even when the login fails.
    /// </summary>
    private void DoLogin()
    {
        try
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            string text = accountTextBox.Text.Trim();
            string pass = passwordTextBox.Text.Trim();
            config.Information.Account = text;
            config.Information.Password = pass;
            UserDataStore.ApplyOnUiThread(config);
            string text2 = RequestLogin(text, pass, false);
            // An empty reply means RequestLogin got nothing back. The button is then reset on the
            // main form's thread.
            if (!ShellExtensions.IsNullOrBlank(text2))
            {
                LoginContext context = new LoginContext();
                context.Owner = this;
                context.Response = JsonConvert.DeserializeObject<ResultInitializer.ApiResponse>(text2);
                bool flag = Convert.ToBoolean(context.Response.success);
                if (flag)
                {
                    // When showmsg is true, a message with pcnum is shown first. Both branches
                    // then apply the result the same way.
                    bool showmsg = context.Response.data.showmsg;
                    if (showmsg)
                    {
                        string s = string.Format(StringTable.ays(1503845427), (object)context.Response.data.pcnum);
                        ShellExtensions.ShowInfoMessage(s);
                        HandleLoginResult(text2);
                    }
                    else
                    {
                        HandleLoginResult(text2);
                    }
                }
                else
                {
                    // On refusal, gip runs on the main form's thread. It resets the button and
                    // shows the server's error text.
                    SharedState.GetMainForm().Invoke(new ThreadStart(context.gip));
                }
            }
            else
            {
                SharedState.GetMainForm().Invoke(new ThreadStart(ResetLoginButton));
            }
        }
        catch (Exception ex)
        {
            // An exception shows its message and logs the full text. This path leaves the button
            // text as it is.
            ShellExtensions.RunUiTask(ex.Message);
            LogWriter.WriteLog(StringTable.ays(1503845151), ex.ToString());
        }
    }

    private void ResetLoginButton()
    {
        // Restores the idle text, so Login_Click accepts a new attempt.
        loginButton.Text = StringTable.ays(1503795625);
        ShellExtensions.RunUiTask(StringTable.ays(1503845478));
    }

    private void FinishLogin()
    {
        // Refreshes the main form's account display, then closes this dialog.
        SharedState.GetMainForm().RefreshAccountInfo();
        Close();
    }

    [Serializable]
    private sealed partial class ActionCache
    {
        /// <summary>
        /// Each delegate below is created on its first use and reused after that. They all point at
        /// methods of the single Instance.
        /// </summary>
        public static Action StartAction;

        public static Action RefreshAction;

        public static Action ReloadAction;

        public static readonly ActionCache Instance = new ActionCache();

        // Started in the background: the saved profile is applied again.
        internal void gii()
        {
            RefreshSession();
        }

        // On the main window's thread once a sign-in has been applied.
        internal void gij()
        {
            SharedState.GetMainForm().RefreshAccountInfo();
        }

        // On the main window's thread once the saved profile has been applied.
        internal void gik()
        {
            SharedState.GetMainForm().RefreshAccountInfo();
        }
    }

    private sealed class ResultHolder
    {
        public ResultInitializer.ApiResponse Result;
    }

    private sealed partial class LoginContext
    {
        /// <summary>
        /// Pairs the parsed reply with its form, so gip can run through a ThreadStart with both at
        /// hand.
        /// </summary>
        public ResultInitializer.ApiResponse Response;

        public LoginForm Owner;

        // The server refused the sign-in: the button is reset and its reason shown.
        internal void gip()
        {
            Owner.loginButton.Text = StringTable.ays(1503795625);
            ShellExtensions.RunUiTask(Response.data.error);
        }
    }
}
