/*
 * Holds an optional color and line width, each null until set; the int? overload of SetColor
 * stores the line width.
 */
using System.Drawing;

internal sealed class DrawStyle
{
    private Color? color = default(Color?);

    private int? lineWidth = default(int?);

    public Color? GetColor()
    {
        return color;
    }

    public void SetColor(Color? l)
    {
        color = l;

    }

    public int? GetLineWidth()
    {
        return lineWidth;
    }

    public void SetColor(int? l)
    {
        lineWidth = l;

    }


}
