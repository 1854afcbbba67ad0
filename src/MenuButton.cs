/*
 * A skinned button whose tooltip text doubles as its identity: that text picks both the main-form
 * action run on left click and the mode list shown in its right-click menu. Choosing a menu item
 * marks it with a trailing "*", writes the choice into the matching configuration field, reloads
 * an open settings window and then invokes subscribers added through AddHandler. SetLabel should
 * be called before any click, since every switch reads tooltipText and it starts null. Right-click
 * menus appear only when MenuEnabled is true and ShellExtensions.IsActivated() returns true.
 */
using DSkin;
using DSkin.Common;
using DSkin.DirectUI;
using DSkin.DirectUI.Windows;
using DSkin.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using System.Threading;

using System.Windows.Forms;

/// <summary>
/// 自定义Button控件
/// </summary>
public class MenuButton : DSkinButton
{
    public delegate void ActionHandler(object sender, EventArgs e);
    /// <summary>
    /// Subscriber list; changed only through the compare-exchange loops in AddHandler and
    /// RemoveHandler.
    /// </summary>
    private ActionHandler OnSelected;
    private DSkinContextMenuStrip menu;
    public ToolTip HoverHint = new ToolTip();


    /// <summary>
    /// Replaced by SetButtonMenu before each rebuild, so this starting value is only used if
    /// RebuildMenu is called first.
    /// </summary>
    public string[] menuItems = { "禁用" };
    public bool IsActive = false;
    public bool MenuEnabled = false;

    /// <summary>
    /// Item list used for the "打开本地图片" button.
    /// </summary>
    string[] Interface_Mode = { "禁用", "禁用模式" };


    public string tooltipText;
    public String Caption;


    public MenuButton()
    {
        InitializeComponent();
        HoverHint.AutoPopDelay = 5000; //提示信息的可见时间
        HoverHint.InitialDelay = 300; //事件触发多久后出现提示，默认为500
        HoverHint.ReshowDelay = 500; //指针从一个控件移向另一个控件时，经过多久才会显示下一个提示框
        HoverHint.ShowAlways = true; //是否显示提示框，即使提示框所属的控件没有被激活
        // tooltipText is still null here, so no tooltip shows until SetLabel runs.
        HoverHint.SetToolTip(this, GetTipText());
    }

    /// <summary>
    /// 事先传入内容
    /// </summary>
    public void RebuildMenu()
    {
        // Rebuilds from scratch so entries from another mode list don't linger; each item is wired
        // to SetButtonDropdown.
        this.menu.Items.Clear();
        for (int i = 0; i < this.menuItems.Length; i++)
        {
            ToolStripMenuItem item = this.CreateMenuItem(this.menuItems[i]);
            this.menu.Items.Add(item);
        }
    }

    /// <summary>
    /// Returns the raw label including any '*', which is what every switch in this class compares
    /// against.
    /// </summary>
    public string GetTipText()
    {
        string vals = tooltipText;
        return vals;

    }


    /// <summary>
    /// 用于tooltips
    /// </summary>
    /// <param name="tips"></param>
    public void SetLabel(string tips)
    {
        // Clears the caption so only the DPI-scaled 30-pixel image shows; the hover tip drops '*'
        // while tooltipText keeps it.
        this.Text = string.Empty;
        this.ImageSize = new Size(DpiHelper.ScaleByDpi(30), DpiHelper.ScaleByDpi(30));
        tooltipText = tips;
        if (tooltipText != null)
        {
            string  rtips = tooltipText.Replace("*", "");
            this.HoverHint.SetToolTip(this, rtips);
        }

    }

    /// <summary>
    /// 添加菜单选项
    /// </summary>
    /// <param name="name">选项名称</param>
    /// <returns></returns>
    public ToolStripMenuItem CreateMenuItem(string name)
    {
        ToolStripMenuItem item = new ToolStripMenuItem();
        item.BackColor = SystemColors.Control;
        item.Size = new System.Drawing.Size(180, 22);
        item.Text = name;
        item.Click += new EventHandler(SetButtonDropdown);
        return item;
    }

