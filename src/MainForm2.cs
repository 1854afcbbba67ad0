using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class MainForm2 : Form
{
	/// <summary>
	/// Dialog asking for an account and a password. The state object wires the confirm button,
	/// while Cancel is handled on the form itself.
	/// </summary>
	public MainForm2()
	{
		// FormState is nested, so it may call this form's private setters through Owner; Owner
		// must be set before any click can arrive.
		FormState l = new MainForm2.FormState();
		l.Owner = this;
		ControlFactory.InitDialog(this, "请输入Bearer", 360, 260);
		RoundedPanel panel = new RoundedPanel();
		panel.BackColor = ControlFactory.PanelColor;
		panel.SetCornerRadius(DpiHelper.ScaleByDpi(12));
		panel.Size = new Size(DpiHelper.ScaleByDpi(310), DpiHelper.ScaleByDpi(195));
		panel.Location = new Point(DpiHelper.ScaleByDpi(20), DpiHelper.ScaleByDpi(15));
		base.Controls.Add(panel);
		// The out arguments fill the state's boxes, which OnConfirmClick reads when the confirm
		// button is clicked.
		panel.Controls.Add(ControlFactory.CreateTextBox("账号：", 20, 20, 270, out l.FirstBox, true));
		panel.Controls.Add(ControlFactory.CreateTextBox("密码：", 20, 75, 270, out l.SecondBox, true));
		// Both rows end at x=290: the boxes run 20+270, the buttons 20+130 and 160+130 with a 10
		// gap between them.
		l.ConfirmButton = ControlFactory.CreatePrimaryButton("确定", 20, 135, 130, 40);
		ActionButton value = ControlFactory.CreateButton("取消", 160, 135, 130);
		panel.Controls.Add(l.ConfirmButton);
		panel.Controls.Add(value);
		l.ConfirmButton.Click += l.OnConfirmClick;
		value.Click += this.OnCancelClick;
	}

	/// <summary>
	/// Stays empty until the confirm button is clicked.
	/// </summary>
	public string GetFirstInput()
	{
		return this.firstInput;
	}

	private void SetFirstInput(string l)
	{
		this.firstInput = l;
	}

	public string GetSecondInput()
	{
		return this.secondInput;
	}

	private void SetSecondInput(string l)
	{
		this.secondInput = l;
	}

	/// <summary>
	/// Only the confirm handler sets this, so closing the window any other way leaves it false.
	/// </summary>
	public bool IsAccepted()
	{
		return this.accepted;
	}

	private void SetAccepted(bool l)
	{
		this.accepted = l;
	}

	/// <summary>
	/// Closing from here never calls SetAccepted or the input setters, so IsAccepted stays false
	/// and both inputs stay empty.
	/// </summary>
	private void OnCancelClick(object l, EventArgs m)
	{
		this.Close();
	}

	/// <summary>
	/// Hidden from debugger variable windows; the values stay readable through the getters.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string firstInput = string.Empty;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string secondInput = string.Empty;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool accepted = false;

	private sealed partial class FormState
	{
		public FormState()
		{
		}

		public PlaceholderTextBox FirstBox;

		public PlaceholderTextBox SecondBox;

		public ActionButton ConfirmButton;

		public MainForm2 Owner;
	}
}
