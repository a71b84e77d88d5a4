/*
 * Flattens the formulas of all worksheets into one list in input order, lets more be appended and
 * finds the formula attached to a named object.
 */
namespace BellaTro.SourceInspector.Analysis.Model;

public class FormulaCollection : IEnumerable<Formula>
{
    private readonly List<Formula> _formulas;

    public int Count => _formulas.Count;

    public FormulaCollection(IEnumerable<WorksheetFormulas> worksheetFormulas)
    {
        _formulas = new();

        foreach (var sheetFormulaSet in worksheetFormulas)
        {
            _formulas.AddRange(sheetFormulaSet);
        }
    }

    /// <summary>
    /// Appends without removing duplicates.
    /// </summary>
    public void Add(IEnumerable<Formula> formulas)
    {
        _formulas.AddRange(formulas);
    }

    /// <summary>
    /// Searches only SpreadsheetFormula items. A null worksheet matches any sheet, the earliest
    /// added match wins, and null is returned when nothing matches.
    /// </summary>
    public SpreadsheetFormula? GetObjectFormula(ExcelObjectType locationType, string locationName,
        string? worksheet = null) =>
        _formulas.OfType<SpreadsheetFormula>().FirstOrDefault(x =>
            x.LocationType == locationType &&
            x.LocationName == locationName &&
            (worksheet == null || x.Worksheet == worksheet));

    public IEnumerator<Formula> GetEnumerator() => _formulas.GetEnumerator();

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

    public override string ToString()
    {
        return $"Count = {Count}";
    }
}
