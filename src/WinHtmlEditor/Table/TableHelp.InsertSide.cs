namespace WinHtmlEditor.Table
{
    public partial class TableHelp
    {
        /// <summary>
        /// Side of the current row or column on which a new one is inserted.
        /// </summary>
        public enum InsertSide
        {
            Before,
            After
        }
    }
}
