/*
 * Describes one pivot table: its location, its data source and an optional external source name,
 * when it was last refreshed and by whom, and string lists for its filter, column, row and value
 * areas.
 */
namespace BellaTro.Explore.Model.Objects;

public class PivotTable : IExcelObject
{
    public string Id { get; set; } = null!;
    public string? Worksheet { get; set; }
    public string CellRange { get; set; } = null!;
    public string Name { get; set; } = null!;
    public string DataSource { get; set; } = null!;
    public string? ExternalSource { get; set; }
    public DateTime LastRefreshed { get; set; }
    public string? LastRefreshedBy { get; set; }
    public List<string> Filters { get; set; } = null!;
    public List<string> Columns { get; set; } = null!;
    public List<string> Rows { get; set; } = null!;
    public List<string> Values { get; set; } = null!;
}
