/*
 * Hosts a DuiButton docked to fill the control and keeps two handler lists, one for clicks and one
 * for state changes, which callers add to and remove from and which OnClicked and OnStateChanged
 * invoke. The lists are updated without locks, so adds and removes on different threads do not
 * lose each other's changes.
 */
using DSkin.DirectUI;
using System;
using System.Collections.Generic;

public sealed class ScriptButton : DuiBaseControl
{
    private DuiButton button;

    // 点击事件的处理程序
    private ClickHandler clicked;

    /// <summary>
    /// The new combined delegate is stored only if the field still holds the snapshot it was built
    /// from; if another thread changed the field first, CompareExchange returns the newer value and
    /// the loop retries with it.
    /// </summary>
    public void AddClicked(ClickHandler handler)
    {
        ClickHandler current = this.clicked;
        ClickHandler previous;
        do
        {
            previous = current;
            ClickHandler value = (ClickHandler)System.Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<ClickHandler>(ref this.clicked, value, previous);
        }
        while (current != previous);
    }

    /// <summary>
    /// Uses the same retry loop, but Delegate.Remove drops the last matching handler; a handler
    /// that isn't present leaves the list unchanged, and removing the only one sets the field to
    /// null.
    /// </summary>
    public void RemoveClicked(ClickHandler handler)
    {
        ClickHandler current = this.clicked;
        ClickHandler previous;
        do
        {
            previous = current;
            ClickHandler value = (ClickHandler)System.Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<ClickHandler>(ref this.clicked, value, previous);
        }
        while (current != previous);
    }

    /// <summary>
    /// Calls every click handler with a null sender and empty arguments, and does nothing when none
    /// are registered.
    /// </summary>
    public void OnClicked()
    {
        if (this.clicked != null)
        {
            this.clicked(null, System.EventArgs.Empty);
        }
    }

    // 状态变化事件的处理程序
    private StateChangedHandler stateChanged;

    /// <summary>
    /// Uses the same lock-free pattern as the click list.
    /// </summary>
    public void AddStateChanged(StateChangedHandler handler)
    {
        StateChangedHandler current = this.stateChanged;
        StateChangedHandler previous;
        do
        {
            previous = current;
            StateChangedHandler value = (StateChangedHandler)System.Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<StateChangedHandler>(ref this.stateChanged, value, previous);
        }
        while (current != previous);
    }

    public void RemoveStateChanged(StateChangedHandler handler)
    {
        StateChangedHandler current = this.stateChanged;
        StateChangedHandler previous;
        do
        {
            previous = current;
            StateChangedHandler value = (StateChangedHandler)System.Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<StateChangedHandler>(ref this.stateChanged, value, previous);
        }
        while (current != previous);
    }

    public void OnStateChanged()
    {
        if (this.stateChanged != null)
        {
            this.stateChanged(null, System.EventArgs.Empty);
        }
    }

    public string customScript;
    public string Custom_script
    {
        get { return this.customScript; }
        set { this.customScript = value; }
    }

    public ScriptButton()
    {
        this.InitializeComponent();
    }

    #region 组件设计器生成的代码

    /// <summary> 
    /// 设计器支持所需的方法 - 不要修改
    /// 使用代码编辑器修改此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
        this.button = new DuiButton();
        this.SuspendLayout();
        // 
        // button
        // 
        this.button.AdaptImage = false;
        this.button.BaseColor = System.Drawing.Color.Transparent;
        this.button.ButtonStyle = DSkin.DirectUI.ButtonStyles.TextButton;
        this.button.DesignModeCanMove = false;
        this.button.DesignModeCanResize = false;
        this.button.Dock = System.Windows.Forms.DockStyle.Fill;
        this.button.Font = new System.Drawing.Font("微软雅黑", 10F);
        this.button.HoverColor = System.Drawing.Color.Transparent;
        this.button.Location = new System.Drawing.Point(0, 0);
        this.button.Name = "duiButton1";
        this.button.PressColor = System.Drawing.Color.Transparent;
        this.button.RoundStyle = DSkin.Common.RoundStyle.None;
        this.button.Size = new System.Drawing.Size(221, 35);
        this.button.Text = "精简付款";
        this.button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // ScriptButton
        // 
        this.BackColor = System.Drawing.Color.White;
        this.Borders.AllColor = System.Drawing.Color.LightGray;
        this.Borders.BottomColor = System.Drawing.Color.LightGray;
        this.Borders.LeftColor = System.Drawing.Color.LightGray;
        this.Borders.LeftWidth = 0;
        this.Borders.RightColor = System.Drawing.Color.LightGray;
        this.Borders.RightWidth = 0;
        this.Borders.TopColor = System.Drawing.Color.LightGray;
        this.Borders.TopWidth = 0;
        this.Controls.Add(this.button);
        this.IsMoveParentPaint = false;
        this.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
        this.Size = new System.Drawing.Size(301, 35);
        this.Load += new System.EventHandler(this.ScriptButton_Load);
        this.ResumeLayout();

    }

    #endregion

    private void ScriptButton_Load(object sender, EventArgs e)
    {

    }

    public delegate void StateChangedHandler(object sender, EventArgs e);

    public delegate void ClickHandler(object sender, EventArgs e);
}
