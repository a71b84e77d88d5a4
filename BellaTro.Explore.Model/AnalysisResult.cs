/*
 * Gathers everything found in one workbook analysis: the workbook itself, string-keyed
 * dictionaries for each kind of object, and a flat list of references between objects. The Total
 * properties are computed from these collections each time they are read. Every collection and
 * Workbook.CellInfo must therefore be assigned first, because the null! defaults only silence
 * nullable warnings and leave the properties null.
 */
using BellaTro.Explore.Model.Objects;
using BellaTro.Explore.Model.References;

namespace BellaTro.Explore.Model;

public class AnalysisResult
{
    public Guid Guid { get; set; }

    public Dictionary<string, Chart> Charts { get; set; } = null!;
    public Dictionary<string, ConditionalFormatRule> ConditionalFormatRules { get; set; } = null!;
    public Dictionary<string, Connection> Connections { get; set; } = null!;
    public Dictionary<string, DataValidationRule> DataValidationRules { get; set; } = null!;
    public Dictionary<string, DefinedName> DefinedNames { get; set; } = null!;
    public Dictionary<string, ExternalSource> ExternalSources { get; set; } = null!;
    public Dictionary<string, UniqueFormula> Formulas { get; set; } = null!;
    public Dictionary<string, Picture> Pictures { get; set; } = null!;
    public Dictionary<string, PivotTable> PivotTables { get; set; } = null!;
    public Dictionary<string, Query> Queries { get; set; } = null!;
    public Dictionary<string, Table> Tables { get; set; } = null!;
    public Dictionary<string, VbaModule> VbaModules { get; set; } = null!;
    public Workbook Workbook { get; set; } = null!;
    public Dictionary<string, Worksheet> Worksheets { get; set; } = null!;

    public List<IReference> References { get; set; } = null!;

    public int TotalCells => Workbook.CellInfo.TotalCellCount;
    public int TotalFormulas => Formulas.Count;
    /// <summary>
    /// Sums the eleven object dictionaries but leaves out Formulas, Worksheets and Workbook. For
    /// example, 2 charts, 1 table and nothing else gives 3.
    /// </summary>
    public int TotalObjects => Charts.Count + ConditionalFormatRules.Count + Connections.Count + DataValidationRules.Count + DefinedNames.Count + ExternalSources.Count + Pictures.Count + PivotTables.Count + Queries.Count + Tables.Count + VbaModules.Count;
    public int TotalReferences => References.Count;
    public int TotalWorksheets => Worksheets.Count;
}
