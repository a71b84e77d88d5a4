/*
 * Holds a formula found outside the cell grid, with one named location and the references parsed
 * from it.
 */
namespace BellaTro.RiskFinder.Analysis.Model;

public class SpreadsheetFormula : Formula
{
    public string LocationName { get; }
    public string LocationDetails { get; }
    public List<IReference> References { get; set; }

    public SpreadsheetFormula(string formulaA1, string worksheet, ExcelObjectType locationType, string locationName,
        string locationDetails) : base(formulaA1, worksheet, locationType)
    {
        LocationName = locationName;
        LocationDetails = locationDetails;
        References = new List<IReference>();
    }

    /// <summary>
    /// Yields exactly one location, unlike a worksheet formula, which can sit in many cells.
    /// </summary>
    public override IEnumerable<(ExcelObjectType ObjectType, string Location)> GetLocations()
    {
        yield return (LocationType, LocationName);
    }

    public override string GetLocationString()
    {
        return $"{LocationType.ToCustomString()} {LocationName}";
    }

    public override string ToString()
    {
        return $"({LocationType}, {LocationName}): {FormulaA1}";
    }
}
