using System.Windows.Forms;

/// <summary>
/// A picture box that carries a row and a column index; both read 0 until set.
/// </summary>
public sealed class IndexedPictureBox : PictureBox
{
	private int rowIndex;
	private int columnIndex;
	public IndexedPictureBox()
	{
	}
	public void SetRowIndex(int value)
	{
		this.rowIndex = value;
	}
	public int GetRowIndex()
	{
		return this.rowIndex;
	}
	public void SetColumnIndex(int value)
	{
		this.columnIndex = value;
	}
	public int GetColumnIndex()
	{
		return this.columnIndex;
	}
}
