using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A small window that shows the account's stored date.
/// </summary>
public sealed class DatePanel : Form
{
    private readonly DateTimePicker datePicker = new DateTimePicker();

    public DatePanel()
    {
        this.datePicker.Dock = DockStyle.Fill;
        this.datePicker.Enabled = false;
        this.Controls.Add(this.datePicker);
        this.ClientSize = new Size(220, 30);
        this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        this.StartPosition = FormStartPosition.CenterParent;
    }

    public void SetDate(DateTime date)
    {
        this.datePicker.Value = date;
    }
}
