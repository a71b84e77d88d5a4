/*
 * Describes one data validation rule on a set of cell ranges. Value1 and Value2 are typed as
 * object, so their runtime type decides how the serializer writes them, while Formula1 and
 * Formula2 stay plain strings.
 */
namespace BellaTro.Explore.Model.Objects;

public class DataValidationRule : IExcelObject
{
    public string Id { get; set; } = null!;
    public string? Worksheet { get; set; }
    public string CellRanges { get; set; } = null!;
    public int CellCount { get; set; }

    public DataValidationType Type { get; set; }
    public string Description { get; set; } = null!;
    public string? Formula1 { get; set; }
    public string? Formula2 { get; set; }
    public object? Value1 { get; set; }
    public object? Value2 { get; set; }
    public bool IgnoreBlankCells { get; set; }
    public string? InputMessage { get; set; }
    public string? ErrorMessage { get; set; }
}
