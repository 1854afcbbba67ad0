/*
 * A row control with a text label button on the left and three icon buttons docked to the right.
 * Mouse-up on btnCus raises the action event, and mouse-up on btnRemove raises the read event
 * unless IsRead is set. Mouse-down on btnIsEnable flips IsEnable and swaps its icon. Setting
 * IsRead to true locks the row enabled and drops btnRemove from the layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

public sealed partial class ActionBar : DSkin.DirectUI.DuiBaseControl
{
	private DSkin.DirectUI.DuiButton btnRemove;
	private DSkin.DirectUI.DuiButton btnCus;
	private DSkin.DirectUI.DuiButton btnIsEnable;
	private DSkin.DirectUI.DuiButton duiLabel1;

	/// <summary>
	/// These public backing fields can be written directly, but doing so for EnabledFlag or
	/// ReadFlag skips the icon and layout changes that the IsEnable and IsRead setters make.
	/// </summary>
	public string CustomScriptText;
	public bool EnabledFlag;
	public bool ReadFlag;

	public ActionBar()
	{
		this.InitializeComponent();
		this.btnCus.MouseUp += this.DuiButton2_MouseUp;
		this.btnRemove.MouseUp += this.DuiButton3_MouseUp;
	}

				/// <summary>
				/// Subscribers go through the Add and Remove methods. The Raise methods call them
				/// with a null sender and EventArgs.Empty, and do nothing when no handler is
				/// attached.
				/// </summary>
				private event ActionHandler OnCusAN;

				private event ReadHandler OnRemoveAN;

	public void AddActionHandler(ActionHandler handler)
	{
		this.OnCusAN += handler;
	}

	public void RemoveActionHandler(ActionHandler handler)
	{
		this.OnCusAN -= handler;
	}

	public void RaiseAction()
	{
		bool flag = this.OnCusAN != null;
		if (flag)
		{
			this.OnCusAN(null, EventArgs.Empty);
		}
	}

	public void AddReadHandler(ReadHandler handler)
	{
		this.OnRemoveAN += handler;
	}

	public void RemoveReadHandler(ReadHandler handler)
	{
		this.OnRemoveAN -= handler;
	}
		
	public void RaiseRead()
	{
		bool flag = this.OnRemoveAN != null;
		if (flag)
		{
			this.OnRemoveAN(null, EventArgs.Empty);
		}
	}

		/// <summary>
		/// 按钮文本
		/// </summary>
				public string Text
	{
		get
		{
			return this.duiLabel1.Text;
		}
		set
		{
			// Control.Invoke runs ApplyText on the main form's UI thread and waits for it, so the
			// label write happens on that thread whichever thread sets Text.
			SharedState.GetMainForm().Invoke(new Action(new TextUpdateContext { Owner = this, NewText = value
			}.ApplyText));
		}
	}

		/// <summary>
		/// 自定义安装脚本
		/// </summary>
				public string Custom_script
	{
		get
		{
			return this.CustomScriptText;
		}
		set
		{
			this.CustomScriptText = value;
		}
	}

	/// <summary>
	/// The design layout in a 301 by 32 row puts the label at x 0 to 171, btnCus at 171 to 211,
	/// btnIsEnable at 211 to 251 and btnRemove at 251 to 291.
	/// </summary>
	private void InitializeComponent()
	{
		this.btnRemove = new DSkin.DirectUI.DuiButton();
		this.btnCus = new DSkin.DirectUI.DuiButton();
		this.duiLabel1 = new DSkin.DirectUI.DuiButton();
		this.btnIsEnable = new DSkin.DirectUI.DuiButton();
		base.SuspendLayout();
		this.btnRemove.BaseColor = Color.Transparent;
		this.btnRemove.ButtonBorderColor = Color.Transparent;
		this.btnRemove.ButtonBorderWidth = 0;
		this.btnRemove.ButtonStyle = DSkin.DirectUI.ButtonStyles.Custorm;
		this.btnRemove.DesignModeCanMove = false;
		this.btnRemove.DesignModeCanResize = false;
		this.btnRemove.Dock = DockStyle.Right;
		this.btnRemove.Font = new Font(StringTable.ays(1503817999), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
		this.btnRemove.HoverColor = Color.FromArgb(224, 224, 224);
		this.btnRemove.Image = Resources2.GetBitmap06();
		this.btnRemove.ImageAlign = ContentAlignment.MiddleCenter;
		this.btnRemove.ImageSize = new Size(20, 20);
		this.btnRemove.Location = new Point(251, 0);
		this.btnRemove.Margin = new Padding(0, 0, 10, 0);
		this.btnRemove.Name = StringTable.ays(1503800505);
		this.btnRemove.PressColor = Color.Empty;
		this.btnRemove.RoundStyle = DSkin.Common.RoundStyle.None;
		this.btnRemove.Size = new Size(40, 32);
		this.btnRemove.TextAlign = ContentAlignment.MiddleCenter;
		this.btnRemove.ToolTip = StringTable.ays(1503815873);
		this.btnRemove.MouseDown += this.btnRemove_MouseDown;
		this.btnCus.BaseColor = Color.Transparent;
		this.btnCus.ButtonBorderColor = Color.Transparent;
		this.btnCus.ButtonBorderWidth = 0;
		this.btnCus.ButtonStyle = DSkin.DirectUI.ButtonStyles.Custorm;
		this.btnCus.DesignModeCanMove = false;
		this.btnCus.DesignModeCanResize = false;
		this.btnCus.Dock = DockStyle.Right;
		this.btnCus.Font = new Font(StringTable.ays(1503817999), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
		this.btnCus.HoverColor = Color.FromArgb(224, 224, 224);
		this.btnCus.Image = Resources2.GetBitmap07();
		this.btnCus.ImageAlign = ContentAlignment.MiddleCenter;
		this.btnCus.ImageSize = new Size(20, 20);
		this.btnCus.Location = new Point(171, 0);
		this.btnCus.Name = StringTable.ays(1503800502);
		this.btnCus.PressColor = Color.Empty;
		this.btnCus.RoundStyle = DSkin.Common.RoundStyle.None;
		this.btnCus.Size = new Size(40, 32);
		this.btnCus.TextAlign = ContentAlignment.MiddleCenter;
		this.btnCus.ToolTip = StringTable.ays(1503800449);
		this.duiLabel1.BaseColor = Color.Transparent;
		this.duiLabel1.ButtonStyle = DSkin.DirectUI.ButtonStyles.Custorm;
		this.duiLabel1.DesignModeCanMove = false;
		this.duiLabel1.DesignModeCanResize = false;
		this.duiLabel1.Dock = DockStyle.Fill;
		this.duiLabel1.Font = new Font(StringTable.ays(1503818032), 10f);
		this.duiLabel1.HoverColor = Color.Transparent;
		this.duiLabel1.Location = new Point(0, 0);
		this.duiLabel1.Name = StringTable.ays(1503800476);
		this.duiLabel1.PressColor = Color.Transparent;
		this.duiLabel1.RoundStyle = DSkin.Common.RoundStyle.None;
		this.duiLabel1.Size = new Size(171, 32);
		this.duiLabel1.Text = StringTable.ays(1503800552);
		this.duiLabel1.TextAlign = ContentAlignment.MiddleLeft;
		this.btnIsEnable.BackColor = Color.White;
		this.btnIsEnable.ButtonBorderColor = Color.Transparent;
		this.btnIsEnable.ButtonBorderWidth = 0;
		this.btnIsEnable.ButtonStyle = DSkin.DirectUI.ButtonStyles.Custorm;
		this.btnIsEnable.DesignModeCanMove = false;
		this.btnIsEnable.DesignModeCanResize = false;
		this.btnIsEnable.Dock = DockStyle.Right;
		this.btnIsEnable.Font = new Font(StringTable.ays(1503817999), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
		this.btnIsEnable.HoverColor = Color.FromArgb(224, 224, 224);
		this.btnIsEnable.Image = Resources2.GetBitmap03();
		this.btnIsEnable.ImageAlign = ContentAlignment.MiddleCenter;
		this.btnIsEnable.ImageSize = new Size(22, 22);
		this.btnIsEnable.Location = new Point(211, 0);
		this.btnIsEnable.Name = StringTable.ays(1503800551);
		this.btnIsEnable.PressColor = Color.Empty;
		this.btnIsEnable.RoundStyle = DSkin.Common.RoundStyle.None;
		this.btnIsEnable.Size = new Size(40, 32);
		this.btnIsEnable.TextAlign = ContentAlignment.MiddleCenter;
		this.btnIsEnable.ToolTip = StringTable.ays(1503800449);
		this.btnIsEnable.MouseDown += this.btnIsEnable_MouseDown;
		this.BackColor = Color.White;
		base.Borders.AllColor = Color.LightGray;
		base.Borders.BottomColor = Color.LightGray;
		base.Borders.LeftColor = Color.LightGray;
		base.Borders.LeftWidth = 0;
		base.Borders.RightColor = Color.LightGray;
		base.Borders.RightWidth = 0;
		base.Borders.TopColor = Color.LightGray;
		base.Borders.TopWidth = 0;
		this.Controls.Add(this.btnRemove);
		this.Controls.Add(this.btnIsEnable);
		this.Controls.Add(this.btnCus);
		this.Controls.Add(this.duiLabel1);
		base.IsMoveParentPaint = false;
		base.Margin = new Padding(6, 0, 6, 0);
		this.Size = new Size(301, 32);
		this.Load += this.RunEnvironnmentInfo_Load;
		base.ResumeLayout();
	}

	/// <summary>
	/// Each icon is set to a DPI-scaled 22, and each width is scaled from its current value, so a
	/// second run would scale the widths again.
	/// </summary>
	private void RunEnvironnmentInfo_Load(object sender, EventArgs e)
	{
		this.btnCus.ImageSize = new Size(DpiHelper.ScaleByDpi(22), DpiHelper.ScaleByDpi(22));
		this.btnCus.Width = DpiHelper.ScaleByDpi(this.btnCus.Width);
		this.btnRemove.ImageSize = new Size(DpiHelper.ScaleByDpi(22), DpiHelper.ScaleByDpi(22));
		this.btnRemove.Width = DpiHelper.ScaleByDpi(this.btnRemove.Width);
		this.btnIsEnable.ImageSize = new Size(DpiHelper.ScaleByDpi(22), DpiHelper.ScaleByDpi(22));
		this.btnIsEnable.Width = DpiHelper.ScaleByDpi(this.btnIsEnable.Width);
		this.btnRemove.Margin = new Padding(0, 0, DpiHelper.ScaleByDpi(10), 0);
		this.btnIsEnable.ToolTip = StringTable.ays(1503800564);
	}

		/// <summary>
		/// 是否启用
		/// </summary>
				public bool IsEnable
	{
		get
		{
			return this.EnabledFlag;
		}
		set
		{
			this.EnabledFlag = value;
			bool flag = value;
			if (flag)
			{
				this.btnIsEnable.Image = Resources2.GetBitmap03();
			}
			else
			{
				this.btnIsEnable.Image = Resources2.GetBitmap04();
			}
		}
	}

		/// <summary>
		/// 已读则禁用删除
		/// </summary>
				public bool IsRead
	{
		get
		{
			return this.ReadFlag;
		}
		set
		{
			this.ReadFlag = value;
			bool flag = value;
			if (flag)
			{
				// Marking the row read forces IsEnable true and rebuilds Controls without
				// btnRemove. The 10-unit right margin moves to btnIsEnable, which is now
				// rightmost. Setting the property to false only stores the flag.
				this.duiLabel1.ForeColor = Color.FromArgb(32, 145, 255);
				this.btnIsEnable.Margin = new Padding(0, 0, DpiHelper.ScaleByDpi(10), 0);
				this.IsEnable = true;
				this.Controls.Clear();
				this.Controls.Add(this.btnIsEnable);
				this.Controls.Add(this.btnCus);
				this.Controls.Add(this.duiLabel1);
			}
		}
	}

	private void btnRemove_MouseDown(object sender, DuiMouseEventArgs e)
	{
	}

	private void btnIsEnable_MouseDown(object sender, DuiMouseEventArgs e)
	{
		this.IsEnable = !this.IsEnable;
	}

	private void DuiButton2_MouseUp(object sender, DuiMouseEventArgs e)
	{
		this.RaiseAction();
	}

	private void DuiButton3_MouseUp(object sender, DuiMouseEventArgs e)
	{
		bool flag = !this.IsRead;
		if (flag)
		{
			this.RaiseRead();
		}
	}

	private sealed partial class TextUpdateContext
	{
		public ActionBar Owner;

		public string NewText;

		/// <summary>
		/// Runs on the UI thread and puts the new text on the label button.
		/// </summary>
		internal void ApplyText()
		{
			this.Owner.duiLabel1.Text = this.NewText;
		}
	}

	public delegate void ReadHandler(object sender, EventArgs e);

	public delegate void ActionHandler(object sender, EventArgs e);
}
