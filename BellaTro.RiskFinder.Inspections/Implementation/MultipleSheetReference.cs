/*
 * Flags formulas whose references span several worksheets and yields at most one finding per
 * formula, at Observation level with fixed texts. Run trusts the formula's precomputed
 * HasMultipleSheetReference flag, then searches the parsed tree for the offending tokens so they
 * can be highlighted. The private getters only return constant values.
 */
using Irony.Parsing;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;
using System.Collections.Generic;
using System.Linq;


namespace BellaTro.RiskFinder.Inspections.Implementation
{
    public class MultipleSheetReference : FormulaInspection
    {
        public override int Id => 65;
        public override string Name => "Multiple Sheet Reference";
        public override InspectionCategory Category => InspectionCategory.Complexity;

        public MultipleSheetReference(Aspose.Cells.Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis) { }

        public override IEnumerable<Finding> Run(WorksheetFormula formula)
        {
            if (formula.HasMultipleSheetReference)
            {
                // Every parse node whose grammar term is either sheet-span token, quoted or
                // unquoted, is highlighted, so a formula with two such references gets two
                // highlights.
                var formulaHighlights = FormulaHighlighter.GetNodeHighlights(
                    formula.ParsedFormula.AllNodes.Where(x => x.Term.Name == "MultipleSheetsToken" || x.Term.Name == "MultipleSheetsQuotedToken"));

                // One finding covers all cells sharing this formula: CellRanges copies every
                // location, and the formula is shown in A1 notation.
                yield return new MultipleSheetReferenceFinding
                {
                    InspectionId = Id,
                    Level = GetFindingLevel(),
                    DescriptionText = GetDescriptionText(),
                    LocationText = GetLocationText(),
                    ImprovementText = GetImprovementText(),
                    CellRanges = formula.Locations.ToList(),
                    Formula = formula.FormulaA1,
                    FormulaHighlights = formulaHighlights
                };
            }
        }

        private FindingLevel GetFindingLevel()
        {
            return FindingLevel.Observation;
        }

        private string GetDescriptionText()
        {
            return MultipleSheetReferenceTexts.DescriptionText;
        }

        private string GetLocationText()
        {
            return MultipleSheetReferenceTexts.LocationText;
        }

        private string GetImprovementText()
        {
            return MultipleSheetReferenceTexts.ImprovementText;
        }
    }
}
