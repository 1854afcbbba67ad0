/*
 * Reads an area of an AnnotationForm when constructed and again when disposed, and invalidates the
 * union of both. The old and new areas therefore both repaint, e.g. (0,0,10,10) then (5,5,10,10)
 * invalidates (0,0,15,15). Both constructors take the starting area from getBounds.
 */
using System;
using System.Drawing;

internal sealed class RegionScope : IDisposable
{
    private readonly AnnotationForm form;
    private readonly Func<Rectangle> getBounds;
    private Rectangle region;

    public RegionScope(AnnotationForm form, Func<Rectangle> getBounds)
    {
        this.form = form;
        this.getBounds = getBounds;
        region = getBounds();
    }

    public RegionScope(AnnotationForm form, Func<Rectangle> getBounds, Rectangle initialBounds)
    {
        this.form = form;
        this.getBounds = getBounds;
        region = getBounds();
    }

    public void Dispose()
    {
        region = Rectangle.Union(getBounds(), region);
        form.InvalidateRegion(region);
    }
}
