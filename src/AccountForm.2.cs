using System;
using System.Windows.Forms;

public sealed partial class AccountForm
{
    private void 打开注册对话框(ActionButton 按钮, Account 用户)
    {
        InputDialog 对话框 = new InputDialog("注册账户", "请输入注册码");
        // Show is modeless and returns at once, so the entry is handled in the FormClosed
        // callback, which captures the dialog, button and account.
        对话框.FormClosed += (s, ev) => 注册对话框已关闭(对话框, 按钮, 用户);
        对话框.Show(this);
    }

    private void 打开激活对话框(ActionButton 按钮, Account 用户)
    {
        InputDialog 对话框 = new InputDialog("激活终身版", "请输入激活码");
        对话框.FormClosed += (s, ev) => 激活对话框已关闭(对话框, 按钮, 用户);
        对话框.Show(this);
    }

    private void 打开强制登出对话框(ActionButton 按钮, Account 用户)
    {
        MainForm2 对话框 = new MainForm2();
        对话框.FormClosed += (s, ev) => 强制登出对话框已关闭(对话框, 按钮, 用户);
        对话框.Show(this);
    }

    private void 打开设备列表(object sender, EventArgs e)
    {
        DeviceListForm 窗口 = new DeviceListForm();
        窗口.FormClosed += (s, ev) => 设备列表已关闭(窗口);
        窗口.Show(this);
    }

    private void 退出登录()
    {
        // Signs out before Close, so the session is ended even if closing the window is cancelled.
        AccountSession.SignOut();
        this.Close();
    }

    private void 打开支持页面(object sender, EventArgs e)
    {
        打开官方频道(sender, e);
    }
}
