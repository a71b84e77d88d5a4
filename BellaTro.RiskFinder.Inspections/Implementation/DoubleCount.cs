/*
 * Flags formula cells whose aggregate functions count the same cells more than once, either
 * because two argument ranges overlap or because a referenced cell already holds an aggregate over
 * part of the same range. Run splits the parsed formula into groups of nested equivalent
 * functions. For each cell of the formula it then gathers that group's references, adds ranges
 * reached through subtotal formulas found by the workbook analysis, and intersects them all. Each
 * formula cell yields at most one DoubleCountResult, which GenerateFindings turns into a finding
 * whose level and texts depend on how often the same cells repeat and whether subtotals are
 * involved.
 */
using Irony.Parsing;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Model.Findings;
using XLParser;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class DoubleCount : FormulaInspection
{
    /// <summary>
    /// Maps each accepted name to its family key, for example "+" to "SUM". It also decides which
    /// function groups get inspected at all.
    /// </summary>
    private readonly Dictionary<string, string> _acceptedFunctions;
    /// <summary>
    /// Maps each accepted name to every name in its family; nesting checks and subtotal-formula
    /// checks use it.
    /// </summary>
    private readonly Dictionary<string, string[]> _equivalentFunctions;

    /// <summary>
    /// Each key is the family reported to the user, and its array lists the names treated as the
    /// same aggregation. Every name may appear in only one array, because the constructor adds
    /// names with Dictionary.Add, which throws on duplicates.
    /// </summary>
    private static readonly Dictionary<string, string[]> FunctionGroups = new()
    {
        { "SUM", ["+", "SUM", "SUBTOTAL"] },
        { "COUNT", ["COUNT", "COUNTA", "COUNTBLANK"] },
        { "AVERAGE", ["AVERAGE", "AVERAGEA"] },
        { "MEDIAN", ["MEDIAN"] },
        { "MODE", ["MODE"] },
        { "STDEV", ["STDEV", "STDEV.P", "STDEV.S", "STDEVA", "STDEVP", "STDEVPA"] },
        { "VAR", ["VAR", "VAR.P", "VAR.S", "VARA", "VARP", "VARPA"] },
    };

    public override int Id => 74;

    public override string Name => "Double Count";

    public override InspectionCategory Category => InspectionCategory.UnreliableCalculations;

    public DoubleCount(Aspose.Cells.Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
        _acceptedFunctions = [];
        _equivalentFunctions = [];

        // Flattens FunctionGroups so both lookups work by member name: for "STDEV.S",
        // _acceptedFunctions gives "STDEV" and _equivalentFunctions gives the whole STDEV array.
        foreach (var (functionName, equivalentFunction) in FunctionGroups)
        {
            foreach (var typeFunctionName in equivalentFunction)
            {
                _acceptedFunctions.Add(typeFunctionName, functionName);
                _equivalentFunctions.Add(typeFunctionName, equivalentFunction);
            }
        }
    }

    public override IEnumerable<Finding> Run(WorksheetFormula formula)
    {
        var doubleReferences = new List<DoubleCountResult>();

        var formulaGroups = CollectRelevantFormulaGroups(formula);

        foreach (var formulaGroup in formulaGroups)
        {
            // A formula can cover several cells, and each cell has its own reference list, so
            // overlap is checked per cell.
            foreach (var formulaCell in formula.Cells)
            {
                // A cell already reported by an earlier group is not reported again, so the first
                // group with an overlap wins.
                if (doubleReferences.Any(x => Equals(x.Location, formulaCell)))
                    continue;

                // Keeps only the references that belong to this group's formula parts, so ranges
                // inside an unrelated function such as AVERAGE are not compared with SUM ranges.
                var references = formula.References[formulaCell].GetByIndex(formulaGroup.FormulaParts.SelectMany(x => x.ReferenceIndices)).ToList();
                // Whole-column and whole-row references are left out of the overlap check.
                var cellRanges = references.GetCellRanges().Where(cellRange => !cellRange.IsColumnReference && !cellRange.IsRowReference).ToList();

                if (!cellRanges.Any())
                    continue;

                var (indirectRanges, subtotalRanges) = CollectIndirectRanges(cellRanges, formulaGroup.FunctionName);

                // For =SUM(A1:A5) where A5 holds =SUM(A1:A4), the ranges are A1:A5 (direct) and
                // A1:A4 (indirect). Each range yields its intersection with the first other range
                // it overlaps, giving A1:A4 twice.
                var overlap = CalculateOverlap(cellRanges.Concat(indirectRanges.Values.SelectMany(x => x))).ToList();
                if (!overlap.Any())
                    continue;

                // Only direct ranges touching an overlap are kept; they select which references
                // get highlighted.
                var usedCells = cellRanges.Where(cr => overlap.Any(x => x.Overlaps(cr))).ToList();

                // Function holds the family key. Frequency is the largest number of equal
                // intersections, so 2 in the A1:A5 example above, while three copies of the same
                // range give 3.
                doubleReferences.Add(
                    new DoubleCountResult
                    {
                        Location = formulaCell,
                        References = references.Where(x => usedCells.Any(y => y.Overlaps(x.CellRange))).ToList(),
                        UsedCells = overlap.GetNonOverlappingRanges().OrderBy(x => x.StartRow).ToList(),
                        Subtotals = subtotalRanges.GetNonOverlappingRanges().OrderBy(x => x.StartRow).ToList(),
                        Function = _acceptedFunctions[formulaGroup.FunctionName],
                        Frequency = overlap.GroupBy(x => x).Select(x => x.Count()).Max(),
                    });
            }
        }

        return GenerateFindings(doubleReferences, formula);
    }

    /// <summary>
    /// Findings are combined by formula similarity through the base aggregation builder.
    /// </summary>
    public override IEnumerable<Finding> Aggregate(List<Finding> findings)
    {
        return _aggregation
            .ByFormulaSimilarity()
            .Aggregate(findings);
    }

    /// <summary>
    /// Collects the relevant formula groups, filtered on accepted function.
    /// </summary>
    private List<FormulaGroup> CollectRelevantFormulaGroups(WorksheetFormula formula)
    {
        var relevantFormulaGroups = new List<FormulaGroup>();

        // Formula parts are keyed by their function node, so nodes met while walking the tree can
        // be matched to their references.
        var formulaParts = formula.FormulaParts.ToDictionary(x => x.FunctionNode);

        var currentNode = formula.ParsedFormula.Root.SkipToRelevant();
        // If the root, after SkipToRelevant, is not a function with a formula part, no groups are
        // returned and nothing nested is inspected.
        if (!currentNode.IsFunction() || !formulaParts.ContainsKey(currentNode))
            return relevantFormulaGroups;

        var formulaGroup = new FormulaGroup(currentNode.GetFunction());
        formulaGroup.FormulaParts.Add(formulaParts[currentNode]);
        relevantFormulaGroups.Add(formulaGroup);

        // Depth-first walk. Each entry pairs a node with the group its equivalent children join.
        var nodeStack = new Stack<(ParseTreeNode, FormulaGroup)>();
        nodeStack.Push((currentNode, formulaGroup));

        while (nodeStack.Count != 0)
        {
            (currentNode, formulaGroup) = nodeStack.Pop();

            foreach (var functionArg in currentNode.GetFunctionArguments().Select(x => x.SkipToRelevant()).Where(x => x.IsFunction()))
            {
                var argGroup = formulaGroup;
                // Equivalence is checked against the parent function, not the group's first
                // function. In SUM(A1, A2+A3) the + joins the SUM group, whereas IF(…, SUM(…))
                // puts SUM in a new group under IF.
                if (!IsEquivalentFunction(currentNode.GetFunction(), functionArg.GetFunction()))
                {
                    argGroup = new FormulaGroup(functionArg.GetFunction());
                    relevantFormulaGroups.Add(argGroup);
                }

                nodeStack.Push((functionArg, argGroup));

                // A function argument without a formula part still joins or starts a group and is
                // still walked, but adds no references.
                if (formulaParts.TryGetValue(functionArg, out var formulaPart))
                {
                    argGroup.FormulaParts.Add(formulaPart);
                }
            }
        }

        // Groups for functions outside FunctionGroups, such as IF, were only needed for the walk
        // and are dropped here.
        return relevantFormulaGroups.Where(x => _acceptedFunctions.ContainsKey(x.FunctionName)).ToList();
    }

    /// <summary>
    /// Names outside FunctionGroups are equivalent only to themselves.
    /// </summary>
    private bool IsEquivalentFunction(string function1, string function2)
    {
        return function1 == function2 || _equivalentFunctions.ContainsKey(function1) && _equivalentFunctions[function1].Contains(function2);
    }

    /// <summary>
    /// Collect ranges that are referenced by an identified direct range.
    /// E.g. Ranges A1:A4 and A5:A8 are direct references in formula SUM(A1:A8). If A1:A8 names a SUM formula the indirect ranges are the ranges from that formula.
    /// </summary>
    private (Dictionary<CellRange, List<CellRange>> indirectRanges, List<CellRange> subtotalRanges) CollectIndirectRanges(List<CellRange> directRanges, string functionName)
    {
        // Key is any of the direct ranges, value are the indirect ranges for that direct range
        Dictionary<CellRange, List<CellRange>> indirectRanges = new();

        // Keep track of any indirect subtotal ranges.
        // E.g. if in the formula SUM(A1:SUM(A2:A3)) the SUM(A2:A3) part overlaps with a direct range, then the cell range A2:A3 is marked as being a subtotal range
        List<CellRange> subtotalRanges = new();

        foreach (var directRange in directRanges)
        {
            // Every direct range gets an entry, even when no indirect range is found.
            indirectRanges[directRange] = [];

            foreach (var formulaGroup in _analysis.GetFormulaGroups(directRange))
            {
                var worksheetFormula = formulaGroup.Key;

                // A formula that is only a single reference is not treated as a subtotal.
                if (worksheetFormula.ParsedFormula.IsSingleReference())
                    continue;

                // The referenced formula counts as a subtotal only when all its operations belong
                // to the same family. The lookup cannot miss, because functionName passed the
                // accepted-function filter.
                if (!worksheetFormula.UniqueOperations.IsSubsetOf(_equivalentFunctions[functionName]))
                    continue;

                // SUBTOTAL cannot overlap itself
                if (functionName == "SUBTOTAL" && worksheetFormula.UniqueOperations.Contains("SUBTOTAL"))
                    continue;

                // Here each entry of the formula group is a cell range holding that formula. Its
                // references come from that range, and the range itself is recorded as a subtotal.
                foreach (var reference in formulaGroup)
                {
                    foreach (var referencedRange in worksheetFormula.References[reference].GetCellRanges())
                    {
                        // Only referenced ranges that overlap some direct range can cause double
                        // counting.
                        if (!directRanges.Any(x => x.Overlaps(referencedRange)))
                            continue;

                        indirectRanges[directRange].Add(referencedRange);

                        // The same subtotal cell can be reached through several referenced ranges,
                        // so it is recorded only once.
                        if (!subtotalRanges.Contains(reference))
                        {
                            subtotalRanges.Add(reference);
                        }
                    }
                }
            }
        }

        return (indirectRanges, subtotalRanges);
    }

    /// <summary>
    /// Calculate the overlap between all defined cell ranges.
    /// Ignore cell ranges on different worksheets.
    /// </summary>
    private IEnumerable<CellRange> CalculateOverlap(IEnumerable<CellRange> cellRanges)
    {
        // Ranges on different worksheets never intersect, so they are compared only within their
        // own sheet.
        foreach (var cellRangesPerWorksheet in cellRanges.GroupBy(x => x.Worksheet))
        {
            var items = cellRangesPerWorksheet.ToList();

            for (var i = 0; i < items.Count; i++)
            {
                for (var j = 0; j < items.Count; j++)
                {
                    if (i == j)
                        continue;

                    if (!items[i].Overlaps(items[j]))
                        continue;

                    yield return items[i].Intersect(items[j]);
                    // Each range contributes at most one intersection, the one with the first
                    // other range it overlaps, so the result has no more entries than the input.
                    break;
                }
            }
        }
    }

    private IEnumerable<DoubleCountFinding> GenerateFindings(List<DoubleCountResult> results, WorksheetFormula formula)
    {
        foreach (var resultGroup in InspectionHelper.GroupCellResults(results))
        {
            var location = resultGroup.Key;

            // The first result of each location group provides the texts and highlights for the
            // whole group.
            var result = resultGroup.First();
            // The formula text is read at the first cell of the location, and its parser is then
            // used to place the reference highlights.
            var (formulaString, formulaParser) = formula.GetLocationFormula(location.GetFirstCell(), _workbook);
            var formulaHighlights = FormulaHighlighter.GetReferenceHighlights(formulaParser, result.References.Select(x => x.ReferenceIndex));

            var finding = new DoubleCountFinding()
            {
                InspectionId = Id,
                Level = GetFindingLevel(result.Frequency),
                DescriptionText = GetDescriptionText(),
                LocationText = GetLocationText(result),
                ImprovementText = GetImprovementText(result),
                CellRanges = [location],
                Formula = formulaString,
                FormulaHighlights = formulaHighlights,
                UsedCells = result.UsedCells,
                SubTotals = result.Subtotals,
                Function = result.Function,
                Frequency = result.Frequency,
            };

            yield return finding;
        }
    }

    /// <summary>
    /// A range counted twice is an observation; counted three or more times, it is a weakness.
    /// </summary>
    private FindingLevel GetFindingLevel(int frequency)
    {
        return frequency switch
        {
            <= 2 => FindingLevel.Observation,
            _ => FindingLevel.Weakness,
        };
    }

    private string GetDescriptionText() => Texts.DoubleCountTexts.DescriptionText;

    private string GetLocationText(DoubleCountResult result)
    {
        string text;
        // LocationText1 covers SUM results that include subtotals. It uses "result" only when
        // there is exactly one subtotal range and that range is a single cell.
        if (result.IsSumIncludesSubTotals())
        {
            text = Texts.DoubleCountTexts.LocationText1
                .Replace("{{Result}}", result.Subtotals is [{CellCount: 1}] ? "result" : "results")
                .Replace("{{Subtotals}}", result.Subtotals.ToPrettyCommas(cellRange => RalbevelLink.GoToCell(_workbook, cellRange).ToString()));
        }
        else
        {
            // SUM is described as "sum", and any other family as, for example, "COUNT function".
            text = Texts.DoubleCountTexts.LocationText2.Replace("{Function}", result.Function == "SUM" ? "sum" : result.Function + " function");
        }

        // The worksheet name is included in a link only when the used range is on another sheet
        // than the formula cell.
        return text.Replace("{{UsedCells}}", result.UsedCells.ToPrettyCommas(cellRange => RalbevelLink.GoToCell(_workbook, cellRange, includeWorksheet: cellRange.Worksheet != result.Location.Worksheet).ToString()));
    }

    private string GetImprovementText(DoubleCountResult result)
    {
        string text;
        if (result.IsSumIncludesSubTotals())
        {
            text = Texts.DoubleCountTexts.ImprovementText1;
        }
        else
        {
            text = Texts.DoubleCountTexts.ImprovementText2;
        }

        // "this cell" is used only when the used cells form exactly one single-cell range.
        return text.Replace("{ThisCell}", result.UsedCells is [{CellCount: 1}] ? "this cell" : "these cells");
    }

    /// <summary>
    /// Holds a chain of nested equivalent functions. FunctionName is the name of the first function
    /// in the chain, for example "+", and Run later maps it to its family key.
    /// </summary>
    private class FormulaGroup
    {
        public string FunctionName { get; }
        public List<FormulaPart> FormulaParts { get; }

        public FormulaGroup(string functionName)
        {
            FunctionName = functionName;
            FormulaParts = [];
        }
    }

    /// <summary>
    /// The outcome for one formula cell, before it is turned into a finding.
    /// </summary>
    private class DoubleCountResult : ICellResult
    {
        public CellRange Location { get; set; }
        public List<IReference> References { get; set; }
        public List<CellRange> UsedCells { get; set; }
        public List<CellRange> Subtotals { get; set; }
        public string Function { get; set; }
        public int Frequency { get; set; }

        /// <summary>
        /// True only for the SUM family when at least one subtotal cell was found. This selects the
        /// subtotal-specific location and improvement texts.
        /// </summary>
        public bool IsSumIncludesSubTotals()
        {
            return Function == "SUM" && Subtotals.Any();
        }
    }
}

/// <summary>
/// Carries the overlapping ranges, subtotal cells, family name and repeat count alongside the
/// common formula finding data.
/// </summary>
public class DoubleCountFinding : FormulaFinding
{
    public List<CellRange> UsedCells { get; set; }
    public List<CellRange> SubTotals { get; set; }
    public string Function { get; set; }
    public int Frequency { get; set; }
}
