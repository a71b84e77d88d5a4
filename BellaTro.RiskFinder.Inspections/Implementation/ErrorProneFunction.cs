/*
 * Reports workbook formulas that call CELL, HLOOKUP, INFO, INDIRECT, LOOKUP, OFFSET, TEXT or
 * VLOOKUP. Run groups every worksheet formula under each of these function names it calls, then
 * yields one finding per function listing every location of those formulas with its formula text.
 * The location text fills a per-function template with the usage count and a table of links to the
 * cells, the improvement text is chosen per function, and each formula text is analysed again to
 * highlight that function's calls.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Attributes;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;
using XLParser;

namespace BellaTro.RiskFinder.Inspections.Implementation;

[Inspection(106)]
public class ErrorProneFunction : WorkbookInspection
{
    public override int Id => 106;

    public override string Name => "Error Prone Function";

    public override InspectionCategory Category => InspectionCategory.VulnerableFormulas;

    private readonly HashSet<string> _errorProneFunctions = new()
    {
        "CELL",
        "HLOOKUP",
        "INFO",
        "INDIRECT",
        "LOOKUP",
        "OFFSET",
        "TEXT",
        "VLOOKUP"
    };

    public ErrorProneFunction(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public override IEnumerable<Finding> Run()
    {
        var functions = new MultiLookup<string, WorksheetFormula>();
        foreach (var formula in _analysis.Formulas.OfType<WorksheetFormula>())
        {
            // Intersect yields each distinct name once, so a formula calling VLOOKUP twice is
            // added to the VLOOKUP group only once.
            foreach (var function in formula.ParsedFormula.Functions().Intersect(_errorProneFunctions))
            {
                functions.Add(function, formula);
            }
        }

        foreach (var group in functions)
        {
            var functionName = group.Key;

            // A formula shared by several cells contributes all its locations, and each location
            // is paired with its own formula text from the workbook.
            List<(CellRange, string)> formulaLocations = group
                .SelectMany(formula => formula.Locations)
                .ToList()
                .Select(location => (location, _workbook.GetFormula(location)))
                .ToList();

            yield return new ErrorProneFunctionFinding
            {
                InspectionId = Id,
                Level = GetFindingLevel(),
                DescriptionText = GetDescriptionText(),
                LocationText = GetLocationText(functionName, formulaLocations),
                ImprovementText = GetImprovementText(functionName),
                DisplayLocation = functionName,
                FunctionName = functionName,
                FormulaLocations = formulaLocations,
                Formulas = formulaLocations.Select(x => x.Item2).ToList(),
                FormulasHighlights = GetFormulaHighlights(functionName, formulaLocations)
            };
        }
    }

    /// <summary>
    /// Every finding of this inspection is a weakness, whatever the function.
    /// </summary>
    private FindingLevel GetFindingLevel()
    {
        return FindingLevel.Weakness;
    }

    private string GetDescriptionText()
    {
        return ErrorProneFunctionTexts.DescriptionText;
    }

    /// <summary>
    /// Each name in _errorProneFunctions has its own template; for any other name the switch leaves
    /// the text empty.
    /// </summary>
    private string GetLocationText(string functionName, List<(CellRange, string)> formulaLocations)
    {
        var locationText = "";

        switch (functionName)
        {
            case "CELL":
                locationText = ErrorProneFunctionTexts.LocationText1;
                break;

            case "INFO":
                locationText = ErrorProneFunctionTexts.LocationText2;
                break;

            case "OFFSET":
                locationText = ErrorProneFunctionTexts.LocationText3;
                break;

            case "LOOKUP":
                locationText = ErrorProneFunctionTexts.LocationText4;
                break;

            case "HLOOKUP":
                locationText = ErrorProneFunctionTexts.LocationText5;
                break;

            case "VLOOKUP":
                locationText = ErrorProneFunctionTexts.LocationText6;
                break;

            case "TEXT":
                locationText = ErrorProneFunctionTexts.LocationText7;
                break;

            case "INDIRECT":
                locationText = ErrorProneFunctionTexts.LocationText8;
                break;
        }

        var formulaHeadings = new[] { "Location", "Formula" };
        Func<(CellRange, string), string[]> formulaGeneratorMethod = (formulaLocation) =>
        {
            var cell = formulaLocation.Item1;
            var formula = formulaLocation.Item2;
            return new[]
            {
                RalbevelLink.GoToCell(_workbook, cell, true).ToString(),
                formula
            };
        };

        // Placeholders are filled after the template is chosen: with three locations the text gets
        // "3" and "places", and the table has one row per location holding a go-to-cell link and
        // the formula.
        locationText = locationText
            .Replace("{UsageCount}", formulaLocations.Count.ToString())
            .Replace("{PlaceOrPlaces}", formulaLocations.Count == 1 ? "place" : "places")
            .Replace("{{ErrorProneFunctionLocations}}", FindingTextHelper.CreateTable(formulaLocations, formulaHeadings, formulaGeneratorMethod));

        return locationText;
    }

    /// <summary>
    /// The three lookups share one template; HLOOKUP gets "row" and "rows", while VLOOKUP and
    /// LOOKUP get "column" and "columns".
    /// </summary>
    private string GetImprovementText(string functionName)
    {
        switch (functionName)
        {
            case "VLOOKUP":
            case "HLOOKUP":
            case "LOOKUP":
                return ErrorProneFunctionTexts.ImprovementText1
                    .Replace("{FunctionName}", functionName)
                    .Replace("{ColumnOrRow}", functionName == "HLOOKUP" ? "row" : "column")
                    .Replace("{ColumnsOrRows}", functionName == "HLOOKUP" ? "rows" : "columns");

            case "CELL":
            case "INFO":
            case "TEXT":
                return ErrorProneFunctionTexts.ImprovementText2;

            case "OFFSET":
                return ErrorProneFunctionTexts.ImprovementText3;

            case "INDIRECT":
                return ErrorProneFunctionTexts.ImprovementText4;

            default:
                return "";
        }
    }

    /// <summary>
    /// Analyses each formula text afresh and returns highlights for the calls of functionName, one
    /// list per location in the same order as formulaLocations.
    /// </summary>
    private List<List<int>> GetFormulaHighlights(string functionName, List<(CellRange, string)> formulaLocations)
    {
        List<List<int>> formulaHighlights = new();
        foreach (var (_, formula) in formulaLocations)
        {
            var formulaAnalyzer = new FormulaAnalyzer(formula);
            var highlights = FormulaHighlighter.GetOperationHighlights(formulaAnalyzer, new[] { functionName });
            formulaHighlights.Add(highlights);
        }

        return formulaHighlights;
    }
}
