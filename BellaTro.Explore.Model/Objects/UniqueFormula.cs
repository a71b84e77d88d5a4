/*
 * One formula text on a worksheet, with a count, a range string, and start and end row and column
 * numbers.
 */
namespace BellaTro.Explore.Model.Objects;

public class UniqueFormula : IExcelObject
{
    public string Id { get; set; } = null!;
    public string? Worksheet { get; set; }
    public string CellRange { get; set; } = null!;
    public string Formula { get; set; } = null!;
    public int FormulaCount { get; set; }
    public int StartRow { get; set; }
    public int StartColumn { get; set; }
    public int EndRow { get; set; }
    public int EndColumn { get; set; }
}
