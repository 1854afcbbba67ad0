/// <summary>
/// The main window; its parts are MainForm.cs and the MainForm.*.cs files.
/// </summary>
public sealed partial class MainForm : CaptionForm
{
}
