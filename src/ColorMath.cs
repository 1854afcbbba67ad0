using System.Collections.Generic;
using System.Windows.Media;

/// <summary>
/// Uses the WPF System.Windows.Media.Color, not System.Drawing.Color.
/// </summary>
public static class ColorMath
{
    /// <summary>
    /// Index of the palette entry nearest to the colour by squared RGB distance; the lower index
    /// wins a tie, and an empty palette gives -1.
    /// </summary>
    public static int FindNearestIndex(List<Color> palette, Color color)
    {
        int best = -1;
        int bestDistance = int.MaxValue;
        for (int i = 0; i < palette.Count; i++)
        {
            int r = palette[i].R - color.R;
            int g = palette[i].G - color.G;
            int b = palette[i].B - color.B;
            // At most 3 × 255² = 195075, well within int. Alpha is ignored.
            int distance = r * r + g * g + b * b;
            if (distance < bestDistance)
            {
                best = i;
                bestDistance = distance;
            }
        }
        return best;
    }
}
