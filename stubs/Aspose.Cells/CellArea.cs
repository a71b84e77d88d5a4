// Replacement for Aspose.Cells (a commercial library that cannot be had here): a rectangular area of cells
// (0-based, end indices inclusive).
namespace Aspose.Cells
{
    public struct CellArea
    {
        public int StartRow;
        public int StartColumn;
        public int EndRow;
        public int EndColumn;

        public static CellArea CreateCellArea(int startRow, int startColumn, int endRow, int endColumn) =>
            new CellArea { StartRow = startRow, StartColumn = startColumn, EndRow = endRow, EndColumn = endColumn };

        /// <summary>From two A1 names (with or without '$'; a bare column or row stands for the whole column or row).</summary>
        public static CellArea CreateCellArea(string startCellName, string endCellName)
        {
            return AreaParser.Parse(startCellName + ":" + endCellName);
        }

        internal bool Contains(int row, int column) =>
            row >= StartRow && row <= EndRow && column >= StartColumn && column <= EndColumn;
    }
}
