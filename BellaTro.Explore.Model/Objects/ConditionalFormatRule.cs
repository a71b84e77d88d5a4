/*
 * Describes one conditional formatting rule and the cells it covers. Its Formulas list is marked
 * JsonIgnore, so it is available in memory but left out of serialized output.
 */
using System.Text.Json.Serialization;

namespace BellaTro.Explore.Model.Objects;

public class ConditionalFormatRule : IExcelObject
{
    public string Id { get; set; } = null!;
    public string? Worksheet { get; set; }
    public string CellRanges { get; set; } = null!;
    public int CellCount { get; set; }
    public string Description { get; set; } = null!;
    public int Priority { get; set; }
    public bool StopIfTrue { get; set; }

    [JsonIgnore]
    public List<string> Formulas { get; set; } = null!;
}
