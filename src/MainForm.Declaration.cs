/// <summary>
/// The main window; its parts are MainForm.cs to MainForm.7.cs and VelnoVel/MainForm.cs.
/// </summary>
public sealed partial class MainForm : CaptionForm
{
}
