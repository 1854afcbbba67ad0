using System.Windows.Forms;

/// <summary>
/// A drawing tool of the annotation form. The form hands it the mouse events of the kind it is
/// chosen for.
/// </summary>
internal abstract class Tool
{
    /// <summary>
    /// Every handler is empty by default, so a tool overrides only the events it uses.
    /// </summary>
    public virtual void OnMouseDown(AnnotationForm form, MouseEventArgs e)
    {
    }

    public virtual void OnMouseMove(AnnotationForm form, MouseEventArgs e)
    {
    }

    public virtual void OnMouseUp(AnnotationForm form, MouseEventArgs e)
    {
    }

    public virtual void OnDoubleClick(AnnotationForm form, MouseEventArgs e)
    {
    }
}
