/*
 * Borderless, draggable form paired with a ShadowLayer window that sits shadowDepth pixels up and
 * left of it and is twice that depth larger in each dimension. Once the form loads outside the
 * designer, its Shown handler creates and shows the shadow, and the size, move and visibility
 * handlers keep the shadow aligned, sized and shown with the form. Activation sets the shadow to
 * the focus color, and focus loss sets it to the blur color. With auto-sizing on, the shadow
 * follows ContentSize rather than the form's Size.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

public sealed partial class ShadowForm : Form
{
	private bool isDragging;

	private Point dragOffset;

	public ShadowLayer Shadow;

	public bool IsTopMost;

	/// <summary>
	/// Size that the window and shadow take when auto-sizing is on; it is set through
	/// SetContentSize.
	/// </summary>
	public Size ContentSize;

	private sealed partial class ShadowContext
	{
		public Timer Ticker;

		public ShadowForm Host;
	}

	/// <summary>
	/// Chooses what the shadow tracks: false uses the form's Size, true uses ContentSize.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isAutoSized;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private Color shadowColor = Color.Gray;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int shadowDepth = 4;

	/// <summary>
	/// One-shot flag: when set, the next focus loss skips recoloring the shadow and clears the
	/// flag.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool suppressFocusHide = false;

	public bool IsShadowEnabled = true;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private Color focusColor = Color.Gray;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private Color blurColor = Color.Gray;

	private IContainer components = null;

	public bool GetTopMost()
	{
		bool result = IsTopMost;
		return result;
	}

	public void SetTopMost(bool value)
	{
		IsTopMost = value;
		bool flag = Shadow != null;
		if (flag)
		{
			Shadow.TopMost = value;
		}
		TopMost = value;
	}

	public Color GetShadowColor()
	{
		return shadowColor;
	}

	public void SetShadowColor(Color value)
	{
		shadowColor = value;
	}

	public int GetShadowDepth()
	{
		return shadowDepth;
	}

	public void SetShadowDepth(int value)
	{
		shadowDepth = value;
	}

	public bool GetSuppressFocusHide()
	{
		return suppressFocusHide;
	}

	public void SetSuppressFocusHide(bool value)
	{
		suppressFocusHide = value;
	}

	public bool GetShadowEnabled()
	{
		return IsShadowEnabled;
	}

	public void SetShadowEnabled(bool value)
	{
		IsShadowEnabled = value;
		bool flag = Shadow != null;
		if (flag)
		{
			Shadow.UpdateShadow();
		}
	}

	public Color GetFocusColor()
	{
		return focusColor;
	}

	public void SetFocusColor(Color value)
	{
		focusColor = value;
	}

	public Color GetBlurColor()
	{
		return blurColor;
	}

	public void SetBlurColor(Color value)
	{
		blurColor = value;
	}

	public Size GetContentSize()
	{
		Size result = ContentSize;
		return result;
	}

	public void SetContentSize(Size value)
	{
		ContentSize = value;
		// GWL_STYLE (-16): clears WS_THICKFRAME (0x40000) and sets WS_POPUP (0x80000000) before
		// MoveWindow applies the new size.
		int num = NativeWindowMethods.GetWindowLong(Handle, -16);
		num &= -262145;
		num |= int.MinValue;
		NativeWindowMethods.SetWindowLong(Handle, -16, num);
		NativeWindowMethods.MoveWindow(Handle, Left, Top, value.Width, value.Height, bRefresh: true);
		bool flag = Shadow != null;
		if (flag)
		{
			// The shadow is ContentSize plus twice the depth, so 300x200 with depth 4 gives
			// 308x208.
			Shadow.UpdateShadow(new Size(GetContentSize().Width + GetShadowDepth() * 2, GetContentSize().Height + GetShadowDepth() * 2));
		}
	}

	public bool GetIsAutoSized()
	{
		return isAutoSized;
	}

	public void SetIsAutoSized(bool value)
	{
		isAutoSized = value;
	}

	public ShadowForm()
	{
		ShadowContext context = new ShadowContext();
		context.Host = this;
		InitializeComponent();
		SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, value: true);
		// Opacity starts at 0; the 10 ms Ticker and the Shown handler are ShadowContext members
		// that reach this form through Host.
		Opacity = 0.0;
		context.Ticker = new Timer();
		context.Ticker.Interval = 10;
		context.Ticker.Tick += context.OnTick;
		Shown += context.OnShown;
		base.VisibleChanged += OnFormVisibleChanged;
	}

	private void OnFormLoad(object sender, EventArgs e)
	{
		bool flag = !DesignMode;
		if (flag)
		{
			// These handlers are wired only at run time, so the designer never creates a shadow
			// window.
			Shown += OnFormShown;
			SizeChanged += OnFormSizeChanged;
			Move += OnFormMove;
			Activated += OnFormActivated;
		}
	}

	protected override void OnLostFocus(EventArgs e)
	{
		bool flag = GetSuppressFocusHide();
		if (flag)
		{
			SetSuppressFocusHide(false);
		}
		else
		{
			SetShadowColor(GetBlurColor());
			ShowShadow();
		}
		base.OnLostFocus(e);
	}

	protected override void OnMouseDown(MouseEventArgs e)
	{
		bool flag = e.Button == MouseButtons.Left;
		if (flag)
		{
			// Stores the negated client offset of the press. With no border, the client and window
			// origins match, so OnMouseMove can place the form from the screen cursor position.
			dragOffset = new Point(-e.X, -e.Y);
			isDragging = true;
		}
		base.OnMouseDown(e);
	}

	protected override void OnMouseMove(MouseEventArgs e)
	{
		bool flag = isDragging;
		if (flag)
		{
			Point location = Control.MousePosition;
			location.Offset(dragOffset.X, dragOffset.Y);
			// A press at (30, 10) with the cursor at screen (500, 300) moves the form to (470,
			// 290), which keeps the grabbed point under the cursor.
			Location = location;
		}
		base.OnMouseMove(e);
	}

	protected override void OnMouseUp(MouseEventArgs e)
	{
		bool flag = isDragging;
		if (flag)
		{
			isDragging = false;
		}
		base.OnMouseUp(e);
	}

	public void CloseShadow()
	{
		bool flag = Shadow != null;
		if (flag)
		{
			Shadow.Close();
		}
	}

	private void ShowShadow()
	{
		bool flag = Shadow != null;
		if (flag)
		{
			Shadow.Opacity = 1.0;
			Shadow.UpdateShadow();
		}
	}

	private void SyncShadowLocation()
	{
		bool flag = Shadow != null;
		if (flag)
		{
			// Making the shadow the owner keeps this form above it in z-order, since owned windows
			// stay above their owner.
			Owner = Shadow;
			// A form at (100, 100) with depth 4 puts the shadow at (96, 96).
			Shadow.Location = new Point(Left - GetShadowDepth(), Top - GetShadowDepth());
			Shadow.UpdateShadow();
		}
	}

	protected override void Dispose(bool disposing)
	{
		bool flag = disposing && components != null;
		if (flag)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		AutoScaleDimensions = new SizeF(6f, 12f);
		base.AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(284, 261);
		FormBorderStyle = FormBorderStyle.None;
		base.MinimumSize = new Size(1, 1);
		base.Name = StringTable.Get(1503815443);
		Text = StringTable.Get(1503815524);
		Load += OnFormLoad;
		ResumeLayout(performLayout: false);
	}

	private void OnFormVisibleChanged(object sender, EventArgs e)
	{
		bool flag = Shadow != null;
		if (flag)
		{
			// Hides and shows the shadow together with the form.
			Shadow.Visible = base.Visible;
		}
	}

	private void OnFormShown(object sender, EventArgs e)
	{
		SyncShadowLocation();
		// The shadow is created only here, after the load handler has wired this event.
		Shadow = new ShadowLayer(this);
		FormBorderStyle = FormBorderStyle.None;
		ShowInTaskbar = false;
		Shadow.FormBorderStyle = FormBorderStyle.None;
		Shadow.ShowInTaskbar = false;
		Shadow.Shown += OnShadowShown;
		Shadow.Show();
	}

	private void OnShadowShown(object sender, EventArgs e)
	{
		Shadow.TopMost = true;
		bool flag = !GetIsAutoSized();
		if (flag)
		{
			// The shadow takes its size from the form's Size, so a 284x261 form with depth 4 gives
			// a 292x269 shadow.
			Shadow.Size = new Size(Size.Width + GetShadowDepth() * 2, Size.Height + GetShadowDepth() * 2);
		}
		else
		{
			Shadow.UpdateShadow(new Size(GetContentSize().Width + GetShadowDepth() * 2, GetContentSize().Height + GetShadowDepth() * 2));
		}
		Shadow.UpdateShadow();
		SyncShadowLocation();
		TopMost = true;
	}

	private void OnFormSizeChanged(object sender, EventArgs e)
	{
		bool flag = Shadow != null;
		if (flag)
		{
			bool flag2 = !GetIsAutoSized();
			if (flag2)
			{
				Shadow.Size = new Size(Size.Width + GetShadowDepth() * 2, Size.Height + GetShadowDepth() * 2);
			}
			else
			{
				Shadow.UpdateShadow(new Size(GetContentSize().Width + GetShadowDepth() * 2, GetContentSize().Height + GetShadowDepth() * 2));
			}
		}
		SyncShadowLocation();
	}

	private void OnFormMove(object sender, EventArgs e)
	{
		SyncShadowLocation();
	}

	private void OnFormActivated(object sender, EventArgs e)
	{
		SetShadowColor(GetFocusColor());
		ShowShadow();
	}
}
