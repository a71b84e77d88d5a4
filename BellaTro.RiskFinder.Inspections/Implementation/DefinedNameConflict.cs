/*
 * Reports defined names whose text occurs more than once among the workbook's names, with one
 * finding per duplicated text. Run drops names with no RefersTo and built-in names, groups the
 * rest by Text and keeps groups of two or more. For each group, GetDefinedNameUsages asks the
 * analysis for the formulas that use each member within its scope. Those usages feed the reference
 * list, the formulas, the highlight positions and the improvement table. Whether any member is
 * referenced selects the finding level and which texts are used.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class DefinedNameConflict(Workbook workbook, ExcelAnalysis analysis) : WorkbookInspection(workbook, analysis)
{
    public override int Id => 5;
    public override string Name => "Defined Name Conflict";
    public override InspectionCategory Category => InspectionCategory.ReferenceIssues;

    public override IEnumerable<Finding> Run() {
        // The sort fixes the order of members inside each group, which becomes the order of
        // NameConflicts and of the usage rows.
        var nameConflicts = _workbook.Worksheets.Names
            .OrderBy(name => name.SheetIndex == 0) // Workbook defined names first
            .ThenBy(name => name.SheetIndex)
            .Where(name => name.RefersTo != null && !name.IsBuiltInDefinedName()) // Ignore built-in defined names (print area, print titles, filter database)
            .GroupBy(name => name.Text) // Group defined names with the same name
            .Where(name => name.Count() > 1); // Select defined names that occur more than once
        foreach (var nameConflict in nameConflicts) {
            // A group counts as referenced if even one member is referred to; this flag alone
            // decides Risk versus Observation.
            var isReferenced = nameConflict.Any(name => name.IsReferred);
            // SheetIndex 0 marks a workbook-scoped name, so this is true when one duplicate has
            // workbook scope rather than all being sheet-scoped.
            var isDefinedInWorkbook = nameConflict.Any(name => name.SheetIndex == 0);
            var nameUsages = GetDefinedNameUsages(nameConflict).ToList();
            var referenceLocations = nameUsages.Select(x => (x.Location, x.Formula.FormulaA1, x.Scope)).ToList();
            var formulas = nameUsages.Select(x => x.Formula.FormulaA1).ToList();
            // One highlight list per usage, in the same order as formulas; only defined-name
            // references whose innermost last token equals the duplicated name are marked.
            var formulasHighlights = nameUsages
                .Select(x => FormulaHighlighter.GetNodeWithConditionHighlights(x.Formula.ParsedFormula, node =>
                    node.IsDefinedNameReference() && node.ChildNodes.Last().ChildNodes.Last().Token.Text == nameConflict.Key))
                .ToList();
            // NameConflicts pairs each member's text with its scope, using "Workbook" when
            // GetScope returns null.
            yield return new DefinedNameConflictFinding {
                InspectionId = Id,
                Level = GetFindingLevel(isReferenced),
                Name = nameConflict.Key,
                NameConflicts = nameConflict.Select(name => (name.Text, name.GetScope(_workbook) ?? "Workbook")).ToList(),
                DescriptionText = GetDescriptionText(),
                LocationText = GetLocationText(nameConflict, isReferenced, isDefinedInWorkbook),
                ImprovementText = GetImprovementText(nameUsages, isReferenced),
                DisplayLocation = $"Defined name \"{nameConflict.Key}\"",
                ReferenceLocations = referenceLocations,
                Formulas = formulas, 
                FormulasHighlights = formulasHighlights, 
            };
        }
    }

    /// <summary>
    /// Yields one usage per location of each formula, not one per formula, so a formula reported at
    /// two cells gives two rows, sorted by location type and then by location.
    /// </summary>
    private IEnumerable<DefinedNameUsage> GetDefinedNameUsages(IEnumerable<Name> nameConflict) {
        foreach (var name in nameConflict) {
            var scope = name.GetScope(_workbook);
            foreach (var formula in _analysis.DefinedNames.GetUsedFormulas(name.Text, scope)) {
                foreach (var (locationType, location) in formula.GetLocations().OrderBy(x => x.Item1).ThenBy(x => x.Item2)) {
                    yield return new DefinedNameUsage {
                        // If locationType = Cell, location = cell address. If locationType = WorksheetFromExternalReference, location = worksheet name.
                        Location = locationType == ExcelObjectType.CellRange ? location : formula.GetLocationString().CapitalizeFirstLetter(), 
                        Formula = formula,
                        Scope = scope ?? "Workbook"
                    };
                }
            }
        }
    }
    
    
    private class DefinedNameUsage
    {
        public string  Location { get; set; }
        public Formula Formula  { get; set; }
        public string  Scope    { get; set; }
    }
    
    private FindingLevel GetFindingLevel(bool isReferenced) {
        return isReferenced
            ? FindingLevel.Risk // May lead to incorrect calculations via INDIRECT or Refers To
            : FindingLevel.Observation; // Why not delete unused conflicts?
    }
    
    private string GetDescriptionText() {
        return DefinedNameConflictTexts.DescriptionText;
    }
    
    /// <summary>
    /// Picks one of four templates from the two flags, then fills placeholders;
    /// {CountWorksheetsOrAWorksheet} uses count minus one, so a group of 3 gives "2 worksheets" and
    /// a group of 2 gives "a worksheet".
    /// </summary>
    private string GetLocationText(IGrouping<string, Name> nameConflict, bool isReferenced, bool isDefinedInWorkbook) {
        var locationText = isReferenced switch {
            true when isDefinedInWorkbook => DefinedNameConflictTexts.LocationText1,
            true                          => DefinedNameConflictTexts.LocationText2,
            false when isDefinedInWorkbook => DefinedNameConflictTexts.LocationText3,
            false                          => DefinedNameConflictTexts.LocationText4
        };
        return locationText
            .Replace("{Name}", nameConflict.Key)
            .Replace("{Count}", nameConflict.Count().ToString())
            .Replace("{CountWorksheetsOrAWorksheet}", nameConflict.Count() - 1 > 1 ? $"{nameConflict.Count() - 1} worksheets" : "a worksheet")
            .Replace("{{DuplicatedDefinedNamesTable}}", _workbook.CreateDefinedNamesTable(nameConflict));
    }
    
    /// <summary>
    /// Referenced groups get a Location/Formula/Scope table in which worksheet-formula locations
    /// become go-to-cell links and other locations stay plain text; both variants then get the Name
    /// Manager button.
    /// </summary>
    private string GetImprovementText(List<DefinedNameUsage> nameUsages, bool isReferenced) {
        var improvementText = isReferenced
            ? DefinedNameConflictTexts.ImprovementText1.Replace("{{UsedNameReferencesTable}}", FindingTextHelper.CreateTable(nameUsages, 
                headers: new[] { "Location", "Formula", "Scope" }, 
                valuesForRow: x => new[] { x.Formula is WorksheetFormula ? RalbevelLink.GoToCell(_workbook, new CellRange(x.Location), true).ToString() : x.Location, x.Formula.FormulaA1, x.Scope }))
            : DefinedNameConflictTexts.ImprovementText2;
        return improvementText
            .Replace("{{OpenNameManagerButton}}", RalbevelLink.OpenDefinedNames(_workbook).ToString("Open Name Manager", true));
    }
}

/// <summary>
/// ReferenceLocations holds a (location, A1 formula, scope) triple per usage, and Formulas and
/// FormulasHighlights are parallel lists with one entry per usage.
/// </summary>
public class DefinedNameConflictFinding : WorkbookFinding
{
    public string                        Name              { get; set; }
    public List<(string, string)>        NameConflicts     { get; set; }
    public List<(string, string, string)>  ReferenceLocations { get; set; }
    public List<string>                 Formulas           { get; set; }
    public List<List<int>>               FormulasHighlights { get; set; }
}
