/*
 * Turns a sequence of points into a smooth curve. Smooth links one CurvePoint per input point to
 * the one before it; each holds the four control points of the span ending at its point, plus 21
 * samples along that span. Linking a point fills in the previous span's next control and
 * recomputes it, so a span takes its final shape only once a successor arrives. Compute samples a
 * span through Interpolate and Blend, a cardinal spline, and Draw joins the samples with lines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

public sealed class CurvePoint
{
    private static readonly int SegmentCount = 20;
    private static readonly float Tension = 0f;
    private PointF previous;
    private PointF start;
    private PointF end;
    private PointF next;
    private PointF[] points = null;
    private bool isFirst = false;

    public CurvePoint()
	{
		this.previous = default(PointF);
		this.start = default(PointF);
		this.end = default(PointF);
		this.next = default(PointF);
		// One slot per step, plus one for the end point, gives 21 in all.
		this.points = new PointF[CurvePoint.SegmentCount + 1];
		for (int l = 0; l < this.points.Length; l++)
		{
			this.points[l] = default(PointF);
		}
	}

	public PointF GetPrevious()
	{
		PointF result = this.previous;
		return result;
	}

	public void SetPrevious(PointF l)
	{
		this.previous = l;
	}

	public PointF GetStart()
	{
		PointF result = this.start;
		return result;
	}

	public void SetStart(PointF l)
	{
		this.start = l;
	}

	public PointF GetEnd()
	{
		PointF result = this.end;
		return result;
	}

	public void SetEnd(PointF l)
	{
		this.end = l;
	}

	public PointF GetNext()
	{
		PointF result = this.next;
		return result;
	}

	public void SetNext(PointF l)
	{
		this.next = l;
	}

	public PointF[] GetPoints()
	{
		PointF[] result = this.points;
		return result;
	}

	public bool IsFirst()
	{
		bool result = this.isFirst;
		return result;
	}

	public void SetFirst(bool l)
	{
		this.isFirst = l;
	}

	/// <summary>
	/// A null predecessor starts a chain: every control becomes m, and the object is flagged first
	/// and holds no span. Otherwise the new span runs from the predecessor's point to m, using m as
	/// its own next until a later point links to it.
	/// </summary>
	public void Link(CurvePoint l, PointF m)
	{
		bool flag = l == null;
		if (flag)
		{
			this.previous = m;
			this.start = m;
			this.end = m;
			this.next = m;
			this.isFirst = true;
		}
		else
		{
			bool flag2 = l.isFirst;
			if (flag2)
			{
				this.previous = l.GetPrevious();
				this.start = l.GetStart();
				this.end = m;
				this.next = m;
				this.Compute();
			}
			else
			{
				l.SetNext(m);
				l.Compute();
				this.previous = l.start;
				this.start = l.end;
				this.end = m;
				this.next = m;
				this.Compute();
			}
		}
	}

	public void Compute()
	{
		PointF pointF = this.GetPrevious();
		PointF pointF2 = this.GetStart();
		PointF pointF3 = this.GetEnd();
		PointF pointF4 = this.GetNext();
		float num = 1f / (float)CurvePoint.SegmentCount;
		float num2 = 0f;
		for (int i = 0; i < CurvePoint.SegmentCount; i++)
		{
			PointF value = this.Interpolate(num2, pointF, pointF2, pointF3, pointF4);
			this.GetPoints()[i] = value;
			num2 += num;
		}
		// Storing the end point itself means the next span's first sample, which Blend yields as
		// exactly its start, matches it, so Smooth drops the repeat.
		this.GetPoints()[this.points.Length - 1] = pointF3;
	}

	public void Draw(Graphics l, Pen m)
	{
		for (int i = 0; i < this.points.Length - 1; i++)
		{
			PointF pointF = this.points[i];
			PointF pointF2 = this.points[i + 1];
			l.DrawLine(m, pointF, pointF2);
		}
	}

	private PointF Interpolate(float l, PointF m, PointF p, PointF r, PointF x)
	{
		// Tension 0 gives x = 0.5, the Catmull-Rom weight.
		float num = (1f - CurvePoint.Tension) / 2f;
		return new PointF
		{
			X = this.Blend(m.X, p.X, r.X, x.X, num, l),
			Y = this.Blend(m.Y, p.Y, r.Y, x.Y, num, l)
		};
	}

	private float Blend(float l, float m, float p, float r, float x, float y)
	{
		float num = 0f;
		// The weights reduce to m at y = 0 and to p at y = 1. With x = 0.5 and y = 0.5 they are
		// -0.0625, 0.5625, 0.5625 and -0.0625, so controls 0, 0, 10, 10 give 5.
		num = l * (2f * x * y * y - x * y * y * y - x * y) + m * ((2f - x) * y * y * y + (x - 3f) * y * y + 1f) + p * ((x - 2f) * y * y * y + (3f - 2f * x) * y * y + x * y) + r * (x * y * y * y - x * y * y);
		return num;
	}

	public static List<PointF> Smooth(PointF[] l)
	{
		// Null or empty input gives null. One point gives an empty list, since its only object is
		// flagged first and skipped.
		bool flag = l == null || l.Length == 0;
		List<PointF> result;
		if (flag)
		{
			result = null;
		}
		else
		{
			List<CurvePoint> list = new List<CurvePoint>();
			CurvePoint curvePoint = null;
			foreach (PointF inputPoint in l)
			{
				bool flag2 = list == null || list.Count == 0;
				CurvePoint last;
				if (flag2)
				{
					curvePoint = new CurvePoint();
					curvePoint.Link(null, inputPoint);
					list.Add(curvePoint);
				}
				else
				{
					curvePoint = new CurvePoint();
					last = list[list.Count - 1];
					curvePoint.Link(last, inputPoint);
					list.Add(curvePoint);
				}
			}
			List<PointF> list2 = new List<PointF>();
			foreach (CurvePoint segment in list)
			{
				bool flag3 = segment.IsFirst();
				if (!flag3)
				{
					foreach (PointF point in segment.GetPoints())
					{
						bool flag4 = list2.Contains(point);
						if (!flag4)
						{
							list2.Add(point);
						}
					}
				}
			}
			result = list2;
		}
		return result;
	}
}
