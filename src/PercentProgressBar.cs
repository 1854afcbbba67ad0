/*
 * Draws a progress bar itself: a thin outlined strip across the middle third of the control,
 * filled in proportion to how far Value sits between Minimum and Maximum. Changes made through
 * UpdateValue notify subscribers. Handlers are added and removed with a lock-free compare-and-swap
 * loop.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

public sealed class PercentProgressBar : ProgressBar
{
	public delegate void ProgressChangedHandler(object sender, EventArgs e);

	[CompilerGenerated]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private ProgressChangedHandler valueChanged;

	/// <summary>
	/// Used only for the outline pen; the fill uses ForeColor and the background uses BackColor.
	/// </summary>
	public Color BarColor = Color.FromArgb(28, 160, 224);

	public PercentProgressBar()
	{
		// UserPaint hands all drawing to OnPaint instead of the native bar, and double buffering
		// keeps repaints from flickering.
		SetStyle(ControlStyles.UserPaint, value: true);
		SetStyle(ControlStyles.AllPaintingInWmPaint, value: true);
		SetStyle(ControlStyles.OptimizedDoubleBuffer, value: true);
	}

	public void AddValueChanged(ProgressChangedHandler Sender)
	{
		ProgressChangedHandler handler = valueChanged;
		while (true)
		{
			ProgressChangedHandler baseValue = handler;
			ProgressChangedHandler value = (ProgressChangedHandler)Delegate.Combine(baseValue, Sender);
			// CompareExchange returns the field's current value. If another thread changed the
			// list after it was read, that value differs from baseValue and the loop combines
			// again, so no concurrent subscription is lost.
			handler = Interlocked.CompareExchange(ref valueChanged, value, baseValue);
			if ((object)handler == baseValue)
			{
				break;
			}
		}
	}

	public void RemoveValueChanged(ProgressChangedHandler Sender)
	{
		ProgressChangedHandler handler = valueChanged;
		while (true)
		{
			ProgressChangedHandler baseValue = handler;
			ProgressChangedHandler value = (ProgressChangedHandler)Delegate.Remove(baseValue, Sender);
			handler = Interlocked.CompareExchange(ref valueChanged, value, baseValue);
			if ((object)handler == baseValue)
			{
				break;
			}
		}
	}

	public void RaiseValueChanged()
	{
		if (valueChanged != null)
		{
			// Handlers receive a null sender, not this control.
			valueChanged(null, EventArgs.Empty);
		}
	}

	public void UpdateValue(int Value)
	{
		// ProgressBar throws for values outside Minimum..Maximum, so the event fires only after an
		// accepted value.
		base.Value = Value;
		RaiseValueChanged();
	}

	public int CurrentValue()
	{
		return base.Value;
	}

	private int GetPercent()
	{
		// The value is clamped into the range. A zero or negative span returns 0 to avoid dividing
		// by zero. Rounding up means any nonzero progress shows: range 0..300 with value 1 gives
		// 1/300 × 100 ≈ 0.33, which becomes 1.
		int num = Maximum - Minimum;
		int num2 = CurrentValue() - Minimum;
		if (num2 < 0)
		{
			num2 = 0;
		}
		if (num2 > num)
		{
			num2 = num;
		}
		if (num <= 0)
		{
			return 0;
		}
		double num3 = (double)num2 / (double)num;
		return (int)Math.Ceiling(num3 * 100.0);
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		Rectangle clientRectangle = ClientRectangle;
		// Middle third: for a 30-pixel-high control the strip starts at y 10 and is 10 high. Width
		// minus one keeps the outline's right edge inside the client area.
		Rectangle r = new Rectangle(clientRectangle.X, clientRectangle.Y + Height / 3, clientRectangle.Width - 1, clientRectangle.Height / 3);
		SolidBrush brush = new SolidBrush(ForeColor);
		try
		{
			Pen pen = new Pen(BarColor);
			try
			{
				SolidBrush brush2 = new SolidBrush(BackColor);
				try
				{
					e.Graphics.FillRectangle(brush2, 0, 0, clientRectangle.Width, clientRectangle.Height);
					double num = (double)GetPercent() / 100.0;
					e.Graphics.DrawRectangle(pen, r);
					// The fill width is scaled by the fraction and then shifted one pixel so it
					// starts inside the outline.
					r.Width = Convert.ToInt32((double)r.Width * num);
					r.Offset(1, 1);
					r = DrawingExtensions.Resize(r, -1, -1);
					e.Graphics.FillRectangle(brush, r);
				}
				finally
				{
					if (brush2 != null)
					{
						((IDisposable)brush2).Dispose();
					}
				}
			}
			finally
			{
				if (pen != null)
				{
					((IDisposable)pen).Dispose();
				}
			}
		}
		finally
		{
			if (brush != null)
			{
				((IDisposable)brush).Dispose();
			}
		}
	}
}
