/*
 * Finds uses of deprecated worksheet functions in the analysed formulas and produces one finding
 * per function name found. Run gathers every WorksheetFormula whose parsed function names overlap
 * the dictionary keys into a MultiLookup keyed by function name. For each group it expands the
 * formulas into their cell locations and reads the formula text back from the workbook at each
 * one. The resulting list drives the location table, the prompt items, the formula list and the
 * highlight indexes. The dictionary's replacement name feeds the improvement and prompt texts,
 * while N and T get texts of their own.
 */
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;
using XLParser;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class DeprecatedFunction : WorkbookInspection
{
    // See:
    // https://support.microsoft.com/en-us/office/excel-functions-alphabetical-b3944572-255d-4efb-bb96-c6d90033e188
    private readonly Dictionary<string, string> _deprecatedFunctions = new ()
    {
        { "BETADIST", "BETA.DIST" },
        { "BETAINV", "BETA.INV" },
        { "BINOMDIST", "BINOM.DIST" },
        { "CEILING", "CEILING.MATH" },
        { "CEILING.PRECISE", "CEILING.MATH" },
        { "CHIDIST", "CHISQ.DIST.RT" },
        { "CHIINV", "CHISQ.INV.RT" },
        { "CHITEST", "CHISQ.TEST" },
        { "CONCATENATE", "CONCAT" },
        { "CONFIDENCE", "CONFIDENCE.NORM" },
        { "COVAR", "COVARIANCE.P" },
        { "CRITBINOM", "BINOM.INV" },
        { "DATEDIF", "DAYS" },
        { "EXPONDIST", "EXPON.DIST" },
        { "FALSE", "FALSE" },
        { "FDIST", "F.DIST.RT" },
        { "FINV", "F.INV.RT" },
        { "FLOOR", "FLOOR.MATH" },
        { "FORECAST", "FORECAST.LINEAR" },
        { "FTEST", "F.TEST" },
        { "GAMMADIST", "GAMMA.DIST" },
        { "GAMMAINV", "GAMMA.INV" },
        { "HYPGEOMDIST", "HYPGEOM.DIST" },
        { "ISO.CEILING", "CEILING.MATH" },
        { "JIS", "DBCS" },
        { "LOGINV", "LOGNORM.INV" },
        { "LOGNORMDIST", "LOGNORM.DIST" },
        { "N", "" },
        { "MODE", "MODE.SNGL" },
        { "NEGBINOMDIST", "NEGBINOM.DIST" },
        { "NORMDIST", "NORM.DIST" },
        { "NORMINV", "NORM.INV" },
        { "NORMSDIST", "NORM.S.DIST" },
        { "NORMSINV", "NORM.S.INV" },
        { "PERCENTILE", "PERCENTILE.INC" },
        { "PERCENTRANK", "PERCENTRANK.INC" },
        { "POISSON", "POISSON.DIST" },
        { "QUARTILE", "QUARTILE.INC" },
        { "RANK", "RANK.EQ" },
        { "SINGLE", "SINGLE" },
        { "STDEV", "STDEV.S" },
        { "STDEVP", "STDEV.P" },
        { "T", "" },
        { "TDIST", "T.DIST.2T" },
        { "TINV", "T.INV.2T" },
        { "TRUE", "TRUE" },
        { "TTEST", "T.TEST" },
        { "VALUE", "NUMBERVALUE" },
        { "VAR", "VAR.S" },
        { "VARP", "VAR.P" },
        { "WEIBULL", "WEIBULL.DIST" },
        { "ZTEST", "Z.TEST" }
    };

    public override int Id => 78;
    public override string Name => "Deprecated Function";
    public override InspectionCategory Category => InspectionCategory.VulnerableFormulas;

    public DeprecatedFunction(Aspose.Cells.Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public override IEnumerable<Finding> Run()
    {
        // Collects formulas under each matched function name; Run then enumerates it as IGrouping
        // values, one per name.
        var deprecatedFunctionUsage = new MultiLookup<string, WorksheetFormula>();

        foreach (var worksheetFormula in _analysis.Formulas.OfType<WorksheetFormula>())
        {
            // Intersect yields distinct names. A formula calling STDEV twice is added once under
            // STDEV, while a formula calling both STDEV and VAR is added once under each.
            foreach (var funcName in worksheetFormula.ParsedFormula.Functions().Intersect(_deprecatedFunctions.Keys))
            {
                deprecatedFunctionUsage.Add(funcName, worksheetFormula);
            }
        }

        foreach (IGrouping<string, WorksheetFormula> funcUsage in deprecatedFunctionUsage)
        {
            var funcName = funcUsage.Key;
            // A single WorksheetFormula can cover several ranges, and each range becomes its own
            // entry paired with the text returned by _workbook.GetFormula. Counts are therefore
            // per location: one formula with 3 locations gives 3 table rows and a UsageCount of 3.
            var formulaLocations = funcUsage
                .SelectMany(formula => formula.Locations).ToList()
                .Select(location => (location, _workbook.GetFormula(location))).ToList();

            // The indexer cannot miss, because every group key came out of the Intersect with
            // these same keys.
            var funcReplacement = _deprecatedFunctions[funcName];

            // FormulaLocations, Formulas and FormulasHighlights are all derived from the same
            // formulaLocations list. Index i in each of them therefore refers to the same cell
            // range.
            var deprecatedFunctionFinding = new DeprecatedFunctionFinding
            {
                InspectionId = Id,
                Level = GetFindingLevel(),
                DescriptionText = GetDescriptionText(),
                LocationText = GetLocationText(funcName, formulaLocations),
                ImprovementText = GetImprovementText(funcName, funcReplacement),
                PromptSuggestion = GetPromptSuggestion(funcName, funcReplacement, formulaLocations),
                DisplayLocation = funcName,
                FunctionName = funcName,
                FormulaLocations = formulaLocations,
                Formulas = formulaLocations.Select(x => x.Item2).ToList(),
                FormulasHighlights = GetFormulaHighlights(funcName, formulaLocations)
            };

            // Because Run is an iterator, none of the collection above runs until a caller starts
            // enumerating the findings.
            yield return deprecatedFunctionFinding;
        }
    }

    private FindingLevel GetFindingLevel()
    {
        return FindingLevel.Risk;
    }

    private string GetDescriptionText()
    {
        return DeprecatedFunctionTexts.DescriptionText;
    }

    /// <summary>
    /// Builds one table row per location, made of a go-to-cell link and the formula text, and
    /// substitutes it into the template with the name and count. A count of 1 gives "place"; any
    /// other count, including 0, gives "places".
    /// </summary>
    private string GetLocationText(string functionName, List<(CellRange, string)> formulaLocations)
    {
        string[] headers = new string[] { "Location", "Formula" };

        Func<(CellRange, string), string[]> getRowData = (formulaLocation) => new string[]
        {
            RalbevelLink.GoToCell(_workbook, formulaLocation.Item1, true).ToString(),
            formulaLocation.Item2
        };

        return DeprecatedFunctionTexts.LocationText
            .Replace("{FunctionName}", functionName)
            .Replace("{UsageCount}", formulaLocations.Count.ToString())
            .Replace("{PlaceOrPlaces}", formulaLocations.Count == 1 ? "place" : "places")
            .Replace("{{DeprecatedFunctionLocations}}",
                FindingTextHelper.CreateTable(formulaLocations, headers, getRowData));
    }

    /// <summary>
    /// For N and T, the fixed texts are returned and the empty replacement is never used. For any
    /// other name, both placeholders are filled, e.g. STDEV yields a text naming STDEV and STDEV.S.
    /// </summary>
    private string GetImprovementText(string functionName, string replacementFunction)
    {
        switch (functionName)
        {
            case "N":
                return DeprecatedFunctionTexts.ImprovementText1;
            case "T":
                return DeprecatedFunctionTexts.ImprovementText2;
            default:
                return DeprecatedFunctionTexts.ImprovementText3
                    .Replace("{FunctionName}", functionName)
                    .Replace("{ReplacementFunction}", replacementFunction);
        }
    }

    /// <summary>
    /// Follows the same three-way split as GetImprovementText. Placeholders in the returned text
    /// are filled by GetPromptSuggestion, not here.
    /// </summary>
    private string GetPromptTaskText(string functionName)
    {
        switch (functionName)
        {
            case "N":
                return DeprecatedFunctionTexts.PromptTaskText1;
            case "T":
                return DeprecatedFunctionTexts.PromptTaskText2;
            default:
                return DeprecatedFunctionTexts.PromptTaskText3;
        }
    }

    /// <summary>
    /// Builds a single prompt group titled with the bolded function name. It holds one item per
    /// location, showing the bolded range with its CellCount.
    /// </summary>
    private PromptSuggestion GetPromptSuggestion(string functionName, string replacementFunction, List<(CellRange, string Formula)> formulaLocations)
    {
        return new PromptSuggestion
        {
            WorkflowText = PromptWorkflowText,
            ChangeReportText = PromptChangeReportText,
            ReportColumns = DeprecatedFunctionTexts.PromptReportColumns,
            TaskText = GetPromptTaskText(functionName).Replace("{FunctionName}", functionName).Replace("{ReplacementFunction}", replacementFunction),
            Label = "Replace deprecated functions",
            Groups = new List<PromptGroup>
            {
                new PromptGroup("**" + functionName + "**", formulaLocations.Select(x => new PromptItem($"**{x.Item1}**", $"**{x.Item1}**"){ CellCount = x.Item1.CellCount }).ToList())
            }
        };
    }
    /// <summary>
    /// Re-analyses each location's formula text and asks the highlighter for the positions of
    /// functionName in it. One list is added per entry, so the result stays parallel to
    /// formulaLocations.
    /// </summary>
    private List<List<int>> GetFormulaHighlights(string functionName, List<(CellRange, string)> formulaLocations)
    {
        var formulaHighlights = new List<List<int>>();

        foreach ((CellRange location, string formula) in formulaLocations)
        {
            var highlightIndexes = FormulaHighlighter.GetOperationHighlights(new FormulaAnalyzer(formula), new string[] { functionName });
            formulaHighlights.Add(highlightIndexes);
        }

        return formulaHighlights;
    }
}

/// <summary>
/// Carries the data for one deprecated function name: its locations, the formula text at each and
/// the matching highlight indexes.
/// </summary>
public class DeprecatedFunctionFinding : WorkbookFinding
{
    public string FunctionName { get; set; }
    /// <summary>
    /// Only the first tuple element is named; the second holds the formula text read from the
    /// workbook for that range.
    /// </summary>
    public List<(CellRange location, string)> FormulaLocations { get; set; }
    public List<string> Formulas { get; set; }
    public List<List<int>> FormulasHighlights { get; set; }
}
