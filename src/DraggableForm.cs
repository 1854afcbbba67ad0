/*
 * Provides two window helpers: an event-argument type that carries a message string and a handled
 * flag, and a skinned form that the user moves by dragging with the left mouse button. A left
 * press records where the form was grabbed, each mouse move during a drag repositions the form,
 * and releasing the button or losing focus ends the drag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Forms;

public sealed class MessageEventArgs2 : EventArgs
{
    private string message = string.Empty;
    /// <summary>
    /// Starts false and changes only through SetHandled.
    /// </summary>
    private bool handled = false;
    public MessageEventArgs2(string message_)
    {
        message = message_;
    }
    public string GetMessage()
    {
        string result = message;
        return result;
    }
    public bool IsHandled()
    {
        bool result = handled;
        return result;
    }
    public void SetHandled(bool handled_)
    {
        handled = handled_;
    }
}

/// <summary>
/// 可通过鼠标拖动的窗口
/// </summary>
public class DraggableForm : DSkinForm
{
    private bool isDrag;
    /// <summary>
    /// Holds the press position in client coordinates, negated; it is added to the screen cursor
    /// position to get the new Location.
    /// </summary>
    private Point mouseOff;

    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// 通过鼠标按下方式移动窗口
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            // For example, a press at (30, 10) stores (-30, -10); with the cursor later at screen
            // (500, 400), OnMouseMove sets Location to (470, 390), so the grabbed point stays
            // under the cursor.
            mouseOff = new Point(-e.X, -e.Y);
            isDrag = true;//说明现在是拖动时间
        }
        base.OnMouseDown(e);
    }

    /// <summary>
    /// 点击窗口拉动，鼠标滑动，切换新的位置
    /// </summary>
    protected override void OnMouseMove(MouseEventArgs e)
    {
        if (isDrag)
        {
            Point point = Control.MousePosition;
            point.Offset(mouseOff.X, mouseOff.Y);
            this.Location = point;
        }
        base.OnMouseMove(e);
    }
    /// <summary>
    /// 鼠标抬起，结束拖动
    /// </summary>
    protected override void OnMouseUp(MouseEventArgs e)
    {
        if (isDrag)
        {
            isDrag = false;
        }
        base.OnMouseUp(e);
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
        this.SuspendLayout();
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CanResize = false;
        this.ClientSize = new System.Drawing.Size(234, 159);
        this.DoubleClickMaximized = false;
        this.DragChangeBackImage = false;
        this.EnableAnimation = false;
        this.MoveMode = DSkin.Forms.MoveModes.None;
        this.Name = "OCR_QR";
        this.ShadowColor = System.Drawing.Color.Silver;
        this.ShadowWidth = 3;
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.ShowShadow = true;
        this.ShowSystemButtons = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.Text = "";
        this.ResumeLayout(false);

    }

    /// <summary>
    /// 窗体构造的初始化函数
    /// </summary>
    public DraggableForm()
    {
        InitializeComponent();

        // Clears isDrag when focus leaves, which ends a drag that never receives a matching
        // OnMouseUp on this form.
        this.LostFocus += DraggableForm_LostFocus;
    }

    /// <summary>
    /// 窗口失去焦点时结束拖动
    /// </summary>
    private void DraggableForm_LostFocus(object sender, EventArgs e)
    {
        this.isDrag = false;
    }
}
