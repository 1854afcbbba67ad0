/*
 * Runs a borderless popup form that holds a 4×3 grid of picture-box tiles, builds the tiles from
 * the saved configuration and writes the layout back after every edit. LoadThumbnails places
 * either the 12 saved cells or blank tiles, and ConfigureThumbnail draws each tile's image and
 * routes its mouse events to a per-tile ThumbnailState. The shared context menu can replace a
 * tile, clear it, or choose one to three visible rows, and each of those actions ends in
 * SaveLayout. Hidden rows get a zero height, and the form height is cut down from the three-row
 * height taken at construction. A 10 ms timer hides the form when the left button is pressed
 * outside it and outside the open menu. Static helpers use Win32 and shell calls to show a path in
 * Explorer and to read a window's process image path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// 工具箱
/// </summary>
public sealed partial class ThumbnailGridForm : Form
{

    /// <summary>
    /// 单个标题高度
    /// </summary>
    private float 单个标题高度;

    /// <summary>
    /// 最大高度
    /// </summary>
    private int 标题高度;

    /// <summary>
    /// pictureBox移动部分
    /// </summary>
    public IndexedPictureBox DragSource;

    System.Drawing.Point move_Point;

    public static SettingsForm SharedSettings;

    /// <summary>
    /// 右击PictureBox调整用
    /// </summary>
    IndexedPictureBox menuThumbnail;

    /// <summary>
    /// Every tile gets this one menu instance as its ContextMenuStrip. RefreshTimer_Tick also
    /// checks its bounds and its two submenus' bounds.
    /// </summary>
    private DSkin.Controls.DSkinContextMenuStrip customMenuStrip;
    private ToolStripMenuItem selectToolMenuItem;
    private ToolStripMenuItem clearMenuItem;
    private ToolStripMenuItem rowsMenuItem;
    private ToolStripMenuItem oneRowMenuItem;
    private ToolStripMenuItem twoRowsMenuItem;
    private ToolStripMenuItem threeRowsMenuItem;
    private ToolStripMenuItem toolMenuItem1;
    private ToolStripMenuItem toolMenuItem2;
    private ToolStripMenuItem toolMenuItem3;
    private ToolStripMenuItem toolMenuItem4;
    private ToolStripMenuItem toolMenuItem5;
    private ToolStripMenuItem toolMenuItem6;
    private ToolStripMenuItem toolMenuItem7;
    private ToolStripMenuItem toolMenuItem8;
    private ToolStripMenuItem toolMenuItem9;
    private ToolStripMenuItem toolMenuItem10;
    private ToolStripMenuItem toolMenuItem11;
    private ToolStripMenuItem toolMenuItem12;
    private ToolStripMenuItem toolMenuItem13;
    private ToolStripMenuItem toolMenuItem14;
    private ToolStripMenuItem toolMenuItem15;
    private ToolStripMenuItem toolMenuItem16;
    private ToolStripMenuItem toolMenuItem17;
    private ToolStripMenuItem toolMenuItem18;

    /// <summary>
    /// 工具表格
    /// </summary>
    public ThumbnailTableLayout ThumbnailGrid;

    #region 窗体定义控件

    /// <summary>
    /// The drop handler passes the cursor's screen position here and compares the returned handle
    /// with each tile's Handle to find the drop target.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "WindowFromPoint")]
    private static extern IntPtr WindowFromPoint(Point p);

    #region 启动对应的进程： 通过进程的HWND 获取进程的执行路径
    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
    public static extern int GetWindowThreadProcessId(IntPtr hWnd, ref int pid);   // 获取进程id
    /// <summary>
    /// lpdwSize goes in as the buffer capacity in characters and comes back as the number of
    /// characters written, without the terminator. GetProcessPath builds its string from that
    /// returned count.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Kernel32.dll", EntryPoint = "QueryFullProcessImageNameW", CharSet = CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    public static extern int QueryFullProcessImageNameW(IntPtr hProcess, uint dwFlags, char[] lpExeName, ref uint lpdwSize);
    #endregion 获取进程的执行路径

    #region 直接打开到某个特殊的文件路径的指定文件
    //打开到指定的文件

    [System.Runtime.InteropServices.DllImport("shell32.dll", EntryPoint = "ILFree", ExactSpelling = true)]
    private static extern void ILFree(IntPtr pidlList);

    /// <summary>
    /// The returned item ID list must be released with ILFree. OpenPathInExplorer pairs the two
    /// calls in try/finally.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("shell32.dll", EntryPoint = "ILCreateFromPathW", ExactSpelling = true, CharSet = CharSet.Unicode)]
    private static extern IntPtr ILCreateFromPathW(string pszPath);

    /// <summary>
    /// With a child count of 0 and no children array, the shell opens the item's parent folder and
    /// selects the item itself. The return value is an HRESULT.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("shell32.dll", EntryPoint = "SHOpenFolderAndSelectItems", ExactSpelling = true)]
    private static extern int SHOpenFolderAndSelectItems(IntPtr pidlList, uint cild, IntPtr children, uint dwFlags);

    #endregion 直接打开到某个特殊的文件路径的指定文件

    /// <summary>
    /// 设置窗口的显示状态
    /// </summary>
    /// <param name="hWnd">窗口的句柄</param>
    /// <param name="nCmdShow">指定窗口如何显示。查看允许值列表，请查阅ShowWindow函收</param>
    /// <returns></returns>
    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ShowWindow")]
    public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
    #endregion 窗体定义控件

    /// <summary>
    /// 定时器控制菜单隐藏
    /// </summary>
    public System.Windows.Forms.Timer RefreshTimer = new System.Windows.Forms.Timer();

    /// <summary>
    /// 阻止菜单显示状态改变的变量
    /// </summary>
    bool prevent = false;

    /// <summary>
    /// Dispose disposes this only when it is not null.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 初始化
    /// </summary>
    public ThumbnailGridForm()
    {
        // This must run first, because the lines below read ThumbnailGrid, customMenuStrip and the
        // grid's RowStyles, and InitializeComponent creates them.
        InitializeComponent();

        //隐藏菜单的定时器
        RefreshTimer.Interval = 10;
        // The tick handler acts only while the left mouse button is held down.
        RefreshTimer.Tick += new EventHandler(RefreshTimer_Tick);

        //窗口可拖拽
        this.AllowDrop = true;
        // Scaling comes before 标题高度 is captured, so the one- and two-row heights are derived from
        // the scaled height.
        this.Width = DpiHelper.ScaleByDpi(this.Width);
        this.Height = DpiHelper.ScaleByDpi(this.Height);

        //组合菜单的细节
        customMenuStrip.DropShadowEnabled = false;
        this.Visible = false;



        // This keeps the full three-row height for OneRow, TwoRow and ThreeRow. With a height of
        // 249, one row gives 249 / 3 = 83.
        标题高度 = this.Height;

        //单个标题高度
        单个标题高度 = ThumbnailGrid.RowStyles[0].Height;

        Opacity = 0;
        // The form starts fully transparent, and the hide is posted to run after Shown. This lets
        // the window be created without being seen. Opacity goes back to 1 only once the form is
        // hidden, so the next Show is visible.
        this.Shown += (a, b) => BeginInvoke(new Action(() => { this.Hide(); Opacity = 1; }));

        //拖拽
        this.DragEnter += (s, e) =>
        {
            // Any drag that enters the form is accepted as a move. The drop handler never reads
            // the dragged data and relies on DragSource instead.
            e.Effect = DragDropEffects.Move;
        };

        this.DragDrop += ThumbnailGridForm_DragDrop;

        this.FormBorderStyle = FormBorderStyle.None;
    }

    /// <summary>
    /// 激活的时候修改边框样式为DropShadow组合
    /// </summary>
    /// <param name="e"></param>
    protected override void OnActivated(EventArgs e)
    {
        base.OnActivated(e);
        int pv = 2;
        // This runs again on every activation. The one-pixel top margin extends the DWM frame into
        // the client area, which lets the borderless window keep a frame shadow.
        DwmNative.DwmSetWindowAttribute(this.Handle, 2, ref pv, sizeof(int));
        DwmNative.CompositionAttributeData margins = new DwmNative.CompositionAttributeData()
        {
            topHeight = 1,
            left = 0,
            right = 0,
            bottom = 0
        };
        DwmNative.DwmExtendFrameIntoClientArea(this.Handle, ref margins);
    }

    /// <summary>
    /// 菜单关闭定时器的tick
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void RefreshTimer_Tick(object sender, EventArgs e)
    {
        // While the left button is up the tick does nothing. Only a press is treated as a possible
        // click-away.
        if (Control.MouseButtons == MouseButtons.Left) { //在鼠标按下的情况下计算

            //在窗体范围内则定时器继续执行
            if (this.Bounds.Contains(Control.MousePosition))
            {
                // A press inside the form keeps the timer running and the form shown.
                return;
            }
            //判断菜单是否打开
            if (customMenuStrip.Visible)
            {
                //判断右键菜单是否在显示区域
                if (customMenuStrip.Bounds.Contains(Control.MousePosition))
                    return;
                //判断是否在子菜单的范围内
                if (selectToolMenuItem.DropDown.Bounds.Contains(Control.MousePosition) || rowsMenuItem.DropDown.Bounds.Contains(Control.MousePosition))
                    return;

                //关闭窗体
                this.FormBorderStyle = FormBorderStyle.None;

                //隐藏定时器
                RefreshTimer.Enabled = false;

                //设置透明
                Opacity = 0;
                // The menu is hidden before the form. Opacity was set to 0 above, so the hide is
                // not seen.
                customMenuStrip.Visible = false;
                this.Visible = false;
            }
            else
            {   //关闭窗体
                this.FormBorderStyle = FormBorderStyle.None;

                //隐藏定时器
                RefreshTimer.Enabled = false;

                // In this branch, where no menu is open, opacity is left as it is.
                customMenuStrip.Visible = false;
                this.Visible = false;
            }
        }
    }

    #region 生成工具箱工具行并且为各个控件定义状态
    /// <summary>
    /// 初始化状态
    /// </summary>
    public void RefreshLayoutMenu()
    {
        //控制菜单

        ConfigModels.AppConfiguration p = UserDataStore.LoadOrCreateConfig();
        // Stripping "√" from all three items first means at most one item ends up checked.
        foreach (ToolStripMenuItem t in rowsMenuItem.DropDownItems)
        {
            // A Lines value other than 1, 2 or 3, such as 0, checks no item and leaves the row
            // heights and the form height unchanged.
            t.Text = t.Text.Replace("√", string.Empty);
        }

        // 1 行
        if (p.CustomPanel.Lines == 1)
        {
            oneRowMenuItem.Text = "√一行";
            OneRow();
        }
        //   2  行   
        else if (p.CustomPanel.Lines == 2)
        {
            twoRowsMenuItem.Text = "√二行";
            TwoRow();
        }
        // 3 行
        else if (p.CustomPanel.Lines == 3)
        {
            threeRowsMenuItem.Text = "√三行";
            ThreeRow();
        }

    }

    /// <summary>
    /// 根据状态记录的行建立TableLayoutPanel数据
    /// </summary>
    public void LoadThumbnails()
    {
        //先去读取，如果设置是有效信息
        ConfigModels.AppConfiguration p = UserDataStore.LoadOrCreateConfig();
        // 按照设置创建

        if (p.CustomPanel.PanelSet.Count == 12)
        {
            // Exactly 12 cells, one per cell of the 4×3 grid, count as a valid saved layout. Each
            // is placed at its saved column and row.
            for (int i = 0; i < p.CustomPanel.PanelSet.Count; i++)
            {
                ConfigModels.PanelCell x = p.CustomPanel.PanelSet[i];
                AddThumbnail(x.maintxt, x.listtxt, x.col, x.row);
            }
        }

        //无数据时创建空白工具
        if (p.CustomPanel.Lines == 0 || p.CustomPanel.PanelSet.Count != 12)
        {
            // i is the column (0–3) and j the row (0–2), matching Add(control, column, row). This
            // yields 12 blank tiles. The branch also runs when Lines is 0 even though 12 saved
            // cells were added above.
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    IndexedPictureBox k = CreateThumbnail();
                    // A blank tile uses the same StringTable entry as both name and text, and kong
                    // false selects the circle icon. AddThumbnail compares against the same entry,
                    // so blank tiles stay blank after a reload.
                    ConfigureThumbnail(k, StringTable.ays(1503800528), StringTable.ays(1503800528), false);
                    ThumbnailGrid.Controls.Add(k, i, j);
                }
            }

        }
    }

    /// <summary>
    /// 初始化设置
    /// </summary>
    public IndexedPictureBox CreateThumbnail()
    {
        IndexedPictureBox t = new IndexedPictureBox();
        t.BackColor = System.Drawing.Color.White;
        // CenterImage draws the image unscaled in the middle. Dock Fill with a 2-pixel margin
        // makes the tile fill its grid cell with a small gap.
        t.SizeMode = PictureBoxSizeMode.CenterImage;
        t.Padding = new Padding(0);
        t.Dock = DockStyle.Fill;
        t.Margin = new Padding(2);
        return t;
    }
    /// <summary>
    /// 保存设置
    /// </summary>
    public void SaveLayout()
    {
        ConfigModels.AppConfiguration p = UserDataStore.LoadOrCreateConfig();
        //获取行数
        int row = 0;
        for (int i = 0; i < ThumbnailGrid.RowCount; i++)
        {
            // Rows hidden by OneRow or TwoRow have height 0. The count comes out as 1, 2 or 3 and
            // is what RefreshLayoutMenu reads back.
            if (ThumbnailGrid.RowStyles[i].Height == 0)
            {
                continue;
            }
            row++;
        }
        p.CustomPanel.Lines = row;
        p.CustomPanel.PanelSet = null;
        // The first apply stores the row count with PanelSet cleared. The second, below, stores
        // the rebuilt cell list.
        UserDataStore.ApplyOnUiThread(p);

        p.CustomPanel.PanelSet = new List<ConfigModels.PanelCell>();
        //控件位置信息
        foreach (IndexedPictureBox s in ThumbnailGrid.Controls)
        {
            int col = ThumbnailGrid.GetColumn(s);
            int toprow = ThumbnailGrid.GetRow(s);
            ConfigModels.PanelCell r = new ConfigModels.PanelCell();
            // The tile's Name and Text carry the tool key and label. LoadThumbnails passes them
            // back as maintxt and listtxt.
            r.maintxt = s.Name;
            r.listtxt = s.Text;
            r.col = col;
            r.row = toprow;
            p.CustomPanel.PanelSet.Add(r);
        }
        UserDataStore.ApplyOnUiThread(p);
    }
    /// <summary>
    /// 安置工具
    /// </summary>
    /// <param name="maintxt"></param>
    /// <param name="listtxt"></param>
    /// <param name="col"></param>
    /// <param name="row"></param>
    private void AddThumbnail(string maintxt, string listtxt, int col, int row)
    {
        //图片
        IndexedPictureBox pictureBox = CreateThumbnail();


        //为控件设置
        if (maintxt == StringTable.ays(1503800528))
        {
            // The blank key keeps the circle icon. Any other key gets the label icon through kong
            // = true.
            ConfigureThumbnail(pictureBox, maintxt, listtxt, false);
        }
        else
        {
            ConfigureThumbnail(pictureBox, maintxt, listtxt, true);
        }


        ThumbnailGrid.Controls.Add(pictureBox, col, row);


    }
    /// <summary>
    /// 工具模型定义
    /// </summary>
    /// <param name="pictureBox"></param>
    /// <param name="maintxt"></param>
    /// <param name="listtxt"></param>
    /// <param name="kong"></param>
    public void ConfigureThumbnail(IndexedPictureBox pictureBox, string maintxt, string listtxt, bool kong)
    {
        // A new ThumbnailState is made per tile. After this method returns, only the tile's event
        // subscriptions reference it.
        ThumbnailState state = new ThumbnailState();
        state.Thumbnail = pictureBox;
        state.Owner = this;
        state.UseAlternateImage = kong;
        state.ControlName = maintxt;
        state.ControlText = listtxt;

        if (state.UseAlternateImage)
        {
            // UseAlternateImage chooses between the label icon and the circle label icon. Both are
            // drawn at the tile's current Size.
            state.Thumbnail.Image = IconFactory2.SizedLabelIcon(state.Thumbnail.Size, state.ControlName, state.ControlText, Color.White);
        }
        else
        {
            state.Thumbnail.Image = IconFactory2.SizedCircleLabelIcon(state.Thumbnail.Size, state.ControlName, state.ControlText, Color.White);
        }

        state.Thumbnail.Name = state.ControlName;
        state.Thumbnail.Text = state.ControlText;
        state.Thumbnail.ContextMenuStrip = customMenuStrip;
        // Enter shares the pointer-down handler and Hover shares the move handler. Leave and Up
        // both go to the pointer-up handler.
        state.Thumbnail.MouseDown += state.OnPointerDown;
        state.Thumbnail.MouseMove += state.OnPointerMove;
        state.Thumbnail.MouseEnter += state.OnPointerDown;
        state.Thumbnail.MouseHover += state.OnPointerMove;
        state.Thumbnail.MouseLeave += state.OnPointerUp;
        state.Thumbnail.MouseUp += state.OnPointerUp;
    }
    #endregion 生成工具箱工具行并且为各个控件定义状态

    /// <summary>
    /// 在资源管理器中打开并选中指定路径
    /// </summary>
    /// <param name="p"></param>
    public static void OpenPathInExplorer(string p)
    {

        // If the path is neither an existing file nor an existing directory, the method returns
        // without doing anything.
        if (!File.Exists(p) && !Directory.Exists(p))
        {
            return;
        }

        // A directory path is passed to Explorer's /select switch in quotes, so paths with spaces
        // survive. Explorer opens the parent folder with the directory selected.
        if (Directory.Exists(p))
            System.Diagnostics.Process.Start("Explorer", "/select,\"" + p + "\"");
        else
        {
            #region 方式1 列出文件上下文
            // Files go through the shell item-ID route. If no ID list can be created, nothing
            // happens.
            IntPtr dir = ILCreateFromPathW(p);
            if (dir != IntPtr.Zero)
            {
                try
                {
                    // A failing HRESULT becomes an exception that reaches the caller, but the
                    // finally block still frees the ID list first.
                    Marshal.ThrowExceptionForHR(SHOpenFolderAndSelectItems(dir, 0, IntPtr.Zero, 0));
                }
                finally
                {
                    ILFree(dir);
                }
            }
            #endregion
        }

    }

    /// <summary>
    /// 获取窗口所属进程的执行路径
    /// </summary>
    /// <param name="p"></param>
    /// <returns></returns>
    public static string GetProcessPath(IntPtr p)
    {
        //1 取到进程的id     
        int pid = 0;
        // An empty string is returned when no process matches the pid or when anything in the try
        // throws. For example, Process.Handle throws when access to the process is denied, and the
        // catch swallows it.
        string path = string.Empty;
        try
        {
            GetWindowThreadProcessId(p, ref pid);
            // Every running process is enumerated and matched by Id. The window handle itself is
            // never opened.
            foreach (System.Diagnostics.Process eachPross in System.Diagnostics.Process.GetProcesses())
            {
                if (eachPross.Id == pid)    // 判断该进程的Id是否为要点击的进程句柄相同
                {
                    //获取进程的路径
                    char[] lppe = new Char[65535];
                    // The buffer holds up to 65535 characters. After the call, the size variable
                    // holds the path length used below.
                    uint lppe65535 = (uint)65535;
                    QueryFullProcessImageNameW(eachPross.Handle, 0, lppe, ref lppe65535);
                    string a = new string(lppe, 0, (int)lppe65535);
                    path = a;
                }
            }
        }
        catch
        {  /* Nothing */    }

        return path;
    }

    /// <summary>
    /// 系统关闭命令改为隐藏窗口
    /// </summary>
    /// <param name="m"></param>
    protected override void WndProc(ref Message m)
    {
        // 0x0112 is WM_SYSCOMMAND and 0xF060 is SC_CLOSE. A system close only hides the form. All
        // other messages go to the base handler.
        if (m.Msg == 0x0112 && (int)m.WParam == 0xF060)
        {
            this.Hide();
        }
        else
        {
            base.WndProc(ref m);
        }
    }

    /// <summary>
    /// 清空右击的工具
    /// </summary>
    /// <param name="sender">签名</param>
    /// <param name="e">事件</param>
    private void ClearMenuItem_Click(object sender, EventArgs e)
    {
        // When no tile has been right-clicked, nothing is cleared or saved.
        if (menuThumbnail != null)
        {
            //将不存在的进行删除  重新添加
            int col = ThumbnailGrid.GetColumn(menuThumbnail);
            int row = ThumbnailGrid.GetRow(menuThumbnail);

            // The old tile is removed before the blank one is added at the same column and row, so
            // the cell is free to take it.
            ThumbnailGrid.Controls.Remove(menuThumbnail);
            IndexedPictureBox p = CreateThumbnail();
            ConfigureThumbnail(p, StringTable.ays(1503800528), StringTable.ays(1503800528), false);
            ThumbnailGrid.Controls.Add(p, col, row);
            SaveLayout();
        }
    }

    #region 并列菜单
    private void RowsMenuItem_Click(object sender, EventArgs e)
    {
        // This handler is wired only to the three row items, so the cast holds.
        ToolStripMenuItem s = (ToolStripMenuItem)sender;

        foreach (ToolStripMenuItem t in rowsMenuItem.DropDownItems)
        {
            t.Text = t.Text.Replace("√", string.Empty);
        }
        // The switch compares the text with "√" removed against the literal texts given to the
        // items in InitializeComponent. Changing those texts means changing these cases too.
        switch (s.Text.Replace("√", string.Empty))
        {
            case "一行":
                s.Text = "√一行";

                OneRow();

                break;
            case "二行":
                s.Text = "√二行";

                TwoRow();
                break;
            case "三行":
                s.Text = "√三行";

                ThreeRow();
                break;
            // An unmatched text changes nothing, but SaveLayout still runs and recounts the rows
            // from RowStyles.
            default:
                break;
        }

        //配置文件保存控件
        SaveLayout();
    }

    #endregion 并列菜单

    /// <summary>
    /// 窗口不抢占焦点
    /// </summary>
    protected override CreateParams CreateParams
    {
        get
        {
            // 添加WS_EX_NOACTIVATE样式
            var cp = base.CreateParams;
            // CreateParams is read when the window handle is created, so this extended style only
            // takes effect at creation.
            cp.ExStyle |= 0x08000000;
            return cp;
        }
    }

    /// <summary>
    /// 变化单行
    /// </summary>
    private void OneRow()
    {
        // Integer division: a three-row height of 249 gives 83. Rows 1 and 2 get 0 percent, so row
        // 0 fills the grid.
        this.Height = 标题高度 / 3;
        ThumbnailGrid.RowStyles[0].Height = 单个标题高度;
        ThumbnailGrid.RowStyles[1].Height = 0;
        ThumbnailGrid.RowStyles[2].Height = 0;

    }

    /// <summary>
    /// 变化双行
    /// </summary>
    private void TwoRow()
    {
        // The division happens before the multiplication. For 250 this gives 83 × 2 = 166, not
        // 166.67.
        int s = 标题高度 / 3 * 2;
        this.Height = s;
        ThumbnailGrid.RowStyles[0].Height = 单个标题高度;
        ThumbnailGrid.RowStyles[1].Height = 单个标题高度;
        ThumbnailGrid.RowStyles[2].Height = 0;

    }

    /// <summary>
    /// 变化三行
    /// </summary>
    private void ThreeRow()
    {
        this.Height = 标题高度;
        ThumbnailGrid.RowStyles[0].Height = 单个标题高度;
        ThumbnailGrid.RowStyles[1].Height = 单个标题高度;
        ThumbnailGrid.RowStyles[2].Height = 单个标题高度;
    }
    /// <summary>
    /// 菜单的图片替换
    /// </summary>
    /// <param name="s">菜单项目控件</param>
    /// <param name="maintxt">工具名称</param>
    private void MenuPicReplace(ToolStripMenuItem s, string maintxt)
    {

        #region 必然需要替换的选项

        // menuThumbnail must already be set, because its cell is read before it is removed.
        int col = ThumbnailGrid.GetColumn(menuThumbnail);
        int row = ThumbnailGrid.GetRow(menuThumbnail);

        ThumbnailGrid.Controls.Remove(menuThumbnail);
        IndexedPictureBox p = CreateThumbnail();

        // The replacement passes kong true, keeps the clicked menu item's text as the label, and
        // stores maintxt as the tile's Name for SaveLayout.
        ConfigureThumbnail(p, maintxt, s.Text, true);
        ThumbnailGrid.Controls.Add(p, col, row);
        #endregion


    }

    /// <summary>
    /// 工具箱菜单功能区
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ToolMenuItem_MouseDown(object sender, MouseEventArgs e)
    {
        // All 18 tool items share this MouseDown handler. The chain maps the item's text to a tool
        // key, and four of the texts map to the same key. If no text matches, no tile changes, but
        // SaveLayout still runs.
        ToolStripMenuItem a = (ToolStripMenuItem)sender;
        string text = a.Text;
        if (text == StringTable.ays(1503789997))
            MenuPicReplace(a, StringTable.ays(1503825724));
        else if (text == StringTable.ays(1503789963))
            MenuPicReplace(a, StringTable.ays(1503825717));
        else if (text == StringTable.ays(1503790012))
            MenuPicReplace(a, StringTable.ays(1503825678));
        else if (text == StringTable.ays(1503825448))
            MenuPicReplace(a, StringTable.ays(1503825671));
        else if (text == StringTable.ays(1503825709))
            MenuPicReplace(a, StringTable.ays(1503825680));
        else if (text == StringTable.ays(1503825507))
            MenuPicReplace(a, StringTable.ays(1503825769));
        else if (text == StringTable.ays(1503825524))
            MenuPicReplace(a, StringTable.ays(1503825762));
        else if (text == StringTable.ays(1503818456))
            MenuPicReplace(a, StringTable.ays(1503800390));
        else if (text == StringTable.ays(1503825590))
            MenuPicReplace(a, StringTable.ays(1503825787));
        else if (text == StringTable.ays(1503825447)
            || text == StringTable.ays(1503825413)
            || text == StringTable.ays(1503825462)
            || text == StringTable.ays(1503825428))
            MenuPicReplace(a, StringTable.ays(1503825780));
        else if (text == StringTable.ays(1503818210))
            MenuPicReplace(a, StringTable.ays(1503825741));
        else if (text == StringTable.ays(1503815338))
            MenuPicReplace(a, StringTable.ays(1503825734));
        else if (text == StringTable.ays(1503815310))
            MenuPicReplace(a, StringTable.ays(1503825759));
        else if (text == StringTable.ays(1503815193))
            MenuPicReplace(a, StringTable.ays(1503825833));
        else if (text == StringTable.ays(1503825477))
            MenuPicReplace(a, StringTable.ays(1503825826));
        else if (text == StringTable.ays(1503825492))
            MenuPicReplace(a, StringTable.ays(1503825851));
        else if (text == StringTable.ays(1503825571))
            MenuPicReplace(a, StringTable.ays(1503825844));
        else if (text == StringTable.ays(1503795598))
            MenuPicReplace(a, StringTable.ays(1503825805));

        //配置文件保存控件
        SaveLayout();

    }

    #region 菜单索引 工具箱

    /// <summary>
    /// 主菜单打开
    /// </summary>
    /// <param name="sender">签名</param>
    /// <param name="e">事件</param>
    private void customMenuStrip_Opened(object sender, EventArgs e)
    {
        // prevent is true while the shared menu is open and is cleared again in
        // customMenuStrip_Closed.
        prevent = true;
    }

    /// <summary>
    /// 阻断关闭事件的发生
    /// </summary>
    /// <param name="sender">签名</param>
    /// <param name="e">事件</param>
    private void customMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
    {
        prevent = false;
    }

    private void ThumbnailGridForm_VisibleChanged(object sender, EventArgs e)
    {
    }

    #endregion

    /// <summary>
    /// 用户行意向拖拽
    /// </summary>
    /// <param name="sender">拖拽源头</param>
    /// <param name="e">拖拽方式消息体</param>
    private void ThumbnailGridForm_DragDrop(object sender, DragEventArgs e)
    {
        //1 取鼠标的位置 目标
        //2  取 对应的控件坐标位置

        Point point = Cursor.Position;
        // The returned handle is the window under the cursor. A tile matches only if its own
        // Handle equals it.
        IntPtr lx = WindowFromPoint(point);

        foreach (IndexedPictureBox pi in ThumbnailGrid.Controls)
        {
            // Tiles are told apart by Name, so a drop between two blank tiles, which share the
            // blank key, swaps nothing.
            if (pi.Handle == lx && DragSource != null && pi.Name != DragSource.Name)
            {
                int col = ThumbnailGrid.GetColumn(DragSource);
                int row = ThumbnailGrid.GetRow(DragSource);
                int col1 = ThumbnailGrid.GetColumn(pi);
                int row1 = ThumbnailGrid.GetRow(pi);

                // Both tiles are removed before either is re-added, so each one lands in the
                // other's freed cell.
                ThumbnailGrid.Controls.Remove(pi);
                ThumbnailGrid.Controls.Remove(DragSource);
                ThumbnailGrid.Controls.Add(pi, col, row);
                ThumbnailGrid.Controls.Add(DragSource, col1, row1);

                // Clearing DragSource stops any later tile in the loop from matching the same
                // drop.
                DragSource = null;
                SaveLayout();
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        // Only managed components are disposed, and only when disposing is true.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The grid is built with four 25% columns and three 33.33% percent rows, which OneRow, TwoRow
    /// and ThreeRow adjust. The menu has three top items: a submenu of 18 tool items that all use
    /// ToolMenuItem_MouseDown, the clear item, and the rows submenu.
    /// </summary>
    private void InitializeComponent()
    {
        this.ThumbnailGrid = new ThumbnailTableLayout();
        this.customMenuStrip = new DSkin.Controls.DSkinContextMenuStrip();
        this.selectToolMenuItem = new ToolStripMenuItem();
        this.toolMenuItem1 = new ToolStripMenuItem();
        this.toolMenuItem2 = new ToolStripMenuItem();
        this.toolMenuItem3 = new ToolStripMenuItem();
        this.toolMenuItem4 = new ToolStripMenuItem();
        this.toolMenuItem5 = new ToolStripMenuItem();
        this.toolMenuItem6 = new ToolStripMenuItem();
        this.toolMenuItem7 = new ToolStripMenuItem();
        this.toolMenuItem8 = new ToolStripMenuItem();
        this.toolMenuItem9 = new ToolStripMenuItem();
        this.toolMenuItem10 = new ToolStripMenuItem();
        this.toolMenuItem11 = new ToolStripMenuItem();
        this.toolMenuItem12 = new ToolStripMenuItem();
        this.toolMenuItem13 = new ToolStripMenuItem();
        this.toolMenuItem14 = new ToolStripMenuItem();
        this.toolMenuItem15 = new ToolStripMenuItem();
        this.toolMenuItem16 = new ToolStripMenuItem();
        this.toolMenuItem17 = new ToolStripMenuItem();
        this.toolMenuItem18 = new ToolStripMenuItem();
        this.clearMenuItem = new ToolStripMenuItem();
        this.rowsMenuItem = new ToolStripMenuItem();
        this.oneRowMenuItem = new ToolStripMenuItem();
        this.twoRowsMenuItem = new ToolStripMenuItem();
        this.threeRowsMenuItem = new ToolStripMenuItem();
        this.customMenuStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // ThumbnailGrid
        // 
        this.ThumbnailGrid.BackColor = Color.FromArgb(235, 235, 235);
        this.ThumbnailGrid.BitmapCache = true;
        this.ThumbnailGrid.CausesValidation = false;
        this.ThumbnailGrid.ColumnCount = 4;
        this.ThumbnailGrid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
        this.ThumbnailGrid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
        this.ThumbnailGrid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
        this.ThumbnailGrid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
        this.ThumbnailGrid.Dock = DockStyle.Fill;
        this.ThumbnailGrid.DrawDisabled = true;
        this.ThumbnailGrid.Location = new Point(1, 1);
        this.ThumbnailGrid.Margin = new Padding(0);
        this.ThumbnailGrid.Name = StringTable.ays(1503825798);
        this.ThumbnailGrid.RightBottom = null;
        this.ThumbnailGrid.RowCount = 3;
        this.ThumbnailGrid.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
        this.ThumbnailGrid.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
        this.ThumbnailGrid.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
        this.ThumbnailGrid.Size = new Size(327, 247);
        this.ThumbnailGrid.TabIndex = 0;
        // 
        // customMenuStrip
        // 
        this.customMenuStrip.Arrow = Color.Black;
        this.customMenuStrip.Back = Color.White;
        this.customMenuStrip.BackColor = Color.White;
        this.customMenuStrip.BackRadius = 4;
        this.customMenuStrip.Base = Color.White;
        this.customMenuStrip.CheckedImage = null;
        this.customMenuStrip.DropDownImageSeparator = Color.FromArgb(197, 197, 197);
        this.customMenuStrip.Fore = Color.Black;
        this.customMenuStrip.HoverFore = Color.Black;
        this.customMenuStrip.ItemAnamorphosis = true;
        this.customMenuStrip.ItemBorder = Color.FromArgb(224, 224, 224);
        this.customMenuStrip.ItemBorderShow = true;
        this.customMenuStrip.ItemHover = Color.Transparent;
        this.customMenuStrip.ItemPressed = Color.Silver;
        this.customMenuStrip.ItemRadius = 4;
        this.customMenuStrip.ItemRadiusStyle = DSkin.Common.RoundStyle.All;
        this.customMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.selectToolMenuItem,
            this.clearMenuItem,
            this.rowsMenuItem});
        this.customMenuStrip.ItemSplitter = Color.Transparent;
        this.customMenuStrip.Name = StringTable.ays(1503815820);
        this.customMenuStrip.RadiusStyle = DSkin.Common.RoundStyle.All;
        this.customMenuStrip.Size = new Size(181, 92);
        this.customMenuStrip.SkinAllColor = true;
        this.customMenuStrip.TitleAnamorphosis = true;
        this.customMenuStrip.TitleColor = Color.WhiteSmoke;
        this.customMenuStrip.TitleRadius = 4;
        this.customMenuStrip.TitleRadiusStyle = DSkin.Common.RoundStyle.All;
        this.customMenuStrip.Closed += new ToolStripDropDownClosedEventHandler(this.customMenuStrip_Closed);
        this.customMenuStrip.Opened += new EventHandler(this.customMenuStrip_Opened);
        // 
        // selectToolMenuItem
        // 
        this.selectToolMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolMenuItem1,
            this.toolMenuItem2,
            this.toolMenuItem3,
            this.toolMenuItem4,
            this.toolMenuItem5,
            this.toolMenuItem6,
            this.toolMenuItem7,
            this.toolMenuItem8,
            this.toolMenuItem9,
            this.toolMenuItem10,
            this.toolMenuItem11,
            this.toolMenuItem12,
            this.toolMenuItem13,
            this.toolMenuItem14,
            this.toolMenuItem15,
            this.toolMenuItem16,
            this.toolMenuItem17,
            this.toolMenuItem18});
        this.selectToolMenuItem.Name = StringTable.ays(1503825891);
        this.selectToolMenuItem.Size = new Size(180, 22);
        this.selectToolMenuItem.Text = StringTable.ays(1503825872);
        // 
        // toolMenuItem1
        // 
        this.toolMenuItem1.Name = StringTable.ays(1503883307);
        this.toolMenuItem1.Size = new Size(180, 22);
        this.toolMenuItem1.Text = StringTable.ays(1503789997);
        this.toolMenuItem1.MouseDown += new MouseEventHandler(this.ToolMenuItem_MouseDown);
        // 
        // toolMenuItem2
        // 
        this.toolMenuItem2.Name = StringTable.ays(1503816877);
        this.toolMenuItem2.Size = new Size(180, 22);
        this.toolMenuItem2.Text = StringTable.ays(1503789963);
        this.toolMenuItem2.MouseDown += new MouseEventHandler(this.ToolMenuItem_MouseDown);
        // 
        // toolMenuItem3
        // 
        this.toolMenuItem3.Name = StringTable.ays(1503816862);
        this.toolMenuItem3.Size = new Size(180, 22);
        this.toolMenuItem3.Text = StringTable.ays(1503790012);
        this.toolMenuItem3.MouseDown += new MouseEventHandler(this.ToolMenuItem_MouseDown);
        // 
        // toolMenuItem4
        // 
        this.toolMenuItem4.Name = StringTable.ays(1503883292);
        this.toolMenuItem4.Size = new Size(180, 22);
        this.toolMenuItem4.Text = StringTable.ays(1503825448);
        this.toolMenuItem4.MouseDown += new MouseEventHandler(this.ToolMenuItem_MouseDown);
        // 
        // toolMenuItem5
        // 
        this.toolMenuItem5.Name = StringTable.ays(1503883341);
        this.toolMenuItem5.Size = new Size(180, 22);
        this.toolMenuItem5.Text = StringTable.ays(1503825507);
        this.toolMenuItem5.MouseDown += new MouseEventHandler(this.ToolMenuItem_MouseDown);
        // 
        // toolMenuItem6
        // 
        this.toolMenuItem6.Name = StringTable.ays(1503883440);
        this.toolMenuItem6.Size = new Size(180, 22);
        this.toolMenuItem6.Text = StringTable.ays(1503825524);
        this.toolMenuItem6.MouseDown += new MouseEventHandler(this.ToolMenuItem_MouseDown);
        // 
        // toolMenuItem7
        // 
        this.toolMenuItem7.Name = StringTable.ays(1503883491);
        this.toolMenuItem7.Size = new Size(180, 22);
        this.toolMenuItem7.Text = StringTable.ays(1503818456);
        this.toolMenuItem7.MouseDown += new MouseEventHandler(this.ToolMenuItem_MouseDown);
        // 
        // toolMenuItem8
        // 
        this.toolMenuItem8.Name = StringTable.ays(1503883472);
        this.toolMenuItem8.Size = new Size(180, 22);
        this.toolMenuItem8.Text = StringTable.ays(1503815338);
        this.toolMenuItem8.MouseDown += new MouseEventHandler(this.ToolMenuItem_MouseDown);
        // 
        // toolMenuItem9
        // 
        this.toolMenuItem9.Name = StringTable.ays(1503883523);
        this.toolMenuItem9.Size = new Size(180, 22);
        this.toolMenuItem9.Text = StringTable.ays(1503815310);
        this.toolMenuItem9.MouseDown += new MouseEventHandler(this.ToolMenuItem_MouseDown);
        // 
        // toolMenuItem10
        // 
        this.toolMenuItem10.Name = StringTable.ays(1503883638);
        this.toolMenuItem10.Size = new Size(180, 22);
        this.toolMenuItem10.Text = StringTable.ays(1503815193);
        this.toolMenuItem10.MouseDown += new MouseEventHandler(this.ToolMenuItem_MouseDown);
        // 
        // toolMenuItem11
        // 
        this.toolMenuItem11.Name = StringTable.ays(1503883683);
        this.toolMenuItem11.Size = new Size(180, 22);
        this.toolMenuItem11.Text = StringTable.ays(1503825447);
        this.toolMenuItem11.MouseDown += new MouseEventHandler(this.ToolMenuItem_MouseDown);
        // 
        // toolMenuItem12
        // 
        this.toolMenuItem12.Name = StringTable.ays(1503883668);
        this.toolMenuItem12.Size = new Size(180, 22);
        this.toolMenuItem12.Text = StringTable.ays(1503825462);
        this.toolMenuItem12.MouseDown += new MouseEventHandler(this.ToolMenuItem_MouseDown);
        // 
        // toolMenuItem13
        // 
        this.toolMenuItem13.Name = StringTable.ays(1503883717);
        this.toolMenuItem13.Size = new Size(180, 22);
        this.toolMenuItem13.Text = StringTable.ays(1503825413);
        this.toolMenuItem13.MouseDown += new MouseEventHandler(this.ToolMenuItem_MouseDown);
        // 
        // toolMenuItem14
        // 
        this.toolMenuItem14.Name = StringTable.ays(1503883830);
        this.toolMenuItem14.Size = new Size(180, 22);
        this.toolMenuItem14.Text = StringTable.ays(1503825428);
        this.toolMenuItem14.MouseDown += new MouseEventHandler(this.ToolMenuItem_MouseDown);
        // 
        // toolMenuItem15
        // 
        this.toolMenuItem15.Name = StringTable.ays(1503817351);
        this.toolMenuItem15.Size = new Size(180, 22);
        this.toolMenuItem15.Text = StringTable.ays(1503825492);
        this.toolMenuItem15.MouseDown += new MouseEventHandler(this.ToolMenuItem_MouseDown);
        // 
        // toolMenuItem16
        // 
        this.toolMenuItem16.Name = StringTable.ays(1503883879);
        this.toolMenuItem16.Size = new Size(180, 22);
        this.toolMenuItem16.Text = StringTable.ays(1503825571);
        this.toolMenuItem16.MouseDown += new MouseEventHandler(this.ToolMenuItem_MouseDown);
        // 
        // toolMenuItem17
        // 
        this.toolMenuItem17.Name = StringTable.ays(1503883948);
        this.toolMenuItem17.Size = new Size(180, 22);
        this.toolMenuItem17.Text = StringTable.ays(1503825590);
        this.toolMenuItem17.MouseDown += new MouseEventHandler(this.ToolMenuItem_MouseDown);
        // 
        // toolMenuItem18
        // 
        this.toolMenuItem18.Name = StringTable.ays(1503883933);
        this.toolMenuItem18.Size = new Size(180, 22);
        this.toolMenuItem18.Text = StringTable.ays(1503795598);
        this.toolMenuItem18.MouseDown += new MouseEventHandler(this.ToolMenuItem_MouseDown);
        // 
        // clearMenuItem
        // 
        this.clearMenuItem.Name = StringTable.ays(1503815828);
        this.clearMenuItem.Size = new Size(180, 22);
        this.clearMenuItem.Text = StringTable.ays(1503815873);
        this.clearMenuItem.Click += new EventHandler(this.ClearMenuItem_Click);
        // 
        // rowsMenuItem
        // 
        this.rowsMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.oneRowMenuItem,
            this.twoRowsMenuItem,
            this.threeRowsMenuItem});
        this.rowsMenuItem.Name = StringTable.ays(1503883978);
        this.rowsMenuItem.Size = new Size(180, 22);
        this.rowsMenuItem.Text = StringTable.ays(1503884091);
        // 
        // oneRowMenuItem
        // 
        this.oneRowMenuItem.Name = StringTable.ays(1503884086);
        this.oneRowMenuItem.Size = new Size(95, 22);
        this.oneRowMenuItem.Text = "一行";
        this.oneRowMenuItem.Click += new EventHandler(this.RowsMenuItem_Click);
        // 
        // twoRowsMenuItem
        // 
        this.twoRowsMenuItem.Name = StringTable.ays(1503884129);
        this.twoRowsMenuItem.Size = new Size(95, 22);
        this.twoRowsMenuItem.Text = "二行";
        this.twoRowsMenuItem.Click += new EventHandler(this.RowsMenuItem_Click);
        // 
        // threeRowsMenuItem
        // 
        this.threeRowsMenuItem.Name = StringTable.ays(1503884126);
        this.threeRowsMenuItem.Size = new Size(95, 22);
        this.threeRowsMenuItem.Text = "三行";
        this.threeRowsMenuItem.Click += new EventHandler(this.RowsMenuItem_Click);
        // 
        // ThumbnailGridForm
        // 
        this.AutoScaleDimensions = new SizeF(8F, 19F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.FromArgb(235, 235, 235);
        this.ClientSize = new Size(329, 249);
        this.ControlBox = false;
        this.Controls.Add(this.ThumbnailGrid);
        this.Font = new Font(StringTable.ays(1503818032), 10F);
        this.ForeColor = Color.FromArgb(130, 130, 130);
        this.FormBorderStyle = FormBorderStyle.None;
        this.Margin = new Padding(3, 4, 3, 4);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringTable.ays(1503842903);
        this.Padding = new Padding(1);
        this.SizeGripStyle = SizeGripStyle.Hide;
        this.Text = StringTable.ays(1503842903);
        this.VisibleChanged += new EventHandler(this.ThumbnailGridForm_VisibleChanged);
        this.customMenuStrip.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// 单个工具图块的状态
    /// </summary>
    private sealed partial class ThumbnailState
    {
        /// <summary>
        /// ConfigureThumbnail fills all five fields before it attaches the tile's mouse handlers to
        /// this instance.
        /// </summary>
        public IndexedPictureBox Thumbnail;
        public ThumbnailGridForm Owner;
        public bool UseAlternateImage;
        public string ControlName;
        public string ControlText;
    }
}
