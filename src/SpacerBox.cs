using System.Windows.Forms;

/// <summary>
/// Box showing the size value that its NumericRangeTextBox pushes to it.
/// </summary>
public sealed class SpacerBox : PictureBox
{
    private string value;

    public void SetValue(string text)
    {
        // Does not repaint by itself; call Redraw to show the new text.
        value = text;
    }

    public void Redraw()
    {
        Invalidate();
    }

    protected override void OnPaint(PaintEventArgs pe)
    {
        base.OnPaint(pe);
        TextRenderer.DrawText(pe.Graphics, value, Font, ClientRectangle, ForeColor);
    }
}
