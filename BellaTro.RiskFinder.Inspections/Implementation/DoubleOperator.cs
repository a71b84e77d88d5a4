/*
 * Flags formulas in which two or more of the operators +, - and % follow one another, such as
 * A1+-B1 or A1%%. Run filters the parsed formula's nodes, and DetermineDoubleOperators groups
 * consecutive matching operators into runs. A "--" run that sits directly before an opening
 * parenthesis is then dropped. Each location of the formula yields one finding whose level and
 * improvement text depend on the runs left, and Aggregate later merges findings by formula
 * similarity.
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
using Irony.Parsing;
using XLParser;

namespace BellaTro.RiskFinder.Inspections.Implementation;

[Inspection(79)]
public class DoubleOperator : FormulaInspection
{
    /// <summary>
    /// Only these operators can extend a run; any other operator ends it.
    /// </summary>
    private static readonly HashSet<string> DoubleOperatorFunctions = new HashSet<string>
    {
        "+",
        "-",
        "%"
    };

    public override int Id => 79;

    public override string Name => "Double Operator";

    public override InspectionCategory Category => InspectionCategory.UnreliableCalculations;

    public DoubleOperator(Workbook workbook, ExcelAnalysis analysis)
        : base(workbook, analysis)
    {
    }

    public override IEnumerable<Finding> Run(WorksheetFormula formula)
    {
        // Keeps token nodes plus Formula nodes whose first child is another Formula, in the order
        // AllNodes lists them.
        var operatorNodes = formula.ParsedFormula.AllNodes
            .Where(node => node.Token != null || (XLParser.ExcelFormulaParser.Is(node, "Formula") && XLParser.ExcelFormulaParser.Is(node.ChildNodes[0], "Formula")));

        var doubleOperators = DetermineDoubleOperators(operatorNodes).ToList();

        // Drops a "--" run when the character right after its second minus is "(", so =--(A1>0) is
        // not reported while =A1--B1 is.
        doubleOperators.RemoveAll(x =>
            x.Item1 == "--" && formula.FormulaA1[x.Item2.Last().Token.Location.Position + 1] == '('
        );

        if (doubleOperators.Any())
        {
            var operators = doubleOperators.Select(x => x.Item1).ToList();
            var doubleOperatorNodes = doubleOperators.SelectMany(x => x.Item2).ToList();

            // One finding per location, each with that location's own formula text but the same
            // highlights and operators.
            foreach (var location in formula.Locations)
            {
                var locationFormula = _workbook.GetFormula(location);
                var formulaHighlights = FormulaHighlighter.GetNodeHighlights(doubleOperatorNodes);

                yield return new DoubleOperatorFinding
                {
                    InspectionId = Id,
                    Level = GetFindingLevel(operators),
                    DescriptionText = GetDescriptionText(),
                    LocationText = GetLocationText(),
                    ImprovementText = GetImprovementText(operators),
                    CellRanges = new List<CellRange> { location },
                    Formula = locationFormula,
                    FormulaHighlights = formulaHighlights,
                    Operators = operators
                };
            }
        }
    }

    /// <summary>
    /// Appends each matching operator to the current run; the first node that fails TryGetOperator
    /// closes the run, yields it if IsDoubleOperator accepts it, and starts an empty one. For
    /// =A1+-B1 the run "+-" with two nodes is yielded when B1 arrives; the check after the loop
    /// catches a run reaching the end.
    /// </summary>
    private IEnumerable<(string, List<ParseTreeNode>)> DetermineDoubleOperators(IEnumerable<ParseTreeNode> operatorNodes)
    {
        var concat = "";
        var nodes = new List<ParseTreeNode>();

        foreach (var node in operatorNodes)
        {
            if (TryGetOperator(node, out var func))
            {
                concat += func;
                nodes.Add(node);
                continue;
            }

            if (IsDoubleOperator(concat))
            {
                yield return (concat, nodes);
            }

            concat = "";
            nodes = new List<ParseTreeNode>();
        }

        if (IsDoubleOperator(concat))
        {
            yield return (concat, nodes);
        }
    }
    /// <summary>
    /// True only for an operator node whose printed text is in DoubleOperatorFunctions;
    /// functionName holds the printed text of any operator, and is empty for other nodes.
    /// </summary>
    private static bool TryGetOperator(ParseTreeNode node, out string functionName)
    {
        if (node.IsOperator())
        {
            functionName = ExcelFormulaParser.Print(node);
            if (DoubleOperatorFunctions.Contains(functionName))
            {
                return true;
            }
        }
        else
        {
            functionName = "";
        }

        return false;
    }

    /// <summary>
    /// A single operator never counts, and a pair counts only if listed, so "+%" or "%-" is
    /// ignored; any run of three or more, such as "+-%", counts.
    /// </summary>
    private static bool IsDoubleOperator(string operatorTokens)
    {
        switch (operatorTokens.Length)
        {
            case <= 1:
                return false;

            case 2:
                switch (operatorTokens.Substring(0, 2))
                {
                    case "--":
                    case "++":
                    case "+-":
                    case "-+":
                    case "%%":
                        return true;

                    default:
                        return false;
                }

            default:
                return true;
        }
    }

    public override IEnumerable<Finding> Aggregate(List<Finding> findings)
    {
        return _aggregation
            .ByFormulaSimilarity()
            .Aggregate(findings);
    }

    /// <summary>
    /// Any run containing "--", including "---", makes the finding an observation; otherwise it is
    /// a weakness.
    /// </summary>
    private FindingLevel GetFindingLevel(List<string> operators)
    {
        if (operators.Any(x => x.Contains("--")))
        {
            return FindingLevel.Observation;
        }

        return FindingLevel.Weakness;
    }

    private string GetDescriptionText()
    {
        return DoubleOperatorTexts.DescriptionText;
    }

    private string GetLocationText()
    {
        return DoubleOperatorTexts.LocationText;
    }

    /// <summary>
    /// A single "--" run gets the first text, a single run of minus signs only, such as "---", the
    /// second, and any other case, including several runs, the third.
    /// </summary>
    private string GetImprovementText(List<string> operators)
    {
        if (operators.Count == 1 && operators[0] == "--")
        {
            return DoubleOperatorTexts.ImprovementText1;
        }

        if (operators.Count == 1)
        {
            if (operators[0].All(x => x == '-'))
            {
                return DoubleOperatorTexts.ImprovementText2;
            }
        }

        return DoubleOperatorTexts.ImprovementText3;
    }
}
