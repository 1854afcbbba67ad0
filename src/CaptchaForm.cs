/*
 * Shows a dialog that downloads a page for the given request id, pulls the first capture group out
 * of it with a regular expression, and loads the result as an image through ImageLoader. Loading
 * runs when the form loads and again on each retry click. While it runs, a 16 ms timer turns an
 * angle and the picture box paints a spinning arc. Once an image is shown, a one-second countdown
 * starts from 90 and refreshes the account session on even seconds, closing with DialogResult.OK
 * when VIP access appears. Expiry or any load failure brings back the retry button, and closing
 * the form stops and disposes both timers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public sealed class CaptchaForm : Form
{
    /// <summary>
    /// Fires once per second; it is started only after an image loads, and stops at expiry, on VIP
    /// success or on close.
    /// </summary>
    private System.Windows.Forms.Timer countdownTimer;
    /// <summary>
    /// At 16 ms per tick it runs at roughly 60 ticks per second, but it only repaints while
    /// isLoading is true.
    /// </summary>
    private System.Windows.Forms.Timer spinnerTimer;
    private PictureBox qrPictureBox;
    private Label statusLabel;
    private ActionButton retryButton;
    private string requestId;
    /// <summary>
    /// Reset to 90 on each successful load; the countdown ticks decrement it.
    /// </summary>
    private int secondsLeft = 90;
    /// <summary>
    /// Prevents overlapping session refreshes, because the async tick handler keeps receiving ticks
    /// while a refresh is awaited.
    /// </summary>
    private bool isChecking = false;
    /// <summary>
    /// Read by both OnQrPaint and OnSpinnerTick, so the spinner draws and animates only while a
    /// load is in progress.
    /// </summary>
    private bool isLoading = false;
    private float spinnerAngle = 0f;
    /// <summary>
    /// Builds the DPI-scaled layout and creates both timers without starting them; the first load
    /// waits for the Load event.
    /// </summary>
    public CaptchaForm(string requestId)
    {
        this.requestId = requestId;
        ControlFactory.InitDialog(this, StringTable.ays(1503838951), 380, 500);
        RoundedPanel panel = new RoundedPanel();
        panel.BackColor = ControlFactory.PanelColor;
        panel.SetCornerRadius(DpiHelper.ScaleByDpi(16));
        panel.Size = new Size(DpiHelper.ScaleByDpi(340), DpiHelper.ScaleByDpi(460));
        panel.Location = new Point(DpiHelper.ScaleByDpi(20), DpiHelper.ScaleByDpi(20));
        Controls.Add(panel);
        Label label = new Label();
        label.Text = StringTable.ays(1503838922);
        label.Font = ControlFactory.标题粗体;
        label.ForeColor = ControlFactory.文字色;
        label.AutoSize = true;
        label.Location = new Point(DpiHelper.ScaleByDpi(80), DpiHelper.ScaleByDpi(20));
        label.BackColor = Color.Transparent;
        panel.Controls.Add(label);
        Label label2 = new Label();
        label2.Text = StringTable.ays(1503838931);
        label2.Font = new Font(StringTable.ays(1503839014), 24f, FontStyle.Bold);
        label2.ForeColor = Color.FromArgb(34, 197, 94);
        label2.AutoSize = true;
        label2.Location = new Point(DpiHelper.ScaleByDpi(105), DpiHelper.ScaleByDpi(55));
        label2.BackColor = Color.Transparent;
        panel.Controls.Add(label2);
        RoundedPanel qrPanel = new RoundedPanel();
        qrPanel.BackColor = Color.White;
        qrPanel.SetBorderColor(ControlFactory.BorderColor);
        qrPanel.SetBorderWidth(1);
        qrPanel.SetCornerRadius(DpiHelper.ScaleByDpi(8));
        qrPanel.Size = new Size(DpiHelper.ScaleByDpi(200), DpiHelper.ScaleByDpi(200));
        qrPanel.Location = new Point(DpiHelper.ScaleByDpi(70), DpiHelper.ScaleByDpi(115));
        this.qrPictureBox = new PictureBox();
        this.qrPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
        this.qrPictureBox.Location = new Point(DpiHelper.ScaleByDpi(10), DpiHelper.ScaleByDpi(10));
        this.qrPictureBox.Size = new Size(DpiHelper.ScaleByDpi(180), DpiHelper.ScaleByDpi(180));
        this.qrPictureBox.BackColor = Color.White;
        qrPanel.Controls.Add(this.qrPictureBox);
        panel.Controls.Add(qrPanel);
        // The spinner is painted over the picture box; with Image set to null, only the spinner is
        // visible.
        this.qrPictureBox.Paint += this.OnQrPaint;
        this.spinnerTimer = new System.Windows.Forms.Timer();
        this.spinnerTimer.Interval = 16;
        this.spinnerTimer.Tick += this.OnSpinnerTick;
        this.statusLabel = new Label();
        this.statusLabel.Text = StringTable.ays(1503838540);
        this.statusLabel.Font = ControlFactory.正文粗体;
        this.statusLabel.ForeColor = ControlFactory.浅灰字体色;
        this.statusLabel.AutoSize = false;
        this.statusLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.statusLabel.Size = new Size(DpiHelper.ScaleByDpi(340), DpiHelper.ScaleByDpi(30));
        this.statusLabel.Location = new Point(0, DpiHelper.ScaleByDpi(330));
        this.statusLabel.BackColor = Color.Transparent;
        panel.Controls.Add(this.statusLabel);
        this.retryButton = ControlFactory.CreatePrimaryButton(StringTable.ays(1503839029), 100, 370, 140, 40);
        // Hidden until a load fails or the countdown expires.
        this.retryButton.Visible = false;
        this.retryButton.Click += this.OnRetryClick;
        panel.Controls.Add(this.retryButton);
        Label label3 = new Label();
        label3.Text = StringTable.ays(1503839002);
        label3.Font = new Font(StringTable.ays(1503818032), 8.5f);
        label3.ForeColor = Color.Gray;
        label3.AutoSize = false;
        label3.TextAlign = ContentAlignment.MiddleCenter;
        label3.Size = new Size(DpiHelper.ScaleByDpi(320), DpiHelper.ScaleByDpi(35));
        label3.Location = new Point(DpiHelper.ScaleByDpi(10), DpiHelper.ScaleByDpi(415));
        label3.BackColor = Color.Transparent;
        panel.Controls.Add(label3);
        this.countdownTimer = new System.Windows.Forms.Timer();
        this.countdownTimer.Interval = 1000;
        this.countdownTimer.Tick += this.OnCountdownTick;
        FormClosing += this.OnFormClosing;
        Load += this.OnFormLoad;
    }
    /// <summary>
    /// Resets the UI before each attempt, including clearing the old image and the red colour left
    /// by an expiry. It is async void, so every failure path is handled inside; none reaches the
    /// caller.
    /// </summary>
    private async void LoadQrCode()
    {
        this.retryButton.Visible = false;
        this.qrPictureBox.Image = null;
        this.statusLabel.Text = StringTable.ays(1503838540);
        this.statusLabel.ForeColor = ControlFactory.浅灰字体色;
        this.isLoading = true;
        this.spinnerTimer.Start();
        try
        {
            // The request id is escaped and appended to a fixed prefix. The 15-second timeout
            // makes a slow server throw and land in the catch block.
            string url = StringTable.ays(1503838635) + Uri.EscapeDataString(this.requestId);
            string html = string.Empty;
            using (System.Net.Http.HttpClient client = new System.Net.Http.HttpClient
            {
                Timeout = TimeSpan.FromSeconds(15.0)
            })
            {
                html = await client.GetStringAsync(url);
            }
            System.Text.RegularExpressions.Match match = Regex.Match(html, StringTable.ays(1503838718));
            string text = string.Empty;
            // Without a match, text stays empty and the no-image branch below runs.
            if (match.Success)
            {
                // A fixed substitution is applied to the captured value before it is loaded.
                text = match.Groups[1].Value.Replace(StringTable.ays(1503838685), StringTable.ays(1503819521));
            }
            if (!string.IsNullOrEmpty(text))
            {
                Image image = await ImageLoader.LoadImageAsync(text);
                // A null image is handled the same way as a failed match: spinner off, retry
                // shown.
                if (image != null)
                {
                    this.isLoading = false;
                    this.spinnerTimer.Stop();
                    this.qrPictureBox.Image = image;
                    this.secondsLeft = 90;
                    // The format string takes the remaining seconds as its only argument.
                    this.statusLabel.Text = string.Format(StringTable.ays(1503838678), this.secondsLeft);
                    this.countdownTimer.Start();
                }
                else
                {
                    this.isLoading = false;
                    this.spinnerTimer.Stop();
                    this.qrPictureBox.Invalidate();
                    this.statusLabel.Text = StringTable.ays(1503838733);
                    this.retryButton.Visible = true;
                }
            }
            else
            {
                this.isLoading = false;
                this.spinnerTimer.Stop();
                this.qrPictureBox.Invalidate();
                this.statusLabel.Text = StringTable.ays(1503838733);
                this.retryButton.Visible = true;
            }
        }
        catch
        {
            this.isLoading = false;
            this.spinnerTimer.Stop();
            this.qrPictureBox.Invalidate();
            this.statusLabel.Text = StringTable.ays(1503838842);
            this.retryButton.Visible = true;
        }
    }
    /// <summary>
    /// Decrements before checking, so the first tick after a load shows 89. A session refresh is
    /// attempted on even values: 88, 86, and so on down to 2.
    /// </summary>
    private async void OnCountdownTick(object sender, EventArgs e)
    {
        this.secondsLeft--;
        if (this.secondsLeft <= 0)
        {
            // At zero the image is removed and retry is offered; the session is not checked on
            // this tick.
            this.countdownTimer.Stop();
            this.statusLabel.Text = StringTable.ays(1503838787);
            this.statusLabel.ForeColor = Color.IndianRed;
            this.qrPictureBox.Image = null;
            this.retryButton.Visible = true;
        }
        else
        {
            this.statusLabel.Text = string.Format(StringTable.ays(1503838678), this.secondsLeft);
            // If a refresh takes longer than two seconds, isChecking causes the next even tick to
            // skip its check instead of starting a second one.
            if (this.secondsLeft % 2 == 0 && !this.isChecking)
            {
                this.isChecking = true;
                try
                {
                    bool result = await AccountSession.RefreshUserAsync();
                    // Success needs both a true refresh and VIP access; otherwise the countdown
                    // simply continues.
                    if (result && AccountSession.HasVipAccess())
                    {
                        this.countdownTimer.Stop();
                        this.statusLabel.Text = StringTable.ays(1503838882);
                        this.statusLabel.ForeColor = Color.FromArgb(34, 197, 94);
                        // The message box blocks until dismissed. Close then raises FormClosing,
                        // which disposes the timers.
                        MessageBox.Show(StringTable.ays(1503838899), StringTable.ays(1503838952));
                        this.DialogResult = DialogResult.OK;
                        Close();
                    }
                }
                catch
                {
                }
                finally
                {
                    // Runs even after Close, so the flag never stays stuck.
                    this.isChecking = false;
                }
            }
        }
    }
    /// <summary>
    /// Draws a faint full ring at alpha 40 of the theme colour, then a 120-degree arc from
    /// spinnerAngle on top. Both are centred in the picture box, with radius 20 and a 4-pixel
    /// width, scaled for DPI.
    /// </summary>
    private void OnQrPaint(object sender, PaintEventArgs e)
    {
        if (this.isLoading)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            int radius = DpiHelper.ScaleByDpi(20);
            int centerX = this.qrPictureBox.Width / 2;
            int centerY = this.qrPictureBox.Height / 2;
            using (Pen pen = new Pen(Color.FromArgb(40, ControlFactory.主题色), (float)DpiHelper.ScaleByDpi(4)))
            {
                e.Graphics.DrawArc(pen, centerX - radius, centerY - radius, radius * 2, radius * 2, 0, 360);
            }
            using (Pen pen2 = new Pen(ControlFactory.主题色, (float)DpiHelper.ScaleByDpi(4)))
            {
                pen2.StartCap = System.Drawing.Drawing2D.LineCap.Round;
                pen2.EndCap = System.Drawing.Drawing2D.LineCap.Round;
                e.Graphics.DrawArc(pen2, (float)(centerX - radius), (float)(centerY - radius), (float)(radius * 2), (float)(radius * 2), this.spinnerAngle, 120f);
            }
        }
    }
    private void OnSpinnerTick(object sender, EventArgs e)
    {
        // Adds 8 degrees per tick, so one full turn takes 45 ticks, about 0.72 s. The modulo keeps
        // the angle within [0, 360).
        this.spinnerAngle = (this.spinnerAngle + 8f) % 360f;
        if (this.isLoading)
        {
            this.qrPictureBox.Invalidate();
        }
    }
    private void OnRetryClick(object sender, EventArgs e)
    {
        // Reruns the whole fetch, from the page request through the image load.
        this.LoadQrCode();
    }
    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        if (this.countdownTimer != null)
        {
            // Each timer is stopped before it is disposed, so no further ticks arrive during
            // teardown.
            this.countdownTimer.Stop();
            this.countdownTimer.Dispose();
        }
        if (this.spinnerTimer != null)
        {
            this.spinnerTimer.Stop();
            this.spinnerTimer.Dispose();
        }
    }
    private void OnFormLoad(object sender, EventArgs e)
    {
        // Loading starts after the form loads, so its UI updates run against a created window.
        this.LoadQrCode();
    }
}
