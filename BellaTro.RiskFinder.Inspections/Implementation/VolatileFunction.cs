/*
 * Reports each volatile function (NOW, RAND, RANDARRAY, RANDBETWEEN, TODAY) used in the workbook's
 * formulas, with one finding per function. Run first groups the analysed worksheet formulas by the
 * volatile functions they call. It then expands each group into cell locations, each paired with
 * the formula text at that cell. Those pairs drive the location table, the formula list and the
 * per-formula highlights, all kept in the same order. The level rises from Observation to Weakness
 * only for NOW or TODAY in a workbook set to manual calculation.
 */
using System.Collections.Generic;
using System.Linq;
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class VolatileFunction : WorkbookInspection
{
    public override int Id => 90;
    public override string Name => "Volatile Function";
    public override InspectionCategory Category => InspectionCategory.VulnerableFormulas;

    public VolatileFunction(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }


    /// <summary>
    /// Matching is exact and case-sensitive, because Intersect uses the default string comparer
    /// rather than this set's.
    /// </summary>
    private readonly HashSet<string> _volatileFunctions = new () {"NOW", "RAND", "RANDARRAY", "RANDBETWEEN", "TODAY"};
    
    public override IEnumerable<Finding> Run()
    {
        // Maps each function name to the formulas that call it; each key later becomes one
        // finding.
        var lookup = new MultiLookup<string, WorksheetFormula>();
        
        foreach (var formula in _analysis.Formulas.OfType<WorksheetFormula>())
        {
            // Intersect yields distinct names, so a formula calling RAND twice is added under RAND
            // once, while a formula calling both NOW and RAND is added under each.
            foreach (var functionName in formula.ParsedFormula.Functions().Intersect(_volatileFunctions))
            {
                lookup.Add(functionName, formula);
            }
        }

        foreach (var group in lookup)
        {
            var functionName = group.Key;
            // A formula may cover several cells. Each location is paired with the text
            // _workbook.GetFormula returns for that cell, and later steps work from that text.
            var formulaLocations = group.SelectMany(x => x.Locations)
                .Select(location => (location, _workbook.GetFormula(location)))
                .ToList();

            // Manual calculation matters only for the date functions; RAND and the others stay at
            // Observation whatever the calculation mode.
            var manualCalculateDateFunction = _workbook.Settings.FormulaSettings.CalculationMode == CalcModeType.Manual &&
                                              (functionName == "NOW" || functionName == "TODAY");

            yield return new VolatileFunctionFinding
            {
                InspectionId = Id,
                Level = GetFindingLevel(manualCalculateDateFunction),
                DescriptionText = GetDescriptionText(),
                LocationText = GetLocationText(functionName, formulaLocations, manualCalculateDateFunction),
                ImprovementText = GetImprovementText(functionName),
                DisplayLocation = functionName,
                FunctionName = functionName,
                FormulaLocations = formulaLocations,
                Formulas = formulaLocations.Select(x => x.Item2).ToList(),
                FormulasHighlights = GetFormulaHighlights(functionName, formulaLocations)
            };
        }
    }

    private FindingLevel GetFindingLevel(bool manualCalculateDateFunction)
    {
        return !manualCalculateDateFunction ? FindingLevel.Observation : FindingLevel.Weakness;
    }

    private string GetDescriptionText()
    {
        return VolatileFunctionTexts.DescriptionText;
    }

    private string GetLocationText(string functionName, List<(CellRange, string)> formulaLocations, bool manualCalculateDateFunction)
    {
        var locationText = manualCalculateDateFunction
            ? VolatileFunctionTexts.LocationText1
            : VolatileFunctionTexts.LocationText2;

        string[] headers = {"Location", "Formula"};

        var locationRows = new System.Func<(CellRange, string), string[]>
        (
            formulaLocation => new []
            {
                RalbevelLink.GoToCell(_workbook, formulaLocation.Item1).ToString(),
                formulaLocation.Item2
            }
        );
        
        // Example: three locations fill {UsageCount} with 3 and {PlaceOrPlaces} with "places";
        // only a count of exactly 1 gives "place". The table has one row per location, holding a
        // cell link and the formula text.
        return locationText
            .Replace("{FunctionName}", functionName)
            .Replace("{UsageCount}", formulaLocations.Count.ToString())
            .Replace("{PlaceOrPlaces}", formulaLocations.Count == 1 ? "place" : "places")
            .Replace("{{VolatileFunctionLocations}}", FindingTextHelper.CreateTable(formulaLocations, headers, locationRows));
    }

    private string GetImprovementText(string functionName)
    {
        // NOW and TODAY get their own improvement text, and the other three functions share the
        // second one.
        var improvementText = functionName is "NOW" or "TODAY"
            ? VolatileFunctionTexts.ImprovementText1
            : VolatileFunctionTexts.ImprovementText2;

        return improvementText
            .Replace("{FunctionName}", functionName);
    }

    /// <summary>
    /// Returns one highlight list per location, in the same order as formulaLocations, so index i
    /// matches Formulas[i]. Each formula text is parsed again here.
    /// </summary>
    private List<List<int>> GetFormulaHighlights(string functionName, List<(CellRange, string)> formulaLocations)
    {
        var highlights = new List<List<int>>();
        
        foreach (var (_, formula) in formulaLocations)
        {
            var formulaHighlights = FormulaHighlighter.GetOperationHighlights(new XLParser.FormulaAnalyzer(formula), new [] { functionName });
            highlights.Add(formulaHighlights);
        }

        return highlights;
    }
}
