/*
 * Shows one image in a fixed-size window centred on the primary screen, with a context menu to
 * close it, save the image, toggle topmost and swap the form background. The constructor sizes the
 * form to the image plus 8 pixels and registers Closeform as a double-click handler. WndProc
 * catches the double-click message and invokes every handler combined into
 * FormAmplificationClosed. Saving shows a SaveFileDialog, chooses an ImageFormat from the chosen
 * extension and passes the picture box's image to DrawingExtensions.SaveImage. While the form is
 * on screen, its window handle is held in OverlayState.GetHandles() and removed when the form
 * closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;

/// <summary>
/// 显示截屏图片的窗体。
/// </summary>
public sealed class ImageViewForm : DraggableForm
{
    private ToolStripMenuItem toolStripMenuItem1;
    private System.ComponentModel.IContainer components;
    private DSkinContextMenuStrip contextMenuStrip1;
    private readonly SaveFileDialog sfd;
    private ToolStripMenuItem toolStripMenuItem3;
    private ToolStripMenuItem toolStripMenuItem4;
    private ToolStripMenuItem toolStripMenuItem5;
    private DuiPictureBox pb;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripMenuItem toolStripMenuItem6;
    /// <summary>
    /// Multicast list of double-click handlers; it is changed through AddDoubleClickHandler and
    /// RemoveDoubleClickHandler and invoked from WndProc.
    /// </summary>
    private DoubleClickHandler FormAmplificationClosed;

    /// <summary>
    /// 初始化ImageViewForm类的新实例。
    /// </summary>
    public ImageViewForm(Image image)
    {
        // InitializeComponent must run first, because it creates pb and the context menu that the
        // following lines use.
        InitializeComponent();
        // 窗体点阵图显示为参数提供的点阵图
        this.pb.BackgroundImage = image;
        // 设置窗体大小
        Size size = new Size(image.Size.Width + 8, image.Size.Height + 8);
        // Equal minimum and maximum sizes lock the form to the image plus an 8-pixel margin; a
        // 200x100 image gives a 208x108 form.
        MinimumSize = MaximumSize = size;
        this.Size = size;
        // Centres on the primary screen, then shifts 4 pixels toward the top-left; with a
        // 1920-wide screen and a 208-wide form, Left is (1920-208)/2-4 = 852.
        this.Left = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2 - 4;
        this.Top = (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2 - 4;
        // Because Closeform is registered here, a double-click anywhere on the form closes it.
        this.AddDoubleClickHandler(new DoubleClickHandler(this.Closeform));
        sfd = new System.Windows.Forms.SaveFileDialog();
    }

    /// <summary>
    /// 按键时触发。
    /// </summary>
    /// <param name="e"></param>
    protected override void OnKeyDown(KeyEventArgs e)
    {
        // Escape closes the form, and every other key is ignored.
        switch (e.KeyData)
        {
            case Keys.Escape:
                this.Close();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 右键菜单被显示时触发。
    /// </summary>
    /// <param name="sender">触发此事件的对象。</param>
    /// <param name="e"></param>
    private void ContextMenuStrip1_Opening(object sender, CancelEventArgs e)
    {
        // 判断当前窗体是否处于顶层
        bool flag = this.TopMost;
        // The text is recomputed each time the menu opens, so it always matches the current
        // TopMost state.
        if (flag)
        {
            // 将菜单项文本改为取消最前
            toolStripMenuItem6.Text = "取消最前";
        }
        else
        {
            // 否则将菜单项文本改为最前显示
            toolStripMenuItem6.Text = "最前显示";
        }

    }

    /// <summary>
    /// 菜单项最前显示点击时触发。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void TopMostMenuItem_Click(object sender, EventArgs e)
    {
        // Only the flag changes here; the Opening handler relabels this item the next time the
        // menu opens.
        this.TopMost = !this.TopMost;
    }

    /// <summary>
    /// 菜单项复制图片点击时触发。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BackgroundMenuItem_Click(object sender, EventArgs e)
    {
        // 判断菜单项文本是否为：复制图片
        if (toolStripMenuItem5.Text == "复制图片")
        {
            // 改变文本为：恢复原色
            toolStripMenuItem5.Text = "恢复原色";
            // The menu text is the only record of the toggle state; this branch restores the same
            // Resources2 bitmap that InitializeComponent sets as the starting background.
            BackgroundImage = Resources2.GetBitmap08();
        }
        else
        {
            // 否则改变文本为：复制图片
            toolStripMenuItem5.Text = "复制图片";
            // With the background cleared, only the picture box is drawn over the transparent
            // BackColor.
            BackgroundImage = null;
        }
    }

    /// <summary>
    /// 关闭窗体。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CloseMenuItem_Click(object sender, EventArgs e)
    {
        // 回收内存
        GC.Collect();
        // Close goes through the same path as Escape and double-click, so FormClosed still removes
        // the handle from OverlayState.
        this.Close();
    }

    /// <summary>
    /// 保存图片。
    /// </summary>
    /// <param name="image"></param>
    private void 保存图片(Image image)
    {
        // 定义保存的时间格式
        string filetime = DateTime.Now.ToString("yyyy年MM月dd日ss秒fff毫秒");
        // dateTime starts null and string concatenation treats null as empty, so the loop yields
        // filetime with every '/', ':' and space dropped; the first two are not valid in Windows
        // file names.
        string dateTime = null;
        foreach (char c in filetime)
        {
            if (c != '/' && c != ':' && c != ' ')
            {
                dateTime += c.ToString();
            }
        }
        // 设置保存文件的文件类型为图片文件，如JPG
        sfd.Filter = "JPG(*.jpg)|*.jpg|PNG(*.png)|*.png|BMP(*.bmp)|*.bmp|GIF(*.gif)|*.gif";
        // 设置文件名为当前文件的保存目录加上当前的时间戳
        sfd.Title = "保存截图";
        // The suggested name is the OverlayState caption used as a folder, followed by the
        // timestamp, with no extension.
        sfd.FileName = OverlayState.GetCaption() + @"\" + dateTime;
        sfd.FilterIndex = 0;
        WindowHelper.SetTopMost(this);
        bool b = sfd.ShowDialog() == DialogResult.OK;
        if (b)
        {
            // Path.GetExtension returns the extension with its leading dot, or an empty string
            // when there is none; with an empty string nothing is saved.
            string 文件扩展名 = System.IO.Path.GetExtension(sfd.FileName);

            // PNG is the fallback. The switch is case-sensitive, so ".JPG" or ".GIF" are saved as
            // PNG.
            ImageFormat 保存格式 = ImageFormat.Png;

            // 根据文件扩展名字，设置文件具体保存格式
            if (文件扩展名 != string.Empty)
            {
                // For example, shot.bmp gives ".bmp" and ImageFormat.Bmp, while shot.webp falls to
                // the default and is written as PNG data under the .webp name.
                switch (文件扩展名)
                {
                    #region JPG格式
                    case ".jpg":
                        保存格式 = ImageFormat.Jpeg;
                        break;
                    #endregion

                    #region BMP格式
                    case ".bmp":
                        保存格式 = ImageFormat.Bmp;
                        break;
                    #endregion

                    #region PNG格式
                    case ".png":
                        保存格式 = ImageFormat.Png;
                        break;
                    #endregion

                    #region GIF格式
                    case ".gif":
                        保存格式 = ImageFormat.Gif;
                        break;
                    #endregion

                    default:
                        保存格式 = ImageFormat.Png;
                        break;
                }
                // 使用具体的文件扩展名，并利用Save方法保存图像
                DrawingExtensions.SaveImage(image, sfd.FileName, 保存格式);
            }
        }
    }



    /// <summary>
    /// 保存图片。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SaveImageMenuItem_Click(object sender, EventArgs e)
    {
        // Saves the picture box's image, which is the image passed to the constructor, not the
        // form's background bitmap.
        this.保存图片(this.pb.BackgroundImage);
    }

    /// <summary>
    /// 添加双击事件。
    /// </summary>
    /// <param name="handler"></param>
    public void AddDoubleClickHandler(DoubleClickHandler handler)
    {
        // Lock-free add: combine the handler with a snapshot and publish it with CompareExchange.
        // If another thread changed the field in between, CompareExchange returns the newer value
        // and the loop retries with it, so no concurrent change is lost.
        DoubleClickHandler handler2;
        DoubleClickHandler current = this.FormAmplificationClosed;
        do
        {
            handler2 = current;
            DoubleClickHandler value = (DoubleClickHandler)System.Delegate.Combine(handler2, handler);
            current = System.Threading.Interlocked.CompareExchange(ref this.FormAmplificationClosed, value, handler2);
        } while (current != handler2);
    }

    /// <summary>
    /// 移除双击事件。
    /// </summary>
    /// <param name="handler"></param>
    public void RemoveDoubleClickHandler(DoubleClickHandler handler)
    {
        // Uses the same retry loop as AddDoubleClickHandler, with Delegate.Remove. Removing a
        // handler that is not in the list leaves the field unchanged, and removing the last one
        // sets it to null.
        DoubleClickHandler handler2;
        DoubleClickHandler current = this.FormAmplificationClosed;
        do
        {
            handler2 = current;
            DoubleClickHandler value = (DoubleClickHandler)System.Delegate.Remove(handler2, handler);
            current = System.Threading.Interlocked.CompareExchange<DoubleClickHandler>(ref this.FormAmplificationClosed, value, handler2);
        } while (current != handler2);
    }

    /// <summary>
    /// 重写WndProc方法。
    /// </summary>
    /// <param name="m"></param>
    protected override void WndProc(ref Message m)
    {
        // 检测系统消息类型是否为双击事件
        if (m.Msg == 0x0203)
        {
            // The arguments report the left button and two clicks. The position is taken from
            // Control.MousePosition in screen coordinates, not from the message.
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 2, MousePosition.X, MousePosition.Y, 0);
            if (FormAmplificationClosed != null)
            {
                FormAmplificationClosed(this, e);
            }
        }
        else
        {
            // Only the double-click message is kept from base.WndProc; every other message gets
            // normal processing.
            base.WndProc(ref m);
        }
    }

    /// <summary>
    /// 关闭窗体。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Closeform(object sender, MouseEventArgs e)
    {
        // 回收内存
        GC.Collect();
        // Shares the close path of the 关闭 menu item; its signature matches DoubleClickHandler, so
        // the constructor can register it.
        this.Close();
    }

    /// <summary>
    /// 释放资源文件。
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// UI布局实现方法。
    /// </summary>
    private void InitializeComponent()
    {
        this.contextMenuStrip1 = new DSkin.Controls.DSkinContextMenuStrip();
        this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
        this.pb = new DSkin.DirectUI.DuiPictureBox();
        this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.contextMenuStrip1.SuspendLayout();
        this.SuspendLayout();
        // 
        // contextMenuStrip1
        // 
        this.contextMenuStrip1.AllowDrop = true;
        this.contextMenuStrip1.Arrow = System.Drawing.Color.Black;
        this.contextMenuStrip1.Back = System.Drawing.Color.White;
        this.contextMenuStrip1.BackRadius = 4;
        this.contextMenuStrip1.Base = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
        this.contextMenuStrip1.CheckedImage = null;
        this.contextMenuStrip1.DropDownImageSeparator = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
        this.contextMenuStrip1.Fore = System.Drawing.Color.Black;
        this.contextMenuStrip1.HoverFore = System.Drawing.Color.Black;
        this.contextMenuStrip1.ItemAnamorphosis = false;
        this.contextMenuStrip1.ItemBorder = System.Drawing.Color.Silver;
        this.contextMenuStrip1.ItemBorderShow = true;
        this.contextMenuStrip1.ItemHover = System.Drawing.Color.Transparent;
        this.contextMenuStrip1.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
        this.contextMenuStrip1.ItemRadius = 4;
        this.contextMenuStrip1.ItemRadiusStyle = DSkin.Common.RoundStyle.None;
        this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripMenuItem1,
        this.toolStripMenuItem3,
        this.toolStripMenuItem4,
        this.toolStripSeparator3,
        this.toolStripMenuItem6,
        this.toolStripMenuItem5});
        this.contextMenuStrip1.ItemSplitter = System.Drawing.Color.Silver;
        this.contextMenuStrip1.Name = "contextMenuStrip1";
        this.contextMenuStrip1.RadiusStyle = DSkin.Common.RoundStyle.All;
        this.contextMenuStrip1.ShowCheckMargin = true;
        this.contextMenuStrip1.ShowImageMargin = false;
        this.contextMenuStrip1.Size = new System.Drawing.Size(181, 142);
        this.contextMenuStrip1.SkinAllColor = true;
        this.contextMenuStrip1.TitleAnamorphosis = false;
        this.contextMenuStrip1.TitleColor = System.Drawing.Color.WhiteSmoke;
        this.contextMenuStrip1.TitleRadius = 4;
        this.contextMenuStrip1.TitleRadiusStyle = DSkin.Common.RoundStyle.All;
        this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStrip1_Opening);
        // 
        // toolStripMenuItem1
        // 
        this.toolStripMenuItem1.Name = "toolStripMenuItem1";
        this.toolStripMenuItem1.Size = new System.Drawing.Size(125, 22);
        this.toolStripMenuItem1.Text = "关闭";
        this.toolStripMenuItem1.Click += new System.EventHandler(this.CloseMenuItem_Click);
        // 
        // toolStripMenuItem3
        // 
        this.toolStripMenuItem3.Name = "toolStripMenuItem3";
        this.toolStripMenuItem3.Size = new System.Drawing.Size(125, 22);
        this.toolStripMenuItem3.Text = "复制颜色值";
        this.toolStripMenuItem3.Click += new System.EventHandler(this.ToolStripMenuItem3_Click);
        // 
        // toolStripMenuItem4
        // 
        this.toolStripMenuItem4.Name = "toolStripMenuItem4";
        this.toolStripMenuItem4.Size = new System.Drawing.Size(125, 22);
        this.toolStripMenuItem4.Text = "保存图片";
        this.toolStripMenuItem4.Click += new System.EventHandler(this.ToolStripMenuItem4_Click);
        // 
        // toolStripMenuItem6
        // 
        this.toolStripMenuItem6.Name = "toolStripMenuItem6";
        this.toolStripMenuItem6.Size = new System.Drawing.Size(125, 22);
        this.toolStripMenuItem6.Text = "取消最前";
        this.toolStripMenuItem6.Click += new System.EventHandler(this.TopMostMenuItem_Click);
        // 
        // toolStripMenuItem5
        // 
        this.toolStripMenuItem5.Name = "toolStripMenuItem5";
        this.toolStripMenuItem5.Size = new System.Drawing.Size(125, 22);
        this.toolStripMenuItem5.Text = "恢复原色";
        this.toolStripMenuItem5.Click += new System.EventHandler(this.BackgroundMenuItem_Click);
        // 
        // pb
        // 
        this.pb.AutoSize = false;
        this.pb.DesignModeCanMove = false;
        this.pb.DesignModeCanResize = false;
        this.pb.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pb.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.pb.Images = null;
        this.pb.Location = new System.Drawing.Point(0, 0);
        this.pb.Margin = new System.Windows.Forms.Padding(4);
        this.pb.Name = "pb";
        this.pb.Size = new System.Drawing.Size(185, 162);
        this.pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        // 
        // toolStripSeparator3
        // 
        this.toolStripSeparator3.Name = "toolStripSeparator3";
        this.toolStripSeparator3.Size = new System.Drawing.Size(177, 6);
        // 
        // ImageViewForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.BackColor = System.Drawing.Color.Transparent;
        this.BackgroundImage = Resources2.GetBitmap08();
        this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
        this.ClientSize = new System.Drawing.Size(185, 162);
        this.ContextMenuStrip = this.contextMenuStrip1;
        this.ControlBox = false;
        this.DUIControls.Add(this.pb);
        this.Name = "ColorPickForm";
        this.ShowShadow = false;
        this.SudokuDrawBackImage = true;
        this.SudokuPartitionWidth = new System.Windows.Forms.Padding(10);
        this.SystemButtonsGap = 5;
        this.SystemButtonsOffset = new System.Drawing.Point(15, 22);
        this.TopMost = true;
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ImageViewForm_FormClosed);
        this.Load += new System.EventHandler(this.ImageViewForm_Load);
        this.Shown += new System.EventHandler(this.ImageViewForm_Shown);
        this.contextMenuStrip1.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    private void ImageViewForm_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Wired to the 复制颜色值 menu item; it hands RenderSettings.GetLabel() to
    /// ShellExtensions.InvokeOnUiAction.
    /// </summary>
    private void ToolStripMenuItem3_Click(object sender, System.EventArgs e)
    {
        ShellExtensions.InvokeOnUiAction(RenderSettings.GetLabel());
    }

    /// <summary>
    /// Wired to the 保存图片 menu item; it passes RenderSettings.GetCaption() in the same way.
    /// </summary>
    private void ToolStripMenuItem4_Click(object sender, EventArgs e)
    {
        ShellExtensions.InvokeOnUiAction(RenderSettings.GetCaption());
    }

    private void ImageViewForm_Shown(object sender, EventArgs e)
    {
        // The handle is added in Shown and removed in FormClosed, so OverlayState's handle list
        // holds this form only while it is open.
        OverlayState.GetHandles().Add(Handle);
    }

    private void ImageViewForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        // Handle is still valid during FormClosed, so the value added in Shown is the one removed
        // here.
        OverlayState.GetHandles().Remove(this.Handle);
    }
}
