/*
 * Holds the results of analysing one workbook and answers whether, or where, cells of a given
 * classification lie within a range.
 */
namespace BellaTro.SourceInspector.Analysis.Model;

public class ExcelAnalysis
{
    public DefinedNameCollection DefinedNames { get; set; }
    
    public ExternalConnectionCollection ExternalConnections { get; set; }

    public FormulaCollection Formulas { get; set; }

    public Dictionary<string, WorksheetInfo> Worksheets { get; set; }
    
    public bool HasCellsWith(
        CellClassification classification,
        CellRange cellRange
    )
    {
        // Finds the sheet by the range's worksheet name; a name missing from Worksheets throws
        // KeyNotFoundException.
        return Worksheets[cellRange.Worksheet].CellMaps[classification].HasOverlapWith(cellRange);
    }

    public List<CellRange> GetCellsWith(
        CellClassification classification,
        CellRange cellRange
    )
    {
        return Worksheets[cellRange.Worksheet].CellMaps[classification].GetOverlapWith(cellRange);
    }
}
