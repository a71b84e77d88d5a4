/*
 * Reports each defined name whose formula contains at least one external reference, as one
 * observation per such formula. Run takes the analysis's spreadsheet formulas located in defined
 * names and keeps those with ExternalReference entries. It looks the Name up by the formula's
 * location name to get its text and scope sheet, then computes highlight positions for the
 * external references. The level and all three texts are fixed, with no placeholders filled.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class DefinedNameWithExternalReference(Workbook workbook, ExcelAnalysis analysis) : WorkbookInspection(workbook, analysis)
{
    public override int Id => 95;
    public override string Name => "Defined Name with External Reference";
    public override InspectionCategory Category => InspectionCategory.ExternalReferences;

    public override IEnumerable<Finding> Run() {
        foreach (var formula in _analysis.Formulas.OfType<SpreadsheetFormula>().Where(x => x.LocationType == ExcelObjectType.DefinedName)) { // Only defined names
            var externalReferences = formula.References.OfType<ExternalReference>().ToList();
            if (externalReferences.Any()) {
                var definedName = _workbook.Worksheets.Names[formula.LocationName];
                // SheetIndex counts from 1 for sheet-scoped names here, so SheetIndex 2 reads
                // Worksheets[1].
                var locationSheetName = definedName.SheetIndex == 0 ? null : _workbook.Worksheets[definedName.SheetIndex - 1].Name; // Null is workbook
                // Highlights are chosen by each external reference's ReferenceIndex, so internal
                // references in the same formula stay unmarked.
                var referenceHighlights = FormulaHighlighter.GetReferenceHighlights(formula.ParsedFormula, externalReferences.Select(x => x.ReferenceIndex));
                yield return new DefinedNameWithExternalReferenceFinding {
                    InspectionId = Id,
                    Level = GetFindingLevel(),
                    DescriptionText = GetDescriptionText(),
                    LocationText = GetLocationText(),
                    ImprovementText = GetImprovementText(),
                    Name = definedName.Text,
                    Worksheet = locationSheetName,
                    ExternalReferences = externalReferences.Select(x => x.LocationString).ToList(),
                    Formula = formula.FormulaA1,
                    FormulaHighlights = referenceHighlights
                };
            }
        }
    }
    
    /// <summary>
    /// The level never depends on the formula or on how many external references it holds.
    /// </summary>
    private FindingLevel GetFindingLevel() {
        return FindingLevel.Observation;
    }
    
    private string GetDescriptionText() {
        return DefinedNameWithExternalReferenceTexts.DescriptionText;
    }
    
    private string GetLocationText() {
        return DefinedNameWithExternalReferenceTexts.LocationText;
    }
    
    private string GetImprovementText() {
        return DefinedNameWithExternalReferenceTexts.ImprovementText;
    }
}

/// <summary>
/// Adds the location strings of the formula's external references to the defined-name finding data.
/// </summary>
public class DefinedNameWithExternalReferenceFinding : DefinedNameFinding
{
    public List<string> ExternalReferences { get; set; }
}
