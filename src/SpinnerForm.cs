/*
 * A small borderless, topmost window showing a four-bar busy indicator. On Load a
 * System.Timers.Timer starts that advances _flag every 120 ms, and OnPaint draws the bar matching
 * _flag in ForeColor and the rest in light grey. StopAnimation records a stop request that
 * GetStopRequested reports, stops the timer and closes the form. It needs the timer created by
 * Load, so calling it before Load throws NullReferenceException.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Timers;
using System.ComponentModel;
using Timer = System.Timers.Timer;

public sealed class SpinnerForm : Form
{
    private Timer _timer;
    /// <summary>
    /// UpdateChar wraps the value from 5 back to 1. OnPaint draws only the border for any value
    /// outside 1 to 4.
    /// </summary>
    private int _flag = 1;//{ 1→2→3→4 }
    private bool stopRequested = false;
    private IContainer components = null;
    public SpinnerForm()
    {
        // The form repaints on every tick, so double buffering with all painting done in WM_PAINT
        // keeps each redraw from flickering. UserPaint lets OnPaint draw everything.
        this.SetStyle(ControlStyles.UserPaint |
                 ControlStyles.ResizeRedraw |
                 ControlStyles.AllPaintingInWmPaint |
                 ControlStyles.DoubleBuffer |
                 ControlStyles.OptimizedDoubleBuffer
                 , true);
        InitializeComponent();
        // wight is one DPI-scaled unit. Fixing both maximum and minimum size makes the form
        // exactly 21×5 units and overrides ClientSize from InitializeComponent. The 21 units are
        // four 4-unit bars plus five 1-unit gaps, and the 5 units are a 3-unit bar with a 1-unit
        // margin above and below.
        var wight = DpiHelper.ScaleByDpi(5);
        this.MaximumSize = new Size(wight * 21, wight * 5);
        this.MinimumSize = new Size(wight * 21, wight * 5);
    }

    public bool GetStopRequested()
    {
        return stopRequested;
    }

    public void StopAnimation(bool stopRequested)
    {
        // The flag is stored before Close, so GetStopRequested still reports it after the form has
        // closed.
        this.stopRequested = stopRequested;
        _timer.Stop();
        this.Close();
    }

    void SpinnerForm_Load(object sender, EventArgs e)
    {
        // The timer is created in Load, after the window handle exists, which the
        // SynchronizingObject marshaling below needs.
        _timer = new Timer();
        _timer.Interval = 120;
        // SynchronizingObject marshals Elapsed to the form's thread, so UpdateChar runs on the
        // UI thread.
        _timer.SynchronizingObject = this;
        _timer.Elapsed += new ElapsedEventHandler(UpdateChar);
        _timer.Start();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        using (Pen pen = new Pen(Color.Silver))
        using (Brush brushDark = new SolidBrush(ForeColor))
        using (Brush brushLight = new SolidBrush(Color.FromArgb(203, 203, 204)))
        {
            Graphics g = e.Graphics;
            // Bars start at x = 1, 6, 11 and 16 units, each 4 units wide and Height minus 2 units
            // tall. With a 5 px unit that gives bars at 5, 30, 55 and 80 px, each 20 px wide.
            int jianju = DpiHelper.ScaleByDpi(5);
            // DrawRectangle's outline extends one pixel past the given size, so Width−1 and
            // Height−1 keep the border inside the form.
            g.DrawRectangle(pen, new Rectangle(0, 0, Width - 1, Height - 1));
            if (_flag == 1)
            {
                g.FillRectangle(brushDark, new Rectangle(jianju, jianju, jianju * 4, Height - jianju * 2));
                g.FillRectangle(brushLight, new Rectangle(jianju * 6, jianju, jianju * 4, Height - jianju * 2));
                g.FillRectangle(brushLight, new Rectangle(jianju * 11, jianju, jianju * 4, Height - jianju * 2));
                g.FillRectangle(brushLight, new Rectangle(jianju * 16, jianju, jianju * 4, Height - jianju * 2));
            }
            else if (_flag == 2)
            {
                g.FillRectangle(brushLight, new Rectangle(jianju, jianju, jianju * 4, Height - jianju * 2));
                g.FillRectangle(brushDark, new Rectangle(jianju * 6, jianju, jianju * 4, Height - jianju * 2));
                g.FillRectangle(brushLight, new Rectangle(jianju * 11, jianju, jianju * 4, Height - jianju * 2));
                g.FillRectangle(brushLight, new Rectangle(jianju * 16, jianju, jianju * 4, Height - jianju * 2));
            }
            else if (_flag == 3)
            {
                g.FillRectangle(brushLight, new Rectangle(jianju, jianju, jianju * 4, Height - jianju * 2));
                g.FillRectangle(brushLight, new Rectangle(jianju * 6, jianju, jianju * 4, Height - jianju * 2));
                g.FillRectangle(brushDark, new Rectangle(jianju * 11, jianju, jianju * 4, Height - jianju * 2));
                g.FillRectangle(brushLight, new Rectangle(jianju * 16, jianju, jianju * 4, Height - jianju * 2));
            }
            else if (_flag == 4)
            {
                g.FillRectangle(brushLight, new Rectangle(jianju, jianju, jianju * 4, Height - jianju * 2));
                g.FillRectangle(brushLight, new Rectangle(jianju * 6, jianju, jianju * 4, Height - jianju * 2));
                g.FillRectangle(brushLight, new Rectangle(jianju * 11, jianju, jianju * 4, Height - jianju * 2));
                g.FillRectangle(brushDark, new Rectangle(jianju * 16, jianju, jianju * 4, Height - jianju * 2));
            }
        }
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
        //
        // SpinnerForm
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.ClientSize = new System.Drawing.Size(120, 25);
        this.Font = new System.Drawing.Font(StringTable.ays(1503818032), 10F);
        this.ForeColor = System.Drawing.Color.FromArgb(100, 190, 50);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.Name = StringTable.ays(1503793862);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = StringTable.ays(1503793862);
        this.TopMost = true;
        this.Load += new System.EventHandler(this.SpinnerForm_Load);
        this.ResumeLayout(false);

    }
    private void UpdateChar(object sender, ElapsedEventArgs e)
    {
        // Going 4 to 5 resets to 1, so the dark bar moves left to right and wraps around.
        _flag++;
        if (_flag > 4)
        {
            _flag = 1;
        }
        // Invalidate schedules a repaint, and OnPaint then draws the bar for the new _flag.
        this.Invalidate();
    }
}
