/*
 * Keeps the value type of each worksheet cell in a grid sized by the worksheet dimensions. Set
 * converts the spreadsheet library's value type to the program's own enum. Get treats cells
 * outside the grid as None.
 */
using Aspose.Cells;

namespace BellaTro.RiskFinder.Analysis.Model;

public class WorksheetDataTypes
{
    private readonly CellDataType[,] _lookup;

    public WorksheetDataTypes(CellRange worksheetDimensions)
    {
        _lookup = new CellDataType[worksheetDimensions.RowCount, worksheetDimensions.ColumnCount];
    }

    public void Set(int row, int column, CellValueType valueType)
    {
        // Any value type not listed here, such as a rich or unknown kind, maps to None.
        var type = valueType switch
        {
            CellValueType.IsBool => CellDataType.Boolean,
            CellValueType.IsDateTime => CellDataType.DateTime,
            CellValueType.IsError => CellDataType.Error,
            CellValueType.IsNull => CellDataType.None,
            CellValueType.IsNumeric => CellDataType.Number,
            CellValueType.IsString => CellDataType.Text,
            _ => CellDataType.None
        };

        _lookup[row, column] = type;
    }

    public CellDataType Get(int row, int column)
    {
        if (row >= _lookup.GetLength(0) || column >= _lookup.GetLength(1))
            return CellDataType.None;
        return _lookup[row, column];
    }

    public IEnumerable<CellDataType> Get(CellRange cellRange)
    {
        // Clamped to the grid, and None cells are dropped, so empty cells do not show up in the
        // result.
        return cellRange.GetCells(_lookup.GetLength(0) - 1, _lookup.GetLength(1) - 1).Select(cell => Get(cell.Row, cell.Column)).Where(dataType => dataType != CellDataType.None);
    }
}
