/*
 * Reports deeply nested functions in a formula using the shared ComplexFormulaResult. It defers to
 * the operations and references inspections when either rates the formula a risk and nesting is
 * only a weakness. When it reports, it walks the parse tree to collect the function nodes along
 * the deepest nesting chains and turns them into highlights, so the finding shows where the
 * nesting occurs.
 */
using System.Collections.Generic;
using XLParser;
using Irony.Parsing;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;
using BellaTro.RiskFinder.Analysis;
using System.Linq;
using Aspose.Cells;

namespace BellaTro.RiskFinder.Inspections.Implementation
{
    public class ManyNestedFunctions : FormulaInspection
    {
        public override int Id => 83;
        public override string Name => "Many Nested Functions";
        public override InspectionCategory Category => InspectionCategory.Complexity;

        public ManyNestedFunctions(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis) { }

        public override IEnumerable<Finding> Run(WorksheetFormula formula)
        {
            var result = new ComplexFormulaResult(formula);
            
            // A Risk rating always reports. A Weakness reports only if neither operations nor
            // references is Risk, and null counts as not Risk. Example: nesting Weakness with
            // references Risk yields nothing here; ManyReferences reports it as a risk instead,
            // since nesting is not Risk.
            if (result.ManyNestedFunctions switch
                {
                    FindingLevel.Risk => true,
                    FindingLevel.Weakness when result is { ManyOperations: not FindingLevel.Risk, ManyReferences: not FindingLevel.Risk } => true,
                    _ => false
                })
            {
                var highlights = FormulaHighlighter.GetNodeHighlights(GetNestedFunctionNodes(formula.ParsedFormula.Root, formula.NestingLevel).ToList());

                yield return new ManyNestedFunctionsFinding
                {
                    InspectionId = Id,
                    Level = GetFindingLevel(result),
                    DescriptionText = GetDescriptionText(),
                    LocationText = GetLocationText(formula, result),
                    ImprovementText = GetImprovementText(),
                    CellRanges = formula.Locations.ToList(),
                    Formula = formula.FormulaA1,
                    FormulaHighlights = highlights,
                    NestingLevel = formula.NestingLevel
                };
            }
        }
        
        /// <summary>
        /// Walks down from the node, lowering nestingLevel at each function node that is not an
        /// operation. A function's first child is yielded only when some path below it reaches
        /// level 1. A parent is yielded lazily just before its first yielded descendant and then
        /// cleared, so it appears once and branches that stop short add nothing. Example:
        /// IF(SUM(MAX(A1)),1) with level 3 yields IF, SUM, MAX in that order.
        /// </summary>
        private IEnumerable<ParseTreeNode> GetNestedFunctionNodes(ParseTreeNode node, int nestingLevel)
        {
            var functionNode =
                ExcelFormulaParser.IsFunction(node) &&
                !ExcelFormulaParser.IsOperation(node)
                    ? node.ChildNodes[0]
                    : null;
            // At level 1 this function is the innermost one counted, so it is yielded without
            // descending further.
            if (functionNode is not null && nestingLevel == 1)
            {
                yield return functionNode;
            }
            else if (nestingLevel > 0)
            {
                if (functionNode is not null)
                {
                    nestingLevel--;
                }
                    
                // Non-function nodes pass the level down unchanged.
                foreach (var childNode in node.ChildNodes)
                {
                    foreach (var childFunctionNode in GetNestedFunctionNodes(childNode, nestingLevel))
                    {
                        if (functionNode is not null)
                        {
                            yield return functionNode;
                            functionNode = null;
                        }

                        yield return childFunctionNode;
                    }
                }
            }
        }
        
        public override IEnumerable<Finding> Aggregate(List<Finding> findings)
        {
            return _aggregation
                .ByFormulaSimilarity(null)
                .Aggregate(findings);
        }

        private FindingLevel GetFindingLevel(ComplexFormulaResult result)
        {
            return result.ManyNestedFunctions.GetValueOrDefault();
        }

        private string GetDescriptionText()
        {
            return ManyNestedFunctionsTexts.DescriptionText;
        }

        private string GetLocationText(WorksheetFormula formula, ComplexFormulaResult result)
        {
            if (result.FindingCount == 1)
            {
                return ManyNestedFunctionsTexts.LocationText1
                    .Replace("{NestingLevel}", formula.NestingLevel.ToString());
            }
            
            // Otherwise the other characteristics are appended; this inspection passes false as
            // the first flag.
            return ManyNestedFunctionsTexts.LocationText2
                .Replace("{NestingLevel}", formula.NestingLevel.ToString())
                .Replace("{{AdditionalCharacteristics}}", ComplexFormulaHelper.AdditionalCharacteristicsText(result, formula, false, true, true, true));
        }
        
        private string GetImprovementText()
        {
            return ManyNestedFunctionsTexts.ImprovementText;
        }
    }

    public class ManyNestedFunctionsFinding : FormulaFinding
    {
        public int NestingLevel { get; set; }
    }
}
