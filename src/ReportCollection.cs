/*
 * Keeps an ordered list of annotation shapes, paints them in layered passes grouped by ShapeKind,
 * and offers editing, selection and reordering helpers over that list. Serialization stores only
 * the shape count and each shape's full type name, and deserialization recreates each shape by
 * that name from the executing assembly. Change listeners live in one delegate field that is
 * updated with compare-exchange loops and invoked at the end of each of the three draw methods.
 * PublishTo needs at least one selected shape, resets the style of the selected shapes to the
 * ReportBase defaults, and hands a ListSynchronizer command to the form only when some property
 * actually changed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

[Serializable]
public sealed partial class ReportCollection : ISerializable
{
    /// <summary>
    /// Index 0 is the front. Every draw pass walks from the last index down to 0, so within a pass
    /// index 0 paints last and ends on top. PushFront and MoveSelectedToFront insert at 0 for the
    /// same reason.
    /// </summary>
    public List<ReportBase> Shapes;

    /// <summary>
    /// Set only by the public constructor; the serialization constructor leaves it null.
    /// </summary>
    private AnnotationForm owner;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ChangedHandler changeHandler;

    public delegate void ChangedHandler(object sender, EventArgs e);

    public ReportCollection(AnnotationForm form)
    {
        owner = form;
        Shapes = new List<ReportBase>();
    }

    /// <summary>
    /// Reads "Count", then keys "CLASS0" up to "CLASS{Count-1}". For example, a count of 2 reads
    /// CLASS0 and CLASS1. Each shape is built from its type name alone, so only its type and list
    /// position survive the round trip.
    /// </summary>
    protected ReportCollection(SerializationInfo info, StreamingContext context)
    {
        Shapes = new List<ReportBase>();
        int count = info.GetInt32("Count");
        for (int i = 0; i < count; i++)
        {
            string typeName = info.GetString(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "CLASS", i));
            ReportBase shape = (ReportBase)Assembly.GetExecutingAssembly().CreateInstance(typeName);
            Shapes.Add(shape);
        }
    }

    /// <summary>
    /// Writes the same keys the serialization constructor reads, in list order, so positions are
    /// preserved.
    /// </summary>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        info.AddValue("Count", Shapes.Count);
        int index = 0;
        foreach (ReportBase shape in Shapes)
        {
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "CLASS", index), shape.GetType().FullName);
            index++;
        }
    }

    /// <summary>
    /// Adds the handler without a lock. The loop combines it with a snapshot of the field, and the
    /// compare-exchange stores the result only if the field still holds that snapshot. Otherwise it
    /// returns the value another thread stored, and the loop retries with that value.
    /// </summary>
    public void AddChangedHandler(ChangedHandler handler)
    {
        ChangedHandler current = changeHandler;
        ChangedHandler previous;
        do
        {
            previous = current;
            ChangedHandler combined = (ChangedHandler)Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref changeHandler, combined, previous);
        }
        while (current != previous);
    }

    /// <summary>
    /// Uses the same compare-exchange retry as AddChangedHandler. Removing a handler that is not
    /// registered leaves the delegate as it was.
    /// </summary>
    public void RemoveChangedHandler(ChangedHandler handler)
    {
        ChangedHandler current = changeHandler;
        ChangedHandler previous;
        do
        {
            previous = current;
            ChangedHandler remaining = (ChangedHandler)Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref changeHandler, remaining, previous);
        }
        while (current != previous);
    }

    /// <summary>
    /// Listeners receive a null sender and EventArgs.Empty, so they cannot tell which collection
    /// raised the event.
    /// </summary>
    public void RaiseChanged()
    {
        if (changeHandler != null)
        {
            changeHandler(null, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Paints in four passes so that kind decides the layering, whatever the list order. Highlight,
    /// Mosaic and Blur go first, underneath. All remaining kinds except CaptureRegion and Text go
    /// next, then Text. Last comes only the CaptureRegion with the highest index. Example: the list
    /// [Text, Arrow, Blur] paints Blur, then Arrow, then Text. Handles are drawn right after their
    /// own shape.
    /// </summary>
    public void Draw(Graphics g)
    {
        int count = Shapes.Count;
        ReportBase shape;
        for (int i = count - 1; i >= 0; i--)
        {
            shape = Shapes[i];
            if (shape.Describe() == ShapeKind.Highlight || shape.Describe() == ShapeKind.Mosaic || shape.Describe() == ShapeKind.Blur)
            {
                shape.Draw(g);
                if (shape.IsSelected())
                {
                    shape.DrawHandles(g);
                }
            }
        }
        for (int i = count - 1; i >= 0; i--)
        {
            shape = Shapes[i];
            if (shape.Describe() != ShapeKind.Highlight && shape.Describe() != ShapeKind.Mosaic && shape.Describe() != ShapeKind.Blur && shape.Describe() != ShapeKind.CaptureRegion && shape.Describe() != ShapeKind.Text)
            {
                shape.Draw(g);
                if (shape.IsSelected())
                {
                    shape.DrawHandles(g);
                }
            }
        }
        for (int i = count - 1; i >= 0; i--)
        {
            shape = Shapes[i];
            if (shape.Describe() == ShapeKind.Text)
            {
                shape.Draw(g);
                if (shape.IsSelected())
                {
                    shape.DrawHandles(g);
                }
            }
        }
        for (int i = count - 1; i >= 0; i--)
        {
            shape = Shapes[i];
            if (shape.Describe() == ShapeKind.CaptureRegion)
            {
                shape.Draw(g);
                if (shape.IsSelected())
                {
                    shape.DrawHandles(g);
                }
                // Stops after the first capture region found from the end, so at most one is
                // painted.
                break;
            }
        }
        RaiseChanged();
    }

    /// <summary>
    /// Differs from Draw in three ways. Highlight is not given the bottom pass and paints with the
    /// general shapes. Eraser and Magnifier shapes are not painted at all. The capture region pass
    /// runs only when showRegion is true.
    /// </summary>
    public void DrawWithSelection(Graphics g, bool showRegion)
    {
        int count = Shapes.Count;
        ReportBase shape;
        for (int i = count - 1; i >= 0; i--)
        {
            shape = Shapes[i];
            if (shape.Describe() == ShapeKind.Mosaic || shape.Describe() == ShapeKind.Blur)
            {
                shape.Draw(g);
                if (shape.IsSelected())
                {
                    shape.DrawHandles(g);
                }
            }
        }
        for (int i = count - 1; i >= 0; i--)
        {
            shape = Shapes[i];
            if (shape.Describe() != ShapeKind.Eraser)
            {
                shape.Describe();
            }
        }
        for (int i = count - 1; i >= 0; i--)
        {
            shape = Shapes[i];
            if (shape.Describe() != ShapeKind.Mosaic && shape.Describe() != ShapeKind.Blur && shape.Describe() != ShapeKind.CaptureRegion && shape.Describe() != ShapeKind.Text && shape.Describe() != ShapeKind.Eraser && shape.Describe() != ShapeKind.Magnifier)
            {
                shape.Draw(g);
                if (shape.IsSelected())
                {
                    shape.DrawHandles(g);
                }
            }
        }
        for (int i = count - 1; i >= 0; i--)
        {
            shape = Shapes[i];
            if (shape.Describe() == ShapeKind.Text)
            {
                shape.Draw(g);
                if (shape.IsSelected())
                {
                    shape.DrawHandles(g);
                }
            }
        }
        if (showRegion)
        {
            for (int i = count - 1; i >= 0; i--)
            {
                shape = Shapes[i];
                if (shape.Describe() == ShapeKind.CaptureRegion)
                {
                    shape.Draw(g);
                    if (shape.IsSelected())
                    {
                        shape.DrawHandles(g);
                    }
                    break;
                }
            }
        }
        RaiseChanged();
    }

    /// <summary>
    /// Uses Draw's layering with two differences. Highlight joins the general pass, and no pass
    /// paints CaptureRegion.
    /// </summary>
    public void DrawReversed(Graphics g)
    {
        int count = Shapes.Count;
        ReportBase shape;
        for (int i = count - 1; i >= 0; i--)
        {
            shape = Shapes[i];
            if (shape.Describe() == ShapeKind.Mosaic || shape.Describe() == ShapeKind.Blur)
            {
                shape.Draw(g);
                if (shape.IsSelected())
                {
                    shape.DrawHandles(g);
                }
            }
        }
        for (int i = count - 1; i >= 0; i--)
        {
            shape = Shapes[i];
            if (shape.Describe() != ShapeKind.Mosaic && shape.Describe() != ShapeKind.Blur && shape.Describe() != ShapeKind.CaptureRegion && shape.Describe() != ShapeKind.Text)
            {
                shape.Draw(g);
                if (shape.IsSelected())
                {
                    shape.DrawHandles(g);
                }
            }
        }
        for (int i = count - 1; i >= 0; i--)
        {
            shape = Shapes[i];
            if (shape.Describe() == ShapeKind.Text)
            {
                shape.Draw(g);
                if (shape.IsSelected())
                {
                    shape.DrawHandles(g);
                }
            }
        }
        RaiseChanged();
    }

    /// <summary>
    /// Yields the shapes whose IsSelected() is true. The query is deferred, so each enumeration
    /// reflects the selection state at that moment.
    /// </summary>
    public IEnumerable<ReportBase> GetVisibleShapes()
    {
        IEnumerable<ReportBase> result;
        result = from shape in Shapes
            where shape.IsSelected()
            select shape;
        return result;
    }

    /// <summary>
    /// Returns true only if the list held at least one shape before clearing.
    /// </summary>
    public bool ClearAll()
    {
        bool hadShapes = Shapes.Count > 0;
        Shapes.Clear();
        bool result = hadShapes;
        return result;
    }

    public int CountShapes()
    {
        int count = Shapes.Count;
        return count;
    }

    /// <summary>
    /// An index outside 0..Count-1 returns null instead of throwing.
    /// </summary>
    public ReportBase this[int index]
    {
        get
        {
            if (index < 0 || index >= Shapes.Count)
            {
                return null;
            }
            else
            {
                return Shapes[index];
            }
        }
    }

    /// <summary>
    /// Counts the selected shapes by walking GetVisibleShapes, not the whole list.
    /// </summary>
    public int CountItems()
    {
        int count = 0;
        foreach (ReportBase shape in GetVisibleShapes())
        {
            count++;
        }

        int result = count;
        return result;
    }

    public void PushFront(ReportBase shape)
    {
        Shapes.Insert(0, shape);
    }

    /// <summary>
    /// Only an index in 0..Count-1 is accepted. Count itself, which List.Insert would treat as an
    /// append, is silently ignored, and so is an empty list.
    /// </summary>
    public void InsertAt(int index, ReportBase shape)
    {
        if (index >= 0 && index < Shapes.Count)
        {
            Shapes.Insert(index, shape);
        }
    }

    /// <summary>
    /// Keeps the replacement at the same index. An out-of-range index changes nothing.
    /// </summary>
    public void ReplaceAt(int index, ReportBase shape)
    {
        if (index >= 0 && index < Shapes.Count)
        {
            Shapes.RemoveAt(index);
            Shapes.Insert(index, shape);
        }
    }

    /// <summary>
    /// Not range-checked: an invalid index throws ArgumentOutOfRangeException from the list.
    /// </summary>
    public void RemoveAt(int index)
    {
        Shapes.RemoveAt(index);
    }

    /// <summary>
    /// Removes the front shape only when at least two remain, so the last shape is never removed
    /// here.
    /// </summary>
    public void RemoveFirst()
    {
        if (Shapes.Count > 0 && Shapes.Count > 1)
        {
            Shapes.RemoveAt(0);
        }
    }

    public void DeselectAll()
    {
        foreach (ReportBase shape in Shapes)
        {
            shape.SetSelected(false);
        }
    }

    /// <summary>
    /// Matches by GetId rather than by reference and selects only the first match. Other shapes
    /// keep their current selection.
    /// </summary>
    public void SelectMatching(ReportBase target)
    {
        foreach (ReportBase shape in Shapes)
        {
            if (target.GetId() == shape.GetId())
            {
                shape.SetSelected(true);
                break;
            }
        }
    }

    /// <summary>
    /// Selects every shape except capture regions.
    /// </summary>
    public void SelectFilled()
    {
        foreach (ReportBase shape in Shapes)
        {
            if (shape.Describe() != ShapeKind.CaptureRegion)
            {
                shape.SetSelected(true);
            }
        }
    }

    /// <summary>
    /// Walks backwards so that RemoveAt never shifts an index still to be visited. Selected capture
    /// regions are kept. Returns whether anything was removed.
    /// </summary>
    public bool RemoveMarked()
    {
        bool removed = false;
        int count = Shapes.Count;
        for (int i = count - 1; i >= 0; i--)
        {
            if (Shapes[i].IsSelected() && Shapes[i].Describe() != ShapeKind.CaptureRegion)
            {
                Shapes.RemoveAt(i);
                removed = true;
            }
        }

        bool result = removed;
        return result;
    }

    /// <summary>
    /// Returns false only when the list was already empty.
    /// </summary>
    public bool RemoveAllItems()
    {
        bool removed = false;
        int count = Shapes.Count;
        for (int i = count - 1; i >= 0; i--)
        {
            Shapes.RemoveAt(i);
            removed = true;
        }

        bool result = removed;
        return result;
    }

    /// <summary>
    /// Checks only Magnifier shapes. One is removed when its GetBounds() rectangle is not entirely
    /// contained in the rectangle derived from OverlayState.Bounds. The backwards walk keeps the
    /// indices valid during removal.
    /// </summary>
    public bool RemoveOutsideBounds()
    {
        int i;
        bool removed = false;
        Rectangle bounds = DrawingExtensions.Resize(OverlayState.Bounds, 0, 0);
        int count = Shapes.Count;
        for (i = count - 1; i >= 0; i--)
        {
            if (Shapes[i].Describe() == ShapeKind.Magnifier)
            {
                if (!bounds.Contains(Shapes[i].GetBounds()))
                {
                    Shapes.RemoveAt(i);
                    removed = true;
                }
            }
        }

        bool result = removed;
        return result;
    }

    /// <summary>
    /// Reverses the list in place with count/2 swaps. For example, [A,B,C] needs one swap and gives
    /// [C,B,A], with the middle element left where it is. Returns the same list instance, not a
    /// copy.
    /// </summary>
    public List<ReportBase> ReverseOrder()
    {
        int count = Shapes.Count;
        for (int i = 0; i < count / 2; i++)
        {
            ReportBase temp = Shapes[i];
            Shapes[i] = Shapes[count - i - 1];
            Shapes[count - i - 1] = temp;
        }

        List<ReportBase> result = Shapes;
        return result;
    }

    /// <summary>
    /// The scan stops at the first selected shape found from the end, so only the selected shape
    /// with the highest index moves to index 0. The second loop reassigns count to moved.Count, so
    /// the result is true exactly when a shape was moved.
    /// </summary>
    public bool MoveSelectedToFront()
    {
        int count, i;
        bool result;
        List<ReportBase> moved = new List<ReportBase>();
        for (count = Shapes.Count, i = count - 1; i >= 0; i--)
        {
            if (Shapes[i].IsSelected())
            {
                moved.Add(Shapes[i]);
                Shapes.RemoveAt(i);
                break;
            }
        }

        for (count = moved.Count, i = 0; i < count; i++)
        {
            Shapes.Insert(0, moved[i]);
        }

        result = count > 0;
        return result;
    }

    /// <summary>
    /// Each occurrence matching target with == is pulled out and then inserted at index 0.
    /// Occurrences are collected from high to low index and each insert goes to the front, so the
    /// one with the lowest original index ends up first. Returns true when at least one occurrence
    /// was found.
    /// </summary>
    public bool RemoveAllOf(EditableSelectionRegion target)
    {
        int count, i;
        bool result;
        List<ReportBase> moved = new List<ReportBase>();
        for (count = Shapes.Count, i = count - 1; i >= 0; i--)
        {
            if (Shapes[i] == target)
            {
                moved.Add(Shapes[i]);
                Shapes.RemoveAt(i);
            }
        }

        for (count = moved.Count, i = 0; i < count; i++)
        {
            Shapes.Insert(0, moved[i]);
        }

        result = count > 0;
        return result;
    }

    /// <summary>
    /// Matches are collected from high to low index and then appended from the back of that list,
    /// so they keep their original relative order at the end. For example, matches at indices 1 and
    /// 3 are appended as 1 then 3.
    /// </summary>
    public bool MoveToEnd(ReportBase target)
    {
        int count, i;
        bool result;
        List<ReportBase> moved = new List<ReportBase>();
        for (count = Shapes.Count, i = count - 1; i >= 0; i--)
        {
            if (Shapes[i] == target)
            {
                moved.Add(Shapes[i]);
                Shapes.RemoveAt(i);
            }
        }

        for (count = moved.Count, i = count - 1; i >= 0; i--)
        {
            Shapes.Add(moved[i]);
        }

        result = count > 0;
        return result;
    }

    /// <summary>
    /// Works like MoveToEnd, but for an EditableSelectionRegion target.
    /// </summary>
    public bool MoveAllOfToEnd(EditableSelectionRegion target)
    {
        int count, i;
        bool result;
        List<ReportBase> moved = new List<ReportBase>();
        for (count = Shapes.Count, i = count - 1; i >= 0; i--)
        {
            if (Shapes[i] == target)
            {
                moved.Add(Shapes[i]);
                Shapes.RemoveAt(i);
            }
        }

        for (count = moved.Count, i = count - 1; i >= 0; i--)
        {
            Shapes.Add(moved[i]);
        }

        result = count > 0;
        return result;
    }

    /// <summary>
    /// Takes the colour and line width of the first selected shape and clears a flag whenever a
    /// later shape differs. A value is applied to the style only if every selected shape agrees.
    /// With nothing selected, both flags stay true and the initial values of argb and width are
    /// used.
    /// </summary>
    private DrawStyle BuildCommonStyle()
    {
        DrawStyle style = new DrawStyle();
        bool first = true;
        int argb = 0;
        int width = 1;
        bool sameColor = true;
        bool sameWidth = true;
        foreach (ReportBase shape in GetVisibleShapes())
        {
            if (first)
            {
                argb = shape.GetColor().ToArgb();
                width = shape.GetLineWidth();
                first = false;
            }
            else
            {
                if (!(shape.GetColor().ToArgb() == argb))
                {
                    sameColor = false;
                }

                if (!(shape.GetLineWidth() == width))
                {
                    sameWidth = false;
                }
            }
        }

        if (sameColor)
        {
            style.SetColor(Color.FromArgb(argb));
        }

        if (sameWidth)
        {
            style.SetColor(width);
        }

        DrawStyle result = style;
        return result;
    }

    /// <summary>
    /// For each selected shape, compares colour, line width, flag, dash, end cap, font size and
    /// font style with the ReportBase defaults. A property is set only when it differs, and only
    /// then is the result marked true.
    /// </summary>
    private bool ApplyDefaults()
    {
        bool changed = false;
        foreach (ReportBase shape in Shapes)
        {
            if (shape.IsSelected())
            {
                if (shape.GetColor() != ReportBase.GetDefaultColor())
                {
                    shape.SetColor(ReportBase.GetDefaultColor());
                    changed = true;
                }

                if (!(shape.GetLineWidth() == ReportBase.GetDefaultLineWidth()))
                {
                    shape.SetLineWidth(ReportBase.GetDefaultLineWidth());
                    changed = true;
                }

                if (!(shape.IsFlagged() == ReportBase.GetFilled()))
                {
                    shape.SetFlagged(ReportBase.GetFilled());
                    changed = true;
                }

                if (!(shape.IsDashed() == ReportBase.GetDefaultDashed()))
                {
                    shape.SetDashed(ReportBase.GetDefaultDashed());
                    changed = true;
                }

                if (!(shape.GetEndCap() == ReportBase.GetDefaultEndCap()))
                {
                    shape.SetEndCap(ReportBase.GetDefaultEndCap());
                    changed = true;
                }

                if (!(shape.GetFontSize() == ReportBase.GetDefaultFontSize()))
                {
                    shape.SetFontSize(ReportBase.GetDefaultFontSize());
                    changed = true;
                }

                if (!(shape.GetFontStyle() == ReportBase.GetDefaultFontStyle()))
                {
                    shape.SetFontStyle(ReportBase.GetDefaultFontStyle());
                    changed = true;
                }

                if (shape.GetColor() != ReportBase.GetDefaultColor())
                {
                    shape.SetColor(ReportBase.GetDefaultColor());
                    changed = true;
                }
            }
        }

        bool result = changed;
        return result;
    }

    /// <summary>
    /// Returns false and changes nothing when no shape is selected. The command is built from this
    /// collection before defaults are applied, and RebuildSecondary is called after, so it sees the
    /// list both before and after the change. It is added to the form only when ApplyDefaults
    /// changed something. The method still returns true when nothing changed.
    /// </summary>
    public bool PublishTo(AnnotationForm form)
    {
        if (CountItems() < 1)
        {
            return false;
        }

        ListSynchronizer command = new ListSynchronizer(this);
        if (ApplyDefaults())
        {
            command.RebuildSecondary(this);
            form.AddCommand(command);
        }

        return true;
    }
}
