using System.Windows.Forms;

/// <summary>
/// Base of the small tool windows (ColorPickerForm).
/// </summary>
public class ToolForm : Form
{
}
