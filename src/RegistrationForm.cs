/*
 * A small captioned dialog with one text box and a submit button that posts account data and the
 * trimmed text to a server address. The email, password and user level come from ApiKeys and are
 * URL-encoded; the password and the text are also DES-encrypted to hex. If the trimmed reply
 * equals one expected string, settings are applied on a background task and the dialog reports
 * success. Otherwise, the reply text is shown to the user.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Net.Security;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using VelnoVel;

/// <summary>
/// 提交窗体类
/// </summary>
public sealed class RegistrationForm : CaptionForm
{
    private IContainer components = null;
    public BorderedTextBox2 urlTextBox;
    public FlatButton submitButton;
    public Panel inputPanel;

    public RegistrationForm()
    {
        InitializeComponent();//初始化界面

        AutoScaleMode = AutoScaleMode.Font;
        Font = new Font(StringTable.ays(1503818032), 10);
        StartPosition = FormStartPosition.Manual;
        HideButtons();
    }

    /// <summary>
    /// Returns the trimmed server reply. On any exception it shows a fixed message and returns an
    /// empty string, which SubmitButtonClick then treats as a non-matching reply.
    /// </summary>
    public string SendRequest()
    {
        string result;
        try
        {
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            // Process-wide setting: accepts a server certificate only when there are no policy
            // errors.
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => errors == SslPolicyErrors.None;
            string response = string.Empty;
            string first = HttpUtility.UrlEncode(ApiKeys.UserEmail);
            string second = HttpUtility.UrlEncode(ApiKeys.Password);
            string third = HttpUtility.UrlEncode(ApiKeys.UserLevel);
            // The password and the trimmed text are encrypted with the same string-table key
            // before being placed into the form-encoded template.
            string postData = string.Format(StringTable.ays(1503845445), new object[] { first, DesCrypto.EncryptToHex(second, StringTable.ays(1503809580)), third, DesCrypto.EncryptToHex(urlTextBox.Text.Trim(), StringTable.ays(1503809580)) });
            var client = new HttpClientHelper();
            var options = new RequestOptions();
            options.SetUrl(SharedState.GetServerAddress() + StringTable.ays(1503845602));
            options.SetUserAgent(StringTable.ays(1503789932));
            options.SetContent(postData);
            options.SetReferer(StringTable.ays(1503801726));
            options.SetRequestEncoding(Encoding.UTF8);
            options.SetCachePolicy(ResponseFormat.String);
            response = client.Send(options, false, true).GetHtml();
            result = response.Trim();
        }
        catch
        {
            ShellExtensions.RunUiTask(StringTable.ays(1503845583));
            result = string.Empty;
        }
        return result;
    }

    private void SubmitButtonClick(object sender, EventArgs e)
    {
        string response = SendRequest();
        if (response == StringTable.ays(1503845668))
        {
            // On the expected reply, saving and closing run on a thread-pool task; any other
            // reply, including the empty one after a failure, is shown as a message.
            Task.Factory.StartNew(new Action(App_Delivery));
        }
        else
        {
            ShellExtensions.RunUiTask(response);
        }
    }

    private void App_Delivery()
    {
        SharedState.GetMainForm().ApplySettings();//保存本地
        ShellExtensions.ShowInfoMessage(StringTable.ays(1503845728));
        DialogResult = DialogResult.OK;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(RegistrationForm));
        urlTextBox = new BorderedTextBox2();
        submitButton = new FlatButton();
        inputPanel = new Panel();
        ((ISupportInitialize)MinimizeButton).BeginInit();
        ((ISupportInitialize)MaximizeButton).BeginInit();
        ((ISupportInitialize)CloseButton).BeginInit();
        TitleBar.SuspendLayout();
        ContentPanel.SuspendLayout();
        inputPanel.SuspendLayout();
        SuspendLayout();
        //
        //MinimizeButton
        //
        MinimizeButton.Image = (Image)resources.GetObject(StringTable.ays(1503807929));
        MinimizeButton.Location = new Point(317, 0);
        //
        //MaximizeButton
        //
        MaximizeButton.Image = (Image)resources.GetObject(StringTable.ays(1503807885));
        MaximizeButton.Location = new Point(345, 0);
        //
        //CloseButton
        //
        CloseButton.Image = (Image)resources.GetObject(StringTable.ays(1503807889));
        CloseButton.Location = new Point(373, 0);
        //
        //TitleBar
        //
        TitleBar.Size = new Size(401, 32);
        //
        //ContentPanel
        //
        ContentPanel.Controls.Add(inputPanel);
        ContentPanel.Controls.Add(submitButton);
        ContentPanel.Location = new Point(1, 1);
        ContentPanel.Size = new Size(401, 122);
        ContentPanel.Controls.SetChildIndex(submitButton, 0);
        ContentPanel.Controls.SetChildIndex(TitleBar, 0);
        ContentPanel.Controls.SetChildIndex(inputPanel, 0);
        //
        //urlTextBox
        //
        urlTextBox.BorderStyle = BorderStyle.FixedSingle;
        urlTextBox.Dock = DockStyle.Fill;
        urlTextBox.Font = new Font(StringTable.ays(1503818032), 10);
        urlTextBox.ImeMode = System.Windows.Forms.ImeMode.Hangul;
        urlTextBox.SetCustomBorder(true);
        urlTextBox.Location = new Point(0, 0);
        urlTextBox.Name = StringTable.ays(1503798606);
        urlTextBox.Size = new Size(379, 25);
        urlTextBox.TabIndex = 10;
        //
        //submitButton
        //
        submitButton.FlatStyle = FlatStyle.Flat;
        submitButton.Font = new Font(StringTable.ays(1503818032), 9);
        submitButton.Location = new Point(160, 75);
        submitButton.Name = StringTable.ays(1503797381);
        submitButton.Size = new Size(70, 28);
        submitButton.TabIndex = 13;
        submitButton.Text = StringTable.ays(1503845683);
        submitButton.Click += new EventHandler(SubmitButtonClick);
        //
        //inputPanel
        //
        inputPanel.Controls.Add(urlTextBox);
        inputPanel.Location = new Point(6, 39);
        inputPanel.Name = StringTable.ays(1503813777);
        inputPanel.Size = new Size(379, 28);
        inputPanel.TabIndex = 15;
        //
        //RegistrationForm
        //
        AutoScaleDimensions = new SizeF(8F, 19F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(403, 124);
        Name = StringTable.ays(1503845646);
        Padding = new Padding(1);
        Text = StringTable.ays(1503845661);
        ((ISupportInitialize)MinimizeButton).EndInit();
        ((ISupportInitialize)MaximizeButton).EndInit();
        ((ISupportInitialize)CloseButton).EndInit();
        TitleBar.ResumeLayout(false);
        ContentPanel.ResumeLayout(false);
        inputPanel.ResumeLayout(false);
        inputPanel.PerformLayout();
        ResumeLayout(false);
    }
}
