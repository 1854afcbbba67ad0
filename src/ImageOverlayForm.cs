/*
 * Shows a bitmap in a borderless, topmost form at its exact pixel size, with the form's bottom
 * edge held at a fixed screen y. SetLocation records that y, and each later SetImage sizes the
 * form to the bitmap, lifts it by the bitmap's height and repaints.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

public sealed class ImageOverlayForm : Form
{
	public ImageOverlayForm()
	{
		this.InitializeComponent();
	}

	public void SetLocation(System.Drawing.Point point)
	{
		base.Location = new System.Drawing.Point(point.X, point.Y);
		this.bottomY = point.Y;
	}

	public void SetImage(Bitmap bitmap)
	{
		this.image = bitmap;
		double width = (double)bitmap.Width;
		double height = (double)bitmap.Height;
		base.Size = new Size((int)width, (int)height);
		// With bottomY 500 and a 120-pixel-high bitmap, the top lands at 380; before any
		// SetLocation, bottomY is 0, so the top goes negative.
		base.Location = new System.Drawing.Point(base.Location.X, this.bottomY - bitmap.Height);
		base.Refresh();
	}

	protected override void OnPaintBackground(PaintEventArgs e)
	{
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		Graphics graphics = e.Graphics;
		graphics.SmoothingMode = SmoothingMode.HighSpeed;
		bool flag = this.image != null;
		if (flag)
		{
			e.Graphics.SmoothingMode = SmoothingMode.HighSpeed;
			// Source and destination rectangles match, so pixels are copied one to one.
			e.Graphics.DrawImage(this.image, new Rectangle(0, 0, base.Width, base.Height), new Rectangle(0, 0, base.Width, base.Height), GraphicsUnit.Pixel);
		}
	}

	protected override void Dispose(bool disposing)
	{
		bool flag = disposing && this.components != null;
		if (flag)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		base.SuspendLayout();
		base.AutoScaleDimensions = new SizeF(6f, 12f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(800, 450);
		base.FormBorderStyle = FormBorderStyle.None;
		base.Name = "自研表格";
		base.Text = "自研表格";
		base.TopMost = true;
		this.ResumeLayout(false);
	}

	private Bitmap image;

	private int bottomY = 0;

	private IContainer components = null;
}
