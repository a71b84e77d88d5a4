/*
 * Describes one worksheet: its names, tab colour, index, type, protection, visibility, input and
 * output flags, cell counts, and lists of the objects found on it. Each object list carries
 * ExcelObjectToIdConverter, so serializing a worksheet writes every list as an array of Id strings
 * rather than as nested objects. Deserializing a Worksheet with these lists present throws
 * NotSupportedException.
 */
using System.Text.Json.Serialization;
using BellaTro.Explore.Model.Json;

namespace BellaTro.Explore.Model.Objects;

public class Worksheet : IExcelObject
{
    public string Id { get; set; } = null!;
    public string Name { get; set; } = null!;
    public string CodeName { get; set; } = null!;
    public string? TabColor { get; set; }

    public int Index { get; set; }

    public WorksheetType Type { get; set; }
    public WorksheetProtection Protection { get; set; }
    public WorksheetVisibility Visibility { get; set; }

    public bool IsInput { get; set; }
    public bool IsOutput { get; set; }

    /// <summary>
    /// CellInfo is written in full, because it is not an IExcelObject and has no converter.
    /// </summary>
    public CellInfo CellInfo { get; set; } = null!;

    [JsonConverter(typeof(ExcelObjectToIdConverter))]
    public List<Chart> Charts { get; set; } = null!;

    [JsonConverter(typeof(ExcelObjectToIdConverter))]
    public List<ConditionalFormatRule> ConditionalFormatRules { get; set; } = null!;

    [JsonConverter(typeof(ExcelObjectToIdConverter))]
    public List<DataValidationRule> DataValidationRules { get; set; } = null!;

    [JsonConverter(typeof(ExcelObjectToIdConverter))]
    public List<DefinedName> DefinedNames { get; set; } = null!;

    [JsonConverter(typeof(ExcelObjectToIdConverter))]
    public List<UniqueFormula> Formulas { get; set; } = null!;

    [JsonConverter(typeof(ExcelObjectToIdConverter))]
    public List<Picture> Pictures { get; set; } = null!;

    [JsonConverter(typeof(ExcelObjectToIdConverter))]
    public List<PivotTable> PivotTables { get; set; } = null!;

    [JsonConverter(typeof(ExcelObjectToIdConverter))]
    public List<Table> Tables { get; set; } = null!;

    [JsonConverter(typeof(ExcelObjectToIdConverter))]
    public List<VbaModule> VbaModules { get; set; } = null!;
}
