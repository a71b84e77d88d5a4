/*
 * Holds cell counts by kind, both for a whole workbook and for each worksheet;
 * AnalysisResult.TotalCells reads the workbook's TotalCellCount.
 */
namespace BellaTro.Explore.Model.Objects;

public class CellInfo
{
    public int TotalCellCount { get; set; }

    public int DataCellCount { get; set; }
    public int FormulaCellCount { get; set; }

    public int BooleanCellCount { get; set; }
    public int DateTimeCellCount { get; set; }
    public int ErrorCellCount { get; set; }
    public int NumericCellCount { get; set; }
    public int TextCellCount { get; set; }
}
