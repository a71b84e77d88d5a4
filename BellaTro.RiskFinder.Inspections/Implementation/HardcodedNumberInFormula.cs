/*
 * Flags numeric literals typed directly into a formula and reports them as one finding per
 * formula. Run walks each function or operator part of the parsed formula. It skips arguments that
 * by convention hold constants, such as a lookup column index or a rounding digit count, and
 * collects the Number nodes that ShouldExcludeNumber lets through. The distinct values set the
 * level and the improvement text, and every matching node is highlighted. Aggregate then merges
 * similar formulas that use the same set of numbers and attaches a prompt suggestion listing each
 * number with its cell ranges.
 */
using Irony.Parsing;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Model;
using BellaTro.RiskFinder.Model.Findings;
using System.Globalization;
using XLParser;
namespace BellaTro.RiskFinder.Inspections.Implementation;
public class HardcodedNumberInFormula : FormulaInspection
{
    public override int Id => 80;
    public override string Name => "Hardcoded Number in Formula";
    public override InspectionCategory Category => InspectionCategory.UnreliableCalculations;
    public HardcodedNumberInFormula(Aspose.Cells.Workbook workbook, ExcelAnalysis analysis)
        : base(workbook, analysis)
    {
    }
    public override IEnumerable<Finding> Run(WorksheetFormula formula)
    {
        // The set keeps each value once for the level, the text and the aggregation key, while the
        // list keeps every node, so a number written twice is reported once but highlighted twice.
        HashSet<double> numbers = new HashSet<double>();
        List<ParseTreeNode> numberNodes = new List<ParseTreeNode>();
        foreach (var part in formula.FormulaParts)
        {
            // Argument indexes are zero-based, and a function missing from the table has no
            // ignored arguments. For VLOOKUP(A1,B:C,2,FALSE), index 2 holds the 2, so it is
            // skipped.
            var ignoredArguments = ExcludedFunctionArguments.TryGetValue(part.FunctionName, out var arguments) ? arguments : new int[0];
            // Arguments that are function calls are skipped, and only Number nodes that are direct
            // children of a remaining argument are taken.
            var partNumbers = part.FunctionArguments.Where((argument, i) => !ExcelFormulaParser.IsFunction(argument) && !ignoredArguments.Contains(i))
                                                    .SelectMany(x => x.ChildNodes.Where(node => ExcelFormulaParser.Is(node, "Number")));
            foreach (var node in partNumbers)
            {
                // The node text is parsed with the invariant culture, so a literal such as 0.19
                // gives the same value under any locale.
                var number = double.Parse(ExcelFormulaParser.Print(node), CultureInfo.InvariantCulture);
                if (ShouldExcludeNumber(number, part.FunctionName))
                    continue; // Ignore these numbers entirely

                // With =-5 the Number node holds 5, so the interpolated text =-5 matches and 5 is
                // not recorded.
                if (formula.FormulaA1 == $"=-{number}")
                    continue; // Don't warn about this case - it's common to write minus one as -1

                numbers.Add(number);
                numberNodes.Add(node);
            }
        }

        if (numbers.Any())
        {
            var numberList = numbers.ToList();
            var formulaHighlights = FormulaHighlighter.GetNodeHighlights(numberNodes);
            yield return new HardcodedNumberInFormulaFinding
            {
                InspectionId = Id,
                Level = GetFindingLevel(numberList),
                DescriptionText = GetDescriptionText(),
                LocationText = GetLocationText(),
                ImprovementText = GetImprovementText(numberList),
                CellRanges = formula.Locations.ToList(),
                Formula = formula.FormulaA1,
                FormulaHighlights = formulaHighlights,
                Numbers = numberList
            };
        }
    }

    // These numbers are often common, the chance of a typo is low, so we can ignore them
    private static readonly double[] ExcludedNumbers = new double[] { 0, 1 };

