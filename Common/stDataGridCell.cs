namespace MixingConsole.Common
{
    /// <summary>
    /// Position of one cell of a DataGridView (row and column index).
    /// </summary>
    public struct stDataGridCell
    {
        /// <summary>
        /// Row index
        /// </summary>
        public int iRow;

        /// <summary>
        /// Column index
        /// </summary>
        public int iCol;
    }
}
