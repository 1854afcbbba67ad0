/*
 * Holds the options for one capture as mutable fields behind get/set methods: label, output
 * folder, selection rectangle, margin, file name, image size and whether the cursor is included.
 * The constructor starts the selection at the origin covering the whole given size and sets the
 * image size to the same dimensions. Setters store values as given, without checks.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows;
using Size = System.Drawing.Size;

public sealed class CaptureSettings
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string label;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string outputFolder;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private Int32Rect selectionRect;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int margin;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string fileName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private Size imageSize;

	/// <summary>
	/// Defaults to true; the constructor leaves it unchanged, so only SetIncludeCursor turns it
	/// off.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool includeCursor = true;

	public CaptureSettings(string fileName, string outputFolder, int margin, Size size)
	{
		// A margin of 0 is replaced by 10; any other value, including a negative one, is kept as
		// passed.
		bool flag = margin == 0;
		if (flag)
		{
			margin = 10;
		}
		this.SetMargin(margin);
		this.SetSelectionRect(new Int32Rect(0, 0, size.Width, size.Height));
		this.SetImageSize(new Size(size.Width, size.Height));
		this.SetFileName(fileName);
		this.SetOutputFolder(outputFolder);
	}

	/// <summary>
	/// The constructor never sets the label, so it stays null until SetLabel is called.
	/// </summary>
	public void SetLabel(string value)
	{
		this.label = value;
	}

	public string GetLabel()
	{
		return this.label;
	}

	public void SetOutputFolder(string value)
	{
		this.outputFolder = value;
	}

	public string GetOutputFolder()
	{
		return this.outputFolder;
	}

	public Int32Rect GetSelectionRect()
	{
		return this.selectionRect;
	}

	public void SetSelectionRect(Int32Rect value)
	{
		this.selectionRect = value;
	}

	public void SetMargin(int value)
	{
		this.margin = value;
	}

	public int GetMargin()
	{
		return this.margin;
	}

	public bool HasSelection()
	{
		// Int32Rect.HasArea is true only when width and height are both above zero, so a selection
		// built from a 0-wide size counts as empty.
		return this.GetSelectionRect().HasArea;
	}

	public void SetIncludeCursor(bool value)
	{
		this.includeCursor = value;
	}

	public bool GetIncludeCursor()
	{
		return this.includeCursor;
	}

	public void SetFileName(string value)
	{
		this.fileName = value;
	}

	public string GetFileName()
	{
		return this.fileName;
	}

	public void SetImageSize(Size value)
	{
		this.imageSize = value;
	}

	public Size GetImageSize()
	{
		return this.imageSize;
	}
}