    // Functions that commonly have these arguments hardcoded - we ignore the arguments, but check the other arguments
    private static readonly Dictionary<string, int[]> ExcludedFunctionArguments = new Dictionary<string, int[]>
    {
        { "AGGREGATE", new[] { 0, 1, 3 } }, { "SUBTOTAL", new[] { 0 } },
        { "HLOOKUP", new[] { 2 } }, { "MATCH", new[] { 2, 3 } }, { "VLOOKUP", new[] { 2 } },
        { "XLOOKUP", new[] { 3, 4 } }, { "XMATCH", new[] { 2, 3 } }, { "ADDRESS", new[] { 0, 1, 2 } },
        { "DROP", new[] { 1, 2 } }, { "EXPAND", new[] { 1, 2, 3 } }, { "INDEX", new[] { 1, 2 } },
        { "OFFSET", new[] { 1, 2, 3, 4 } }, { "SORT", new[] { 1, 2 } }, { "TAKE", new[] { 1, 2 } },
        { "DATE", new[] { 0, 1, 2 } }, { "EDATE", new[] { 1 } }, { "EOMONTH", new[] { 1 } },
        { "TIME", new[] { 0, 1, 2 } }, { "YEARFRAC", new[] { 2 } }, { "CEILING", new[] { 1 } },
        { "CEILING.MATH", new[] { 1, 2 } }, { "CEILING.PRECISE", new[] { 1 } }, { "FIXED", new[] { 1 } },
        { "FLOOR", new[] { 1 } }, { "FLOOR.MATH", new[] { 1, 2 } }, { "FLOOR.PRECISE", new[] { 1 } },
        { "ISO.CEILING", new[] { 1 } }, { "ROUND", new[] { 1 } }, { "ROUNDDOWN", new[] { 1 } },
        { "ROUNDUP", new[] { 1 } }, { "TRUNC", new[] { 1 } }, { "CHAR", new[] { 0 } }, { "FIND", new[] { 2 } },
        { "FINDB", new[] { 2 } }, { "LEFT", new[] { 1 } }, { "LEFTB", new[] { 1 } }, { "MID", new[] { 1, 2 } },
        { "MIDB", new[] { 1, 2 } }, { "REPLACE", new[] { 1, 2 } }, { "REPLACEB", new[] { 1, 2 } },
        { "REPT", new[] { 1 } }, { "RIGHT", new[] { 1 } }, { "RIGHTB", new[] { 1 } }, { "SEARCH", new[] { 2 } },
        { "SEARCHB", new[] { 2 } }, { "SUBSTITUTE", new[] { 3 } }, { "UNICHAR", new[] { 0 } },
        { "LARGE", new[] { 1 } }, { "SMALL", new[] { 1 } }, { "PERCENTRANK", new[] { 2 } },
        { "PERCENTRANK.INC", new[] { 2 } }, { "PERCENTRANK.EXC", new[] { 2 } },
        { "PERCENTILE", new[] { 1 } }, { "PERCENTILE.INC", new[] { 1 } }, { "PERCENTILE.EXC", new[] { 1 } },
        { "QUARTILE", new[] { 1 } }, { "QUARTILE.INC", new[] { 1 } }, { "QUARTILE.EXC", new[] { 1 } },
    };


    /// <summary>
    /// These values are still reported, but they only keep the finding at the milder level.
    /// GetFindingLevel uses exact double equality, so 0.2 or 12.5 count as uncommon.
    /// </summary>
    private static readonly double[] CommonNumbers = new double[]
    {
        1e-6, 1e-5, 1e-4, 1e-3, 1e-2, 0.1, 0.25, 0.5, 0.75,
        2, 3, 4, 5, 7, 10, 12, 100, 1000, 1e4, 1e5, 1e6
    };

    /// <summary>
    /// The result is Risk as soon as one recorded number is outside CommonNumbers. For example,
    /// {12, 0.5} stays at the milder level, while {12, 0.19} becomes Risk.
    /// </summary>
    private FindingLevel GetFindingLevel(List<double> numbers)
    {
        return numbers.Any(x => !CommonNumbers.Contains(x)) ? FindingLevel.Risk : FindingLevel.Weakness;
    }

    private string GetDescriptionText()
    {
        return Texts.HardcodedNumberInFormulaTexts.DescriptionText;
    }

    private string GetLocationText()
    {
        return Texts.HardcodedNumberInFormulaTexts.LocationText;
    }

