/*
 * Bundles the per-worksheet lookups — blocks, cell classification maps, data types, formulas,
 * merged cells and styles — with the worksheet dimensions.
 */
namespace BellaTro.RiskFinder.Analysis.Model;

public class WorksheetInfo
{
    public WorksheetBlocks Blocks { get; set; }
    public Dictionary<CellClassification, CellRangeMap> CellMaps { get; set; }
    public WorksheetDataTypes DataTypes { get; set; }
    public CellRange Dimensions { get; set; }
    public WorksheetFormulas Formulas { get; set; }
    public List<CellRange> MergedCells { get; set; }
    public WorksheetStyles Styles { get; set; }
}
