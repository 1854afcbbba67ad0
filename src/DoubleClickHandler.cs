using System.Windows.Forms;

/// <summary>
/// Handler for a double click on an image view.
/// </summary>
public delegate void DoubleClickHandler(object sender, MouseEventArgs e);
