using System.Diagnostics;
using System.Drawing;

public sealed class ShapeStyle
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Color strokeColor;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool isVisible;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool isSelectable;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float strokeWidth;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string label;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int index;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool isLocked;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ShapeKind kind;

    public Color GetStrokeColor()
    {
        return this.strokeColor;
    }

    public void SetStrokeColor(Color value)
    {
        this.strokeColor = value;
    }

    public bool GetIsVisible()
    {
        return this.isVisible;
    }

    public void SetIsVisible(bool value)
    {
        this.isVisible = value;
    }

    public bool GetIsSelectable()
    {
        return this.isSelectable;
    }

    public void SetIsSelectable(bool value)
    {
        this.isSelectable = value;
    }

    public float GetStrokeWidth()
    {
        return this.strokeWidth;
    }

    public void SetStrokeWidth(float value)
    {
        this.strokeWidth = value;
    }

    public string GetLabel()
    {
        return this.label;
    }

    public void SetLabel(string value)
    {
        this.label = value;
    }

    public int GetIndex()
    {
        return this.index;
    }

    public void SetIndex(int value)
    {
        this.index = value;
    }

    public bool GetIsLocked()
    {
        return this.isLocked;
    }

    public void SetIsLocked(bool value)
    {
        this.isLocked = value;
    }

    public ShapeKind GetKind()
    {
        return this.kind;
    }

    public void SetKind(ShapeKind value)
    {
        this.kind = value;
    }
}
