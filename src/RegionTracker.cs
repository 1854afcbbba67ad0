/*
 * Captures a rectangle from the provider when created; Dispose invalidates, on the owner, the
 * union of that rectangle and the provider's current one, so both old and new areas repaint.
 */
using System;
using System.Drawing;

internal sealed class RegionTracker : IDisposable
{
	public RegionTracker(PerspectiveCropForm form, Func<Rectangle> func)
	{
		this.owner = form;
		this.regionProvider = func;
		this.region = func();
	}

	public void Dispose()
	{
		this.region = Rectangle.Union(this.regionProvider(), this.region);
		this.owner.InvalidateRegion(this.region);
	}

	private readonly PerspectiveCropForm owner;

	private readonly Func<Rectangle> regionProvider;

	private Rectangle region;
}
