/*
 * Reports each legacy array formula as an observation-level finding, skipping ordinary formulas
 * and dynamic array formulas. Run checks the workbook cell at the formula's first location,
 * collects the functions the parsed formula calls, and builds one finding whose formula text is
 * wrapped in braces with both braces highlighted. The improvement text depends on how many cells
 * the formula covers and on whether it calls ROW or COLUMN, and its placeholders are filled with
 * go-to-cell links into the workbook.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model;
using BellaTro.RiskFinder.Model.Findings;
using System.Collections.Generic;
using System.Linq;

namespace BellaTro.RiskFinder.Inspections.Implementation
{
    public class LegacyArrayFormula : FormulaInspection
    {
        public override int Id => 82;        

        public override string Name => "Legacy Array Formula";

        public override InspectionCategory Category => InspectionCategory.VulnerableFormulas;

        public LegacyArrayFormula(Workbook workbook, ExcelAnalysis analysis)
            : base(workbook, analysis)
        {
        }

        public override IEnumerable<Finding> Run(WorksheetFormula formula)
        {
            // The array flags of the first cell alone decide whether the whole formula, across all
            // its locations, yields a finding.
            var cell = _workbook.GetCell(formula.Locations.FirstCell);
            if (!cell.IsArrayFormula || cell.IsDynamicArrayFormula)
            {
                // Only concerned with legacy array formulas
                yield break;
            }

            // The set keeps each function name once, so the two lookups below only test whether
            // ROW or COLUMN appears anywhere in the formula.
            var functions = formula.ParsedFormula.Functions().ToHashSet();
            var hasRowFunction = functions.Contains("ROW");
            var hasColumnFunction = functions.Contains("COLUMN");

            // Show highlights
            var formulaArray = "{" + formula.FormulaA1 + "}";

            // Worked numbers: for formula text "A1*2" the wrapped text "{A1*2}" has length 6,
            // giving 0, 1, 5, 6, so the pairs (0,1) and (5,6) span the opening and closing brace.
            var highlights = new List<int>
            {
                // "{"
                0,
                1,
                // "}"
                formulaArray.Length - 1,
                formulaArray.Length
            };

            // Create result
            yield return new LegacyArrayFormulaFinding
            {
                InspectionId = Id,
                Level = GetFindingLevel(),
                DescriptionText = GetDescriptionText(),
                LocationText = GetLocationText(),
                ImprovementText = GetImprovementText(formula.Locations, hasRowFunction, hasColumnFunction),
                CellRanges = formula.Locations.ToList(),
                Formula = formulaArray,
                FormulaHighlights = highlights
            };
        }

        private FindingLevel GetFindingLevel()
        {
            return FindingLevel.Observation;
        }

        private string GetDescriptionText()
        {
            return LegacyArrayFormulaTexts.DescriptionText;
        }

        private string GetLocationText()
        {
            return LegacyArrayFormulaTexts.LocationText;
        }

        private string GetImprovementText(CellRangeCollection locations, bool hasRowFunction, bool hasColumnFunction)
        {
            string improvementText;

            // A single-cell formula gets the first text whatever functions it calls; only formulas
            // covering several cells look at the ROW and COLUMN flags.
            if (locations.CellCount == 1)
            {
                improvementText = LegacyArrayFormulaTexts.ImprovementText1;
            }
            else
            {
                if (hasRowFunction || hasColumnFunction)
                {
                    // With both flags set the placeholder becomes "ROW() or COLUMN()"; otherwise
                    // it names just the one function that was found.
                    var rowAndOrColumn = hasRowFunction && hasColumnFunction
                        ? "ROW() or COLUMN()"
                        : hasRowFunction
                            ? "ROW()"
                            : hasColumnFunction
                                ? "COLUMN()"
                                : "";
                    improvementText = LegacyArrayFormulaTexts.ImprovementText2.Replace("{RowAndOrColumn}", rowAndOrColumn);
                }
                else
                {
                    improvementText = LegacyArrayFormulaTexts.ImprovementText3;
                }
            }

            // The placeholders replaced here are literal strings with doubled braces;
            // FirstFormulaCell becomes a link to the first cell and FormulaRange a comma-joined
            // list of links, one per location range.
            return improvementText
               .Replace("{{FirstFormulaCell}}", RalbevelLink.GoToCell(_workbook, locations.FirstCell).ToString()!)
               .Replace("{{FormulaRange}}", locations.ToList().ToPrettyCommas(location => RalbevelLink.GoToCell(_workbook, location).ToString()!));
        }
    }

    public class LegacyArrayFormulaFinding : FormulaFinding
    {
    }
}
