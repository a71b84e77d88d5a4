/*
 * Flags VLOOKUP, HLOOKUP and MATCH calls whose match-mode argument is left out or set to a literal
 * other than FALSE or 0, which leaves the lookup in approximate mode. Run walks each function part
 * of the formula and looks up the argument at the position given in the lookup table. It yields
 * one finding per offending call, built from the small text helpers, with the formula's highlights
 * and all its locations.
 */
using Irony.Parsing;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;
using System.Collections.Generic;
using System.Linq;
using XLParser;

namespace BellaTro.RiskFinder.Inspections.Implementation
{
    public class ApproximateLookup : FormulaInspection
    {
        public override int Id => 76;
        public override string Name => "Approximate Lookup";
        public override InspectionCategory Category => InspectionCategory.UnreliableCalculations;

        public ApproximateLookup(Aspose.Cells.Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis) { }

        /// <summary>
        /// Zero-based position of the argument that chooses exact or approximate matching: the
        /// fourth argument for VLOOKUP and HLOOKUP, the third for MATCH. Run skips any function
        /// name not listed here.
        /// </summary>
        private static readonly Dictionary<string, int> ApproximateLookupFunctions = new()
        {
            { "VLOOKUP", 3 },
            { "HLOOKUP", 3 },
            { "MATCH", 2 },
        };

        public override IEnumerable<Finding> Run(WorksheetFormula formula)
        {
            foreach (var part in formula.FormulaParts)
            {
                if (ApproximateLookupFunctions.TryGetValue(part.FunctionName, out var argIndex))
                {
                    // ElementAtOrDefault gives null when the call has fewer arguments; for example
                    // VLOOKUP(A1,B:C,2) has only indexes 0 to 2, so index 3 is absent.
                    var lastArgumentNode = part.FunctionArguments.ElementAtOrDefault(argIndex);

                    var lastArgument = lastArgumentNode != null
                        ? ExcelFormulaParser.Print(lastArgumentNode)
                        : "";

                    // The check uses the printed text, so only the literals FALSE and 0 count as
                    // exact-match settings.
                    var isZero = lastArgument == "FALSE" || lastArgument == "0";

                    // && binds tighter than ||, so a call is reported when the argument is
                    // missing, or when it is a constant other than FALSE or 0, such as TRUE, 1 or
                    // -1. A cell reference or expression is not a Constant node and is not
                    // reported, because its value is not known here.
                    if (lastArgumentNode == null || lastArgumentNode.Is("Constant") && !isZero)
                    {
                        List<int> formulaHighlights =
                            GetFormulaHighlights(part.FunctionNode.ChildNodes[0], lastArgumentNode);

                        yield return new ApproximateLookupFinding
                        {
                            InspectionId = Id,
                            Level = GetFindingLevel(),
                            DescriptionText = GetDescriptionText(),
                            LocationText = GetLocationText(part.FunctionName, lastArgument),
                            ImprovementText = GetImprovementText(part.FunctionName),
                            CellRanges = formula.Locations.ToList(),
                            Formula = formula.FormulaA1,
                            FormulaHighlights = formulaHighlights,
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Joins the highlights for the function node's first child with those for the match-mode
        /// argument; a missing argument adds nothing.
        /// </summary>
        private List<int> GetFormulaHighlights(ParseTreeNode functionNode, ParseTreeNode lastArgumentNode)
        {
            var highlights = FormulaHighlighter.GetNodeHighlights(new[] { functionNode });
            if (lastArgumentNode != null)
            {
                highlights.AddRange(FormulaHighlighter.GetNodeHighlights(new[] { lastArgumentNode }));
            }
            return highlights;
        }

        private FindingLevel GetFindingLevel()
        {
            return FindingLevel.Weakness;
        }

        private string GetDescriptionText()
        {
            return ApproximateLookupTexts.DescriptionText;
        }

        /// <summary>
        /// An empty lastArgument means the argument was absent, so the text without the
        /// {LastArgument} placeholder is used.
        /// </summary>
        private string GetLocationText(string functionName, string lastArgument)
        {
            if (!string.IsNullOrEmpty(lastArgument))
            {
                return ApproximateLookupTexts.LocationText1
                    .Replace("{FunctionName}", functionName)
                    .Replace("{LastArgument}", lastArgument);
            }
            else
            {
                return ApproximateLookupTexts.LocationText2
                    .Replace("{FunctionName}", functionName);
            }
        }

        /// <summary>
        /// MATCH is the only other name Run passes in, and it gets the fixed second text.
        /// </summary>
        private string GetImprovementText(string functionName)
        {
            if (functionName == "VLOOKUP" || functionName == "HLOOKUP")
            {
                return ApproximateLookupTexts.ImprovementText1
                    .Replace("{FunctionName}", functionName);
            }
            else
            {
                return ApproximateLookupTexts.ImprovementText2;
            }
        }
    }
}