    /// <summary>
    /// 添加按钮事件
    /// </summary>
    /// <param name="status"></param>
    public void AddHandler(ActionHandler status)
    {
        // Retries whenever another thread replaced OnSelected between the read and the
        // CompareExchange, so no concurrent subscription is lost.
        ActionHandler mystatus = OnSelected;
        ActionHandler tmpstatus;
        do
        {
            tmpstatus = mystatus;
            ActionHandler newstatus = (ActionHandler)Delegate.Combine(tmpstatus, status);
            mystatus = Interlocked.CompareExchange(ref OnSelected, newstatus, tmpstatus);
        } while (mystatus != tmpstatus);
    }

    /// <summary>
    /// 删除按钮事件
    /// </summary>
    /// <param name="status"></param>
    public void RemoveHandler(ActionHandler status)
    {
        // Delegate.Remove leaves the list unchanged when the handler was never added.
        ActionHandler statustmp = OnSelected;
        ActionHandler statustmp2;
        do
        {
            statustmp2 = statustmp;
            ActionHandler newstatus = (ActionHandler)Delegate.Remove(statustmp2, status);
            statustmp = Interlocked.CompareExchange(ref OnSelected, newstatus, statustmp2);
        } while (statustmp != statustmp2);
    }

    public void RaiseAction(object sender, EventArgs e)
    {
        // Reading into a local first means a concurrent removal that empties the list cannot cause
        // a null invocation.
        ActionHandler statustmp = this.OnSelected;
        if (statustmp != null)
        {
            statustmp(sender, e);
        }
    }

    /// <summary>
    /// Returns the first item whose text matches exactly, or null; the cast expects menu items
    /// only.
    /// </summary>
    private static ToolStripMenuItem getmenu(String str, DSkinContextMenuStrip ccms)
    {
        for (int i = 0; i < ccms.Items.Count; i++)
        {
            if (ccms.Items[i].Text == str)
            {
                return (ToolStripMenuItem)ccms.Items[i];
            }
        }
        return null;
    }

    //菜单设置对号
    public static void ToggleMark(string str, DSkinContextMenuStrip ccms)
    {

        // Looks the item up by its name without '*'; for "X" or "X*" it finds item "X" and renames
        // it "X*".
        string strTmp = str.Replace("*", "");
        ToolStripMenuItem tssitemtmp = getmenu(strTmp, ccms);
        if (tssitemtmp == null)
        {
            return;
        }

        // A "|" in the input is left in the lookup name, so only an item whose text itself
        // contains "|" takes this unmarked branch.
        if (str.Contains("|"))
            tssitemtmp.Text = strTmp;
        else
            tssitemtmp.Text = strTmp + "*";
    }

    //菜单清除对号所有
    public static void ClearMarks(DSkinContextMenuStrip ccms)
    {
        // Strips every '*' from each item, leaving no item marked.
        for (int i = 0; i < ccms.Items.Count; i++)
        {
            ToolStripMenuItem tmp = (ToolStripMenuItem)ccms.Items[i];
            tmp.Text = tmp.Text.Replace("*", "");
        }
    }

    /// <summary>
    /// Lets an open settings window pick up the choice just saved.
    /// </summary>
    private void OnClickbtn()
    {
        if (SharedState.GetMainForm().SettingsWindow != null)
        {
            SharedState.GetMainForm().SettingsWindow.LoadSettings();
        }
    }

