/*
 * Describes one defined name with its formula or value, an optional worksheet and an optional
 * external source name. SheetIndex is JsonIgnore and stays in memory only.
 */
using System.Text.Json.Serialization;

namespace BellaTro.Explore.Model.Objects;

public class DefinedName : IExcelObject
{
    public string Id { get; set; } = null!;
    public string? Worksheet { get; set; }
    public string Name { get; set; } = null!;
    public string? Formula { get; set; }
    public string? Value { get; set; }
    public bool IsHidden { get; set; }
    public string? ExternalSource { get; set; }

    [JsonIgnore]
    public int SheetIndex { get; set; }
}
