/// <summary>
/// Cached selector delegates for the table reply: the last row and the last column of a cell.
/// </summary>
internal sealed class CallbackCache
{
    /// <summary>
    /// The methods keep no state, so this one shared instance serves every caller.
    /// </summary>
    public static readonly CallbackCache Instance = new CallbackCache();

    public int GetLastRow(OcrModels4.TableCell cell)
    {
        return cell.br_row;
    }

    public int GetLastColumn(OcrModels4.TableCell cell)
    {
        return cell.br_col;
    }
}
