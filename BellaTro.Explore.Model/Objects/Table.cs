/*
 * Describes one table: its range, row and column counts, column headers and style, its filter and
 * sort flags, and an optional external source name.
 */
namespace BellaTro.Explore.Model.Objects;

public class Table : IExcelObject
{
    public string Id { get; set; } = null!;
    public string? Worksheet { get; set; }
    public string CellRange { get; set; } = null!;
    public string Name { get; set; } = null!;
    public int RowCount { get; set; }
    public int ColumnCount { get; set; }
    public List<string> ColumnHeaders { get; set; } = null!;
    public string? StyleName { get; set; }
    public bool IsFiltered { get; set; }
    public bool IsSorted { get; set; }
    public string? ExternalSource { get; set; }
}
