/*
 * Builds an account-centre dialog from the user returned by AccountSession.GetCurrentUser, and
 * rebuilds it from scratch whenever a refresh succeeds. LoadUserInfo clears every control, then
 * lays out a header, a profile card with a membership badge, a device-count card, an optional
 * wallet card, action buttons, a grid of secondary buttons and a link, all at fixed DPI-scaled
 * positions. Button handlers and the dialog-closed handlers send requests through
 * AccountSession.LoginAsync or LicenseClient.LoginAsync and show the returned text. On success
 * they call 检查登录状态, so the layout is regenerated from fresh data. One timestamp field throttles
 * repeated logins.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

// ==================== 用户账户信息界面 ====================
public sealed partial class AccountForm : Form
{
    /// <summary>
    /// Earliest moment another login through the 官方频道 button may start. MinValue means no wait; a
    /// successful login sets it three seconds ahead.
    /// </summary>
    private DateTime _强制登出时间限制 = DateTime.MinValue;
    public AccountForm()
    {
        // LoadUserInfo reads ClientSize to size its cards, so the dialog setup call has to run
        // before it.
        ControlFactory.InitDialog(this, "🛡️ 木兰", 465, 620);
        LoadUserInfo();
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        base.OnFormClosed(e);
    }

    /// <summary>
    /// Re-fetches the user and rebuilds the whole layout only when RefreshUserAsync returns true.
    /// On false the controls already shown stay unchanged.
    /// </summary>
    private async Task 检查登录状态()
    {
        if (await AccountSession.RefreshUserAsync())
        {
            LoadUserInfo();
        }
    }

    private void LoadUserInfo()
    {
        // Clearing first lets this method run again after a refresh without stacking a second copy
        // of every control. Clear removes the old controls from the form but does not dispose
        // them.
        Controls.Clear();
        var 用户 = AccountSession.GetCurrentUser();
        // With no current user the form is left empty, with no header and no buttons.
        if (用户 == null)
        {
            return;
        }

        Panel 头部面板 = new Panel
        {
            BackColor = ControlFactory.主题色,
            Size = new Size(DpiHelper.ScaleByDpi(465), DpiHelper.ScaleByDpi(55)),
            Location = new Point(0,0),
        };
        Label 头部标签 = new Label
        {
            Text = "账户中心",
            Font = ControlFactory.标题粗体,
            ForeColor = ControlFactory.文字色,
            AutoSize = true,
            Location = new Point(DpiHelper.ScaleByDpi(20), DpiHelper.ScaleByDpi(15)),
            BackColor = Color.Transparent
        };
        头部面板.Controls.Add(头部标签);
        this.Controls.Add(头部面板);

        // 账户卡片
        int 卡片边距 = DpiHelper.ScaleByDpi(20);
        // Cards span the client width minus a margin on each side. For example, a client width of
        // 449 with a margin of 20 gives a card 409 wide.
        int 卡片宽 = ClientSize.Width - 卡片边距 * 2;
        RoundedPanel 账户卡片 = new RoundedPanel();
        账户卡片.SetUseGradient(true);
        账户卡片.SetGradientStart(Color.FromArgb(245, 243, 255));
        账户卡片.SetGradientEnd(Color.FromArgb(238, 242, 255));
        账户卡片.SetBorderColor(Color.FromArgb(224, 231, 255));
        账户卡片.SetBorderWidth(1);
        账户卡片.SetCornerRadius(DpiHelper.ScaleByDpi(15));
        账户卡片.Size = new Size(卡片宽, DpiHelper.ScaleByDpi(100));
        账户卡片.Location = new Point(卡片边距, DpiHelper.ScaleByDpi(75));

        Label 昵称 = new Label
        {
            Text = 用户.Nickname,
            Font = new Font("微软雅黑", 16F, FontStyle.Bold),
            ForeColor = ControlFactory.文字色,
            AutoSize = true,
            Location = new Point(DpiHelper.ScaleByDpi(20), DpiHelper.ScaleByDpi(20)),
            BackColor = Color.Transparent
        };

        Label 邮箱 = new Label
        {
            Text = 用户.Email,
            Font = ControlFactory.微小,
            ForeColor = ControlFactory.浅灰字体色,
            AutoSize = true,
            Location = new Point(DpiHelper.ScaleByDpi(22), DpiHelper.ScaleByDpi(55)),
            BackColor = Color.Transparent
        };

        // The badge colour below compares this text instead of calling HasVipAccess again, so the
        // label and its colour always match.
        string 类型文本 = AccountSession.HasVipAccess() ? "终身版" : "普通版";
        RoundedPanel 会员标签 = new RoundedPanel
        {
            BackColor = 类型文本 == "终身版" ? Color.FromArgb(251, 191, 36) : Color.FromArgb(156, 163, 175)
        };
        会员标签.SetCornerRadius(DpiHelper.ScaleByDpi(6));
        会员标签.Size = new Size(DpiHelper.ScaleByDpi(65), DpiHelper.ScaleByDpi(26));
        // Right-aligns the badge inside the card: an offset of 85 scaled pixels from the right
        // edge leaves the 65-wide badge with a 20-pixel gap.
        会员标签.Location = new Point(卡片宽 - DpiHelper.ScaleByDpi(85), DpiHelper.ScaleByDpi(37));

        Label 类型标签 = new Label
        {
            Text = 类型文本,
            Font = new Font("微软雅黑", 8F, FontStyle.Bold),
            ForeColor = Color.White,
            AutoSize = true,
            Location = new Point(DpiHelper.ScaleByDpi(10), DpiHelper.ScaleByDpi(5)),
            BackColor = Color.Transparent
        };

        会员标签.Controls.Add(类型标签);

        账户卡片.Controls.AddRange(new Control[] { 昵称, 邮箱, 会员标签 });
        this.Controls.Add(账户卡片);

        Label 设备 = new Label
        {
            Text = "授权设备",
            Font = ControlFactory.正文粗体,
            ForeColor = ControlFactory.文字色,
            AutoSize = true,
            Location = new Point(卡片边距, DpiHelper.ScaleByDpi(195)),
            BackColor = Color.Transparent
        };
        this.Controls.Add(设备);

        int 设备起始Y = DpiHelper.ScaleByDpi(225);
        int 设备高 = DpiHelper.ScaleByDpi(85);
        int 设备宽 = 130;
        // A null or empty MaxDevices is shown as a limit of 5.
        string 最大设备 = string.IsNullOrEmpty(用户.MaxDevices) ? "5" : 用户.MaxDevices;

        double 钱包余额 = 0;
        // If Money doesn't parse, TryParse leaves 0 and the wallet card stays hidden. The card
        // itself shows the raw Money string, not the parsed number.
        double.TryParse(用户.Money, out 钱包余额);

        RoundedPanel 设备卡片1 = new RoundedPanel
        {
            BackColor = Color.White
        };
        设备卡片1.SetBorderColor(Color.FromArgb(226, 232, 240));
        设备卡片1.SetBorderWidth(1);
        设备卡片1.SetCornerRadius(DpiHelper.ScaleByDpi(12));
        设备卡片1.Size = new Size(卡片宽, 设备高);
        设备卡片1.Location = new Point(卡片边距, 设备起始Y);
        设备卡片1.Controls.Add(new Label { Text = "授权设备", Font = ControlFactory.微小, ForeColor = ControlFactory.浅灰字体色, Location = new Point(DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15)), AutoSize = true, BackColor = Color.Transparent });
        设备卡片1.Controls.Add(new Label 
        { 
            Text = 用户.DeviceCount + " / " + 最大设备 + " 台", 
            Font = new Font("微软雅黑", 16F, FontStyle.Bold), 
            ForeColor = ControlFactory.绿色, 
            Location = new Point(DpiHelper.ScaleByDpi(13), DpiHelper.ScaleByDpi(38)), 
            AutoSize = true, 
            BackColor = Color.Transparent 
        });
        this.Controls.Add(设备卡片1);

        // Y of the primary button row. It is passed to CreateButton without ScaleByDpi and moves
        // down 25 when the wallet hint line is added.
        int 设备起始Y2 = 325;

        // A positive balance splits the row in two. The wallet card takes the left 205 pixels, and
        // the device card shrinks to 205 and shifts right by 215, leaving a 10-pixel gap.
        if (钱包余额 > 0)
        {
            RoundedPanel 钱包卡片 = new RoundedPanel
            {
                BackColor = Color.White
            };
            钱包卡片.SetBorderColor(Color.FromArgb(226, 232, 240));
            钱包卡片.SetBorderWidth(1);
            钱包卡片.SetCornerRadius(DpiHelper.ScaleByDpi(12));
            钱包卡片.Size = new Size(DpiHelper.ScaleByDpi(205), 设备高);
            钱包卡片.Location = new Point(卡片边距, 设备起始Y);
            钱包卡片.Controls.Add(new Label { Text = "钱包余额", Font = ControlFactory.微小, ForeColor = ControlFactory.浅灰字体色, Location = new Point(DpiHelper.ScaleByDpi(15), DpiHelper.ScaleByDpi(15)), AutoSize = true, BackColor = Color.Transparent });
            钱包卡片.Controls.Add(new Label 
            { 
                Text = "￥" + 用户.Money, 
                Font = new Font("微软雅黑", 18F, FontStyle.Bold), 
                ForeColor = Color.FromArgb(34, 197, 94), 
                Location = new Point(DpiHelper.ScaleByDpi(13), DpiHelper.ScaleByDpi(38)), 
                AutoSize = true, 
                BackColor = Color.Transparent 
            });
            this.Controls.Add(钱包卡片);

            设备卡片1.Size = new Size(DpiHelper.ScaleByDpi(205), 设备高);
            设备卡片1.Location = new Point(卡片边距 + DpiHelper.ScaleByDpi(215), 设备起始Y);
            // Controls[1] is the count label, the second one added above. The narrower card drops
            // the trailing unit text. Reordering those Add calls would change which label gets
            // rewritten here.
            设备卡片1.Controls[1].Text = 用户.DeviceCount + " / " + 最大设备;

            Label 充值提示 = new Label
            {
                Text = "钱包余额可用于抵扣充值金额",
                Font = new Font("微软雅黑", 8.5F),
                ForeColor = Color.IndianRed,
                AutoSize = true,
                Location = new Point(卡片边距 + DpiHelper.ScaleByDpi(5), 设备起始Y + 设备高 + DpiHelper.ScaleByDpi(10)),
                BackColor = Color.Transparent
            };
            this.Controls.Add(充值提示);
            设备起始Y2 += 25;
        }

        // Without VIP access three buttons sit at x 20, 160 (20+130+10) and 300 (20+260+20). With
        // VIP access only the purchase button is shown, at x 20.
        if (!AccountSession.HasVipAccess())
        {
            var btnCharge = ControlFactory.CreateButton("登录账户", 20, 设备起始Y2, 130, 40);
            btnCharge.Click += 打开官方频道;
            this.Controls.Add(btnCharge);

            ActionButton 注册按钮 = ControlFactory.CreateButton("注册账户", 20 + 130 + 10, 设备起始Y2, 130);
            注册按钮.Click += (s, ev) => 打开注册对话框(注册按钮, 用户);
            this.Controls.Add(注册按钮);

            ActionButton 购买按钮 = ControlFactory.CreateButton("购买终身版", 20 + 130 * 2 + 20, 设备起始Y2, 130);
            购买按钮.Click += 打开设备列表;
            this.Controls.Add(购买按钮);
        }
        else
        {
            ActionButton 购买按钮 = ControlFactory.CreateButton("购买终身版", 20, 设备起始Y2, 130);
            购买按钮.Click += 打开设备列表;
            this.Controls.Add(购买按钮);
        }

        Label 记录 = new Label
        {
            Text = "使用记录",
            Font = ControlFactory.正文粗体,
            ForeColor = ControlFactory.文字色,
            AutoSize = true,
            Location = new Point(卡片边距, DpiHelper.ScaleByDpi(390)),
            BackColor = Color.Transparent
        };
        this.Controls.Add(记录);

        Panel 记录区域 = new Panel
        {
            BackColor = Color.Transparent,
            Size = new Size(卡片宽, DpiHelper.ScaleByDpi(120)),
            Location = new Point(卡片边距, DpiHelper.ScaleByDpi(420))
        };
        // DoubleBuffered is protected on Control, so reflection is the only way to set it on a
        // plain Panel instance that holds the button grid.
        typeof(Panel).InvokeMember("DoubleBuffered",
            System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
            null, 记录区域, new object[] { true });

        List<ActionButton> 记录按钮列表 = new List<ActionButton>();

        // Buttons in this list are created at 0,0; the grid loop below gives them their real
        // positions.
        ActionButton 登录按钮 = ControlFactory.CreateButton("官方频道", 0, 0, 设备宽);
        登录按钮.Click += async (s, ev) =>
        {
            // Refuses clicks that come within three seconds of a successful login.
            if (DateTime.Now < this._强制登出时间限制)
            {
                MessageBox.Show("请稍后再试");
                return;
            }
            // No request is sent when the user has no stored password.
            if (string.IsNullOrEmpty(用户.Password))
            {
                MessageBox.Show("登录授权不存在");
                return;
            }
            // Disabling the button stops a second click from starting a parallel request while
            // this one is awaited. The finally block restores it.
            登录按钮.Enabled = false;
            登录按钮.Text = "正在退出";
            try
            {
                var result = await AccountSession.LoginAsync();
                if (result.是否成功())
                {
                    this._强制登出时间限制 = DateTime.Now.AddSeconds(3);
                    MessageBox.Show(result.检测文本());
                    // The refresh can rebuild the layout, which takes the panel holding this
                    // button off the form.
                    await this.检查登录状态();
                }
                else
                {
                    // A cancelled login is silent; any other failure text is shown to the user.
                    if (result.检测文本() != "登录已取消")
                    {
                        MessageBox.Show(result.检测文本());
                    }
                }
            }
            finally
            {
                // Restores the button only if it was neither disposed nor unparented while the
                // request was awaited.
                if (!登录按钮.IsDisposed && 登录按钮.Parent != null)
                {
                    登录按钮.Enabled = true;
                    登录按钮.Text = "官方频道";
                }
            }
        };
        记录按钮列表.Add(登录按钮);

        ActionButton 激活按钮 = ControlFactory.CreateButton("购买终身版", 0, 0, 设备宽);
        激活按钮.Click += (s, ev) => 打开激活对话框(激活按钮, 用户);
        记录按钮列表.Add(激活按钮);

        ActionButton 强制登出按钮 = ControlFactory.CreateButton("强制登出", 0, 0, 设备宽);
        强制登出按钮.Click += (s, ev) => 打开强制登出对话框(强制登出按钮, 用户);
        记录按钮列表.Add(强制登出按钮);

        ActionButton 退出登录按钮 = ControlFactory.CreateButton("登出账户", 0, 0, 设备宽);
        退出登录按钮.ForeColor = Color.IndianRed;
        退出登录按钮.Click += (s, ev) => this.退出登录();
        记录按钮列表.Add(退出登录按钮);

        // Places buttons three per row. x grows by width plus 10, and after every third button x
        // resets and y grows by 50. The four buttons land at (0,0), (140,0), (280,0) and (0,50),
        // each then passed through ScaleByDpi.
        int x偏移 = 0, y偏移 = 0;
        foreach (ActionButton btn in 记录按钮列表)
        {
            btn.Location = new Point(DpiHelper.ScaleByDpi(x偏移), DpiHelper.ScaleByDpi(y偏移));
            记录区域.Controls.Add(btn);
            x偏移 += 设备宽 + 10;
            // IndexOf gives each button's position in the list; this works because every entry is
            // a distinct object.
            if ((记录按钮列表.IndexOf(btn) + 1) % 3 == 0)
            {
                x偏移 = 0;
                y偏移 += 50;
            }
        }
        this.Controls.Add(记录区域);

        LinkLabel 继续注册 = new LinkLabel
        {
            Text = "还没有账户？客户端免费使用，购买终身版可永久享受",
            Font = ControlFactory.微小,
            LinkColor = ControlFactory.绿色,
            AutoSize = true,
            Location = new Point(DpiHelper.ScaleByDpi(125), DpiHelper.ScaleByDpi(540)),
            BackColor = Color.Transparent
        };
        继续注册.Click += 打开支持页面;
        this.Controls.Add(继续注册);
    }

    /// <summary>
    /// Waits 50 ms, then does nothing unless the input dialog reports confirmation. Otherwise it
    /// sends a request built from StringTable keys, the user's email and the dialog's input. The
    /// response label is always shown, and a mode of 200 triggers a refresh of the layout.
    /// </summary>
    private async void 注册对话框已关闭(InputDialog 对话框, ActionButton 按钮, Account 用户)
    {
        await Task.Delay(50);
        if (!对话框.IsConfirmed())
        {
            return;
        }
        按钮.Enabled = false;
        // The button shows a StringTable text while the request is in flight; finally restores its
        // own caption.
        按钮.Text = StringTable.Get(1503839111);
        try
        {
            ToolState 结果 = await LicenseClient.LoginAsync(new Dictionary<string, string>
            {
                { StringTable.Get(1503845975), StringTable.Get(1503839698) },
                { StringTable.Get(1503846024), 用户.Email },
                { StringTable.Get(1503839778), 对话框.GetInput() }
            });
            MessageBox.Show(结果.GetLabel());
            if (结果.GetMode() == 200)
            {
                await this.检查登录状态();
            }
        }
        finally
        {
            if (!按钮.IsDisposed && 按钮.Parent != null)
            {
                按钮.Enabled = true;
                按钮.Text = "注册账户";
            }
        }
    }

    /// <summary>
    /// Follows the same flow as the registration handler. It differs only in the request-type
    /// value, the key under which the dialog input is sent, and the caption restored afterwards.
    /// </summary>
    private async void 激活对话框已关闭(InputDialog 对话框, ActionButton 按钮, Account 用户)
    {
        await Task.Delay(50);
        if (!对话框.IsConfirmed())
        {
            return;
        }
        按钮.Enabled = false;
        按钮.Text = StringTable.Get(1503839111);
        try
        {
            ToolState 结果 = await LicenseClient.LoginAsync(new Dictionary<string, string>
            {
                { StringTable.Get(1503845975), StringTable.Get(1503839806) },
                { StringTable.Get(1503846024), 用户.Email },
                { StringTable.Get(1503839748), 对话框.GetInput() }
            });
            MessageBox.Show(结果.GetLabel());
            if (结果.GetMode() == 200)
            {
                await this.检查登录状态();
            }
        }
        finally
        {
            if (!按钮.IsDisposed && 按钮.Parent != null)
            {
                按钮.Enabled = true;
                按钮.Text = "购买终身版";
            }
        }
    }

    /// <summary>
    /// Reads two inputs from the MainForm2 dialog once it reports acceptance. Each input passes
    /// through CryptoHelper.计算摘要 twice before being sent along with the email.
    /// </summary>
    private async void 强制登出对话框已关闭(MainForm2 对话框, ActionButton 按钮, Account 用户)
    {
        await Task.Delay(50);
        if (!对话框.IsAccepted())
        {
            return;
        }
        按钮.Enabled = false;
        按钮.Text = StringTable.Get(1503839111);
        try
        {
            string 第一项 = CryptoHelper.计算摘要(CryptoHelper.计算摘要(对话框.GetFirstInput()));
            string 第二项 = CryptoHelper.计算摘要(CryptoHelper.计算摘要(对话框.GetSecondInput()));
            ToolState 结果 = await LicenseClient.LoginAsync(new Dictionary<string, string>
            {
                { StringTable.Get(1503845975), StringTable.Get(1503839767) },
                { StringTable.Get(1503846024), 用户.Email },
                { StringTable.Get(1503839864), 第一项 },
                { StringTable.Get(1503839862), 第二项 }
            });
            MessageBox.Show(结果.GetLabel());
            // On mode 200 the session is signed out and this form closes, instead of being
            // refreshed like the other handlers.
            if (结果.GetMode() == 200)
            {
                AccountSession.SignOut();
                this.Close();
            }
        }
        finally
        {
            // If Close ran, the button may already be disposed, which the IsDisposed check covers.
            if (!按钮.IsDisposed && 按钮.Parent != null)
            {
                按钮.Enabled = true;
                按钮.Text = "强制登出";
            }
        }
    }

    /// <summary>
    /// Refreshes only when the device list form reports IsRefreshPending, after the same 50 ms wait
    /// the other closed handlers use.
    /// </summary>
    private async void 设备列表已关闭(DeviceListForm 窗口)
    {
        await Task.Delay(50);
        if (窗口.IsRefreshPending())
        {
            await this.检查登录状态();
        }
    }

    private async void 打开官方频道(object sender, EventArgs e)
    {
        string 网址 = "https://channel.example/official";
        try
        {
            // UseShellExecute set to true hands the address to the shell so the default handler
            // opens it. Without it, Process.Start would try to run the address as an executable.
            Process.Start(new ProcessStartInfo { FileName = 网址, UseShellExecute = true });
        }
        catch (Exception ex)
        {
            // On any failure the address is shown in the message so the user can copy it by hand.
            MessageBox.Show($"无法打开 {网址}，请手动复制链接到浏览器访问。\n错误详情：{ex.Message}", "打开失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