    /// <summary>
    /// With exactly one distinct number, its invariant text fills the {Number} placeholder, giving
    /// 0.19 rather than 0,19. With more than one, a general text without the values is used.
    /// </summary>
    private string GetImprovementText(List<double> numbers)
    {
        if (numbers.Count == 1)
        {
            return Texts.HardcodedNumberInFormulaTexts.ImprovementText1.Replace("{Number}", numbers[0].ToString(CultureInfo.InvariantCulture));
        }
        else
        {
            return Texts.HardcodedNumberInFormulaTexts.ImprovementText2;
        }
    }

    /// <summary>
    /// Findings are grouped by formula similarity, keyed on an order-independent hash of their
    /// Numbers, so {12, 7} and {7, 12} share a key. Each group's prompt suggestion is built from
    /// all of its findings and set on the first one before the group is merged.
    /// </summary>
    public override IEnumerable<Finding> Aggregate(List<Finding> findings)
    {
        var aggregator = _aggregation.ByFormulaSimilarity(x => (((HardcodedNumberInFormulaFinding)x).Numbers).GetUnorderedHashCode());
        foreach (var findingGroup in aggregator.Group(findings))
        {
            findingGroup.First.PromptSuggestion = GetPromptSuggestion(findingGroup.Findings);
            yield return aggregator.Merge(findingGroup);
        }
    }

    /// <summary>
    /// The name is that of the part's function or operator. 0 and 1 are always dropped, the
    /// percentage list applies only to %, and the second list only to * and /. So =A1*12 is
    /// ignored, but 12 under any other operator is reported.
    /// </summary>
    private bool ShouldExcludeNumber(double number, string functionName)
    {
        if (ExcludedNumbers.Contains(number))
            return true;

        if ((functionName == "%") && ExcludedNumbersPercentage.Contains(number))
            return true;

        if ((functionName == "*" || functionName == "/")
            && ExcludedNumbersMultiplyDivide.Contains(number))
            return true;

        return false;
    }

    private static readonly double[] ExcludedNumbersPercentage = new[] { 10.0, 25, 50, 75, 100 };
    private static readonly double[] ExcludedNumbersMultiplyDivide = new[] { 0.5, 2.0, 4, 7, 10, 12, 24, 30, 31, 52, 53, 60, 100, 365, 365.25, 366, 1000, 3600 };

    /// <summary>
    /// Each finding yields one (number, cell range) pair per number and range, and Distinct removes
    /// repeats across findings. Sorting before GroupBy makes the groups come out in ascending
    /// numeric order.
    /// </summary>
    private PromptSuggestion GetPromptSuggestion(IEnumerable<Finding> findings)
    {
        var numberLocations = findings.Cast<HardcodedNumberInFormulaFinding>().SelectMany(finding => finding.Numbers.SelectMany(number => finding.CellRanges.Select(cellRange => (number, cellRange)))).Distinct().OrderBy(x => x.number).ToList();

        return new PromptSuggestion
        {
            WorkflowText = PromptWorkflowText,
            ChangeReportText = PromptChangeReportText,
            ReportColumns = Texts.HardcodedNumberInFormulaTexts.PromptReportColumns,
            TaskText = Texts.HardcodedNumberInFormulaTexts.PromptTaskText,
            Label = "Extract hardcoded numbers",
            Groups = numberLocations.GroupBy(x => x.number, x => x.cellRange).Select(GetPromptGroup).ToList(),
            ItemsFormat = PromptItemsFormat.List
        };
    }

    /// <summary>
    /// Builds one group per number, with one item per cell range showing the number and the range
    /// in bold and carrying that range's cell count.
    /// </summary>
    private PromptGroup GetPromptGroup(IGrouping<double, CellRange> group)
    {
        var number = group.Key.ToString(CultureInfo.InvariantCulture);
        return new PromptGroup($"**{number}**", group.Select(cellRange => new PromptItem($"**{number}** in **{cellRange}**", $"**{cellRange}**", true)
        {
            CellCount = cellRange.CellCount
        }).ToList());
    }

    public override PromptSuggestion GetInspectionPromptSuggestion(List<Finding> findings)
    {
        return GetPromptSuggestion(findings);
    }
}
