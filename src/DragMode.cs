/// <summary>
/// What a press of the select tool started: nothing, moving the selection or resizing by a handle.
/// </summary>
internal enum DragMode
{
    /// <summary>
    /// None is the default value, so a new field starts with no drag.
    /// </summary>
    None,
    Move,
    Resize
}
