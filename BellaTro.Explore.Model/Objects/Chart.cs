/*
 * Describes one chart in a workbook: its location, type, series and optional raw bytes. Type is
 * Column unless set, and Worksheet may be null.
 */
namespace BellaTro.Explore.Model.Objects;

public class Chart : IExcelObject
{
    public string Id { get; set; } = null!;
    public string? Worksheet { get; set; }
    public string CellRange { get; set; } = null!;
    public string Name { get; set; } = null!;

    public ChartType Type { get; set; } = ChartType.Column;
    public string? Subtype { get; set; }
    public string? Title { get; set; }
    public string? DataSource { get; set; }
    public List<ChartSeries> Series { get; set; } = null!;
    public string? AxisLabels { get; set; }
    public bool IsPivotChart { get; set; }

    public byte[]? Bytes { get; set; }
}
