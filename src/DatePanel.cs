using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A small window that shows the account's stored date, whatever date its caller gives.
/// </summary>
public sealed class DatePanel : Form
{
    private readonly Label dateLabel = new Label();

    public DatePanel()
    {
        this.dateLabel.Dock = DockStyle.Fill;
        this.dateLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.Controls.Add(this.dateLabel);
        this.ClientSize = new Size(220, 30);
        this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        this.StartPosition = FormStartPosition.CenterParent;
    }

    public void SetDate(DateTime date)
    {
        // The text uses the current culture's general format, so the same date reads differently
        // under other regional settings.
        this.dateLabel.Text = date.ToString();
    }
}