    #region 自动生成的代码
    private void InitializeComponent()
    {
        this.menu = new DSkinContextMenuStrip();

        this.SuspendLayout();
        this.menu.AllowDrop = true;
        this.menu.Arrow = System.Drawing.Color.Black;
        this.menu.Back = System.Drawing.Color.White;
        this.menu.BackRadius = 4;
        this.menu.Base = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
        this.menu.CheckedImage = null;
        this.menu.DropDownImageSeparator = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
        this.menu.Fore = System.Drawing.Color.Black;
        this.menu.HoverFore = System.Drawing.Color.Black;
        this.menu.ItemAnamorphosis = true;
        this.menu.ItemBorder = System.Drawing.Color.Silver;
        this.menu.ItemBorderShow = true;
        this.menu.ItemHover = System.Drawing.Color.Transparent;
        this.menu.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
        this.menu.ItemRadius = 4;
        this.menu.ItemRadiusStyle = DSkin.Common.RoundStyle.All;
        this.menu.ItemSplitter = System.Drawing.Color.Transparent;
        this.menu.Name = "menu";
        this.menu.RadiusStyle = DSkin.Common.RoundStyle.All;
        this.menu.Size = new System.Drawing.Size(30, 30);
        this.menu.SkinAllColor = true;
        this.menu.TitleAnamorphosis = false;
        this.menu.TitleColor = System.Drawing.Color.WhiteSmoke;
        this.menu.TitleRadius = 4;
        this.menu.TitleRadiusStyle = DSkin.Common.RoundStyle.All;

        this.BaseColor = System.Drawing.Color.White;
        this.Borders.AllColor = System.Drawing.Color.Silver;
        this.Borders.AllWidth = 0;
        this.Borders.BottomColor = System.Drawing.Color.Silver;
        this.Borders.BottomWidth = 0;
        this.Borders.LeftColor = System.Drawing.Color.Silver;
        this.Borders.LeftWidth = 0;
        this.Borders.RightColor = System.Drawing.Color.Silver;
        this.Borders.RightWidth = 0;
        this.Borders.TopColor = System.Drawing.Color.Silver;
        this.Borders.TopWidth = 0;
        this.ButtonBorderColor = System.Drawing.Color.Transparent;
        this.ButtonBorderWidth = 0;
        this.ButtonStyle = DSkin.DirectUI.ButtonStyles.Style1;
        this.DrawButtonSudokuPadding = new System.Windows.Forms.Padding(0);
        this.EffectValue = 0;
        this.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
        this.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.ImageSize = new System.Drawing.Size(30, 30);
        this.Location = new System.Drawing.Point(0, 0);
        this.Radius = 0;
        this.Size = new System.Drawing.Size(30, 30);
        this.TabIndex = 63;
        this.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.TextInnerPadding = new System.Windows.Forms.Padding(30, 0, 0, 0);
        this.Click += new System.EventHandler(this.OnClickbtn);
        this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonDropdown_MouseDown);
        this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonDropdown_MouseUp);
        this.ResumeLayout(false);
    }


    /// <summary>
    /// The Click handler does nothing; button actions come from the MouseUp handler.
    /// </summary>
    private void OnClickbtn(object sender, EventArgs e)
    {
    }

    #endregion 自动生成的代码


    private void ButtonDropdown_MouseDown(object sender, MouseEventArgs e)
    {
    }

    /// <summary>
    /// 鼠标操作，左键执行对应功能，右键弹出模式菜单。
    /// </summary>
    /// <param name="sender">事件源</param>
    /// <param name="e">事件数据</param>
    private void ButtonDropdown_MouseUp(object sender, MouseEventArgs e)
    {
        string tmptag;
        // "截图翻译" is skipped here because its menu opens on left click instead.
        if (e.Button == System.Windows.Forms.MouseButtons.Right)
        {
            if (GetTipText() != "截图翻译")
            {
                SetButtonMenu();
            }

        }
        else if (e.Button == System.Windows.Forms.MouseButtons.Left)
        {
            tmptag = GetTipText();
            // Each label maps to one main-form action; a label not listed does nothing.
            switch (tmptag)
            {
                case "全文OCR":
                    SharedState.GetMainForm().SetModeRecord();
                    break;
                case "速捕图表":
                    SharedState.GetMainForm().SetModePaused();
                    break;
                case "公式OCR":
                    SharedState.GetMainForm().SetModeCatch();
                    break;
                case "竖排":
                    SharedState.GetMainForm().SetModeSuspended();
                    break;
                case "打开本地图片":
                    SharedState.GetMainForm().ShowOcrTablePage();
                    break;
                case "识图搜索":
                    SharedState.GetMainForm().ShowSearchPage();
                    break;
                case "主页":
                    SharedState.GetMainForm().ShowMainPage();
                    break;
                case "打开图片":
                    SharedState.GetMainForm().OpenImageFile();
                    break;
                case "流程图":
                    SharedState.GetMainForm().ToggleFirstView();
                    break;
                case "白板模式":
                    SharedState.GetMainForm().ToggleSecondView();
                    break;
                case "退出流程图":
                    SharedState.GetMainForm().EndPrimaryView();
                    break;
                case "重置":
                    // Mode goes back to its default before the reset or login runs.
                    SharedState.GetMainForm().CurrentMode = default(MainForm.PlaybackMode);
                    SharedState.GetMainForm().ResetLayout();
                    break;
                case "登录":
                    SharedState.GetMainForm().CurrentMode = default(MainForm.PlaybackMode);
                    SharedState.GetMainForm().RequestLogin();
                    break;
                case "截图翻译":
                    SetButtonMenu();
                    break;
                case "默认":
                    SharedState.GetMainForm().SetStateDefault();
                    break;
                case "退出白板":
                    SharedState.GetMainForm().EndSecondaryView();
                    break;
            }
        }
    }




    /// <summary>
    /// 右键菜单选项选定方法
    /// </summary>
    /// <param name="sender">事件源</param>
    /// <param name="e">事件数据</param>
    private void SetButtonDropdown(object sender, EventArgs e)
    {
        ToolStripMenuItem me = (ToolStripMenuItem)sender;
        // Clearing first strips the clicked item's own mark too, so me.Text is the bare name and
        // ToggleMark marks only that item: "A*" becomes "A", then "A*".
        ClearMarks(this.menu);
        ToggleMark(me.Text, this.menu);

        // The label picks which configuration field stores the choice; other labels leave the
        // config unchanged but still pass it on.
        ConfigModels.AppConfiguration ccStr = UserDataStore.LoadOrCreateConfig();//取出来
        string t = GetTipText();
        switch (t)
        {
            case "全文OCR":
                ccStr.Interface.TxtOCR = me.Text.Replace("*", "");
                break;

            case "速捕图表":
                ccStr.Interface.TableOCR = me.Text.Replace("*", "");
                break;

            case "公式OCR":
                ccStr.Interface.ColumnOCR = me.Text.Replace("*", "");
                break;

            case "竖排":
                ccStr.Interface.MathOCR = me.Text.Replace("*", "");
                break;


            case "截图翻译":
                ccStr.Interface.Trans = me.Text.Replace("*", "");
                break;

            case "打开本地图片":
                ccStr.Set.PlusAuto = me.Text.Replace("*", "");
                break;

        }
        // Runs before OnClickbtn so the settings reload comes after the update is handed over.
        UserDataStore.ApplyOnUiThread(ccStr);


        OnClickbtn();
        // Subscribers receive the clicked menu item as sender.
        RaiseAction(sender, e);
    }




    //这里弹出 右键菜单选择当前模式
    private void SetButtonMenu()
    {
        if (!MenuEnabled)
        {
            return;
        }
        // Labels not listed keep the previous menuItems.
        switch (GetTipText())
        {
            case "全文OCR":
                menuItems = SharedState.GetTextItems();
                break;
            case "速捕图表":
                menuItems = SharedState.GetTableItems();
                break;
            case "公式OCR":
                menuItems = SharedState.GetColumnItems();
                break;
            case "竖排":
                menuItems = SharedState.GetMathItems();
                break;

            case "截图翻译":
                menuItems = SharedState.GetTransItems();
                break;

            case "打开本地图片":
                menuItems = Interface_Mode;
                break;
        }

        this.RebuildMenu();
        // Items are rebuilt even when this check fails, but the menu is then not shown.
        if (ShellExtensions.IsActivated())
        {
            ConfigModels.AppConfiguration ccc = UserDataStore.LoadOrCreateConfig();
            ClearMarks(menu);
            // Stays empty for unlisted labels, and no item normally has empty text, so nothing
            // gets marked.
            string cmtmp = string.Empty;
            switch (GetTipText())
            {
                case "全文OCR":
                    cmtmp = ccc.Interface.TxtOCR;
                    break;
                case "速捕图表":
                    cmtmp = ccc.Interface.TableOCR;
                    break;
                case "公式OCR":
                    cmtmp = ccc.Interface.ColumnOCR;
                    break;
                case "竖排":
                    cmtmp = ccc.Interface.MathOCR;
                    break;

                case "打开本地图片":
                    cmtmp = ccc.Set.PlusAuto;
                    break;

                case "截图翻译":
                    cmtmp = ccc.Interface.Trans;
                    break;
            }

            // Stored values carry no '*', so the saved choice is found and marked.
            ToggleMark(cmtmp, menu);
            // Opens the menu at the button's bottom-left corner.
            Point viePoint = new Point(0, this.Height);       //参考点
            menu.Show(this, viePoint);
        }

    }
}
