/*
 * Stands for one formula that can sit in many cells, with its A1 and R1C1 text, the ranges it
 * occupies, and data filled in later such as references per cell and clusters. Its location type
 * is always a cell range. GetLocationFormula gives the A1 text and parse for any one of those
 * cells.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Utility;
using XLParser;

namespace BellaTro.RiskFinder.Analysis.Model;

public class WorksheetFormula : Formula
{
    public CellRangeCollection Locations { get; }
    /// <summary>
    /// Expands each location range into single-cell ranges.
    /// </summary>
    public IEnumerable<CellRange> Cells => Locations.SelectMany(x => x.GetAllCells());
    public List<CellRange> FormulaClusters { get; set; }
    public string FormulaR1C1 { get; }
    public bool IsArrayFormula { get; }
    public bool IsMultiCellArrayFormula { get; set; }
    public Dictionary<CellRange, List<IReference>> References { get; set; }
    public List<ExtendedReference> ExtendedReferences { get; set; }

    public WorksheetFormula(string worksheet, string formulaA1, string formulaR1C1, bool isArrayFormula) : base(formulaA1, worksheet, ExcelObjectType.CellRange)

    {
        Locations = new CellRangeCollection();
        FormulaR1C1 = formulaR1C1;
        IsArrayFormula = isArrayFormula;
    }

    public override IEnumerable<(ExcelObjectType ObjectType, string Location)> GetLocations()
    {
        return Locations.Select(location => (LocationType, location.ToString()));
    }

    public override string GetLocationString()
    {
        // Example: five cells starting at A1 give "A1 (and 4 other cells)".
        return Locations.CellCount == 1 ? Locations.FirstCell.ToString() : Locations.FirstCell + $" (and {Locations.CellCount - 1} other cells)";
    }

    public override string ToString()
    {
        return $"({LocationType}, {string.Join(", ", Locations)}): {FormulaA1}";
    }

    public (string, FormulaAnalyzer) GetLocationFormula(CellRange formulaCell, Workbook workbook)
    {
        // Only the first cell reuses the stored A1 text and parse. Any other cell reads its own
        // formula text from the workbook and is parsed again on each call.
        if (formulaCell.Equals(Locations.FirstCell))
        {
            return (FormulaA1, ParsedFormula);
        }

        var formula = workbook.GetFormula(formulaCell);
        return (formula, new FormulaAnalyzer(formula));
    }
}
