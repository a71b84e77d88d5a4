/*
 * Reports a formula as long only when the shared ComplexFormulaResult rates its length as a
 * weakness and the nested-function, reference and operation checks gave it no rating at all. A
 * formula that is complex in another way is therefore reported once, by the more specific
 * inspection. Run yields at most one finding, whose level, texts and whole-formula highlight come
 * from the private helpers, and Aggregate merges findings by formula similarity.
 */
using System.Collections.Generic;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;
using BellaTro.RiskFinder.Analysis;
using System.Linq;
using Aspose.Cells;
using XLParser;

namespace BellaTro.RiskFinder.Inspections.Implementation
{
    public class LongFormula : FormulaInspection
    {
        public override int Id => 113;
        public override string Name => "Long Formula";
        public override InspectionCategory Category => InspectionCategory.Complexity;

        public LongFormula(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis) { }

        public override IEnumerable<Finding> Run(WorksheetFormula formula)
        {
            var complexFormulaResult = new ComplexFormulaResult(formula);

            // Each of the other three ratings must be null, not merely below Risk. For example, a
            // formula rated Weakness for length and Weakness for operations gives no finding here,
            // because the operations inspection reports it.
            if (complexFormulaResult.LongFormula is FindingLevel.Weakness &&
                complexFormulaResult.ManyNestedFunctions is null && 
                complexFormulaResult.ManyReferences is null && 
                complexFormulaResult.ManyOperations is null 
               )
            {
                // One span from position 0 to the formula length, which marks the whole formula.
                var formulaHighlights = new List<int> { 0, formula.FormulaLength };

                yield return new LongFormulaFinding
                {
                    InspectionId = Id,
                    Level = GetFindingLevel(complexFormulaResult),
                    DescriptionText = GetDescriptionText(),
                    LocationText = GetLocationText(formula, complexFormulaResult),
                    ImprovementText = GetImprovementText(formula),
                    CellRanges = formula.Locations.ToList(),
                    Formula = formula.FormulaA1,
                    FormulaHighlights = formulaHighlights,
                    FormulaLength = formula.FormulaLength
                };
            }
        }
        
        public override IEnumerable<Finding> Aggregate(List<Finding> findings)
        {
            return _aggregation
                .ByFormulaSimilarity(null)
                .Aggregate(findings);
        }

        /// <summary>
        /// This is only called after Run's guard matched, so the value here is always Weakness.
        /// GetValueOrDefault just unwraps the nullable.
        /// </summary>
        private FindingLevel GetFindingLevel(ComplexFormulaResult result)
        {
            return result.LongFormula.GetValueOrDefault();
        }

        private string GetDescriptionText()
        {
            return LongFormulaTexts.DescriptionText;
        }

        private string GetLocationText(WorksheetFormula formula, ComplexFormulaResult result)
        {
            if (result.FindingCount == 1)
            {
                return LongFormulaTexts.LocationText1
                    .Replace("{FormulaLength}", formula.FormulaLength.ToString());
            }

            // Otherwise the text also lists the other characteristics. Each of the four complexity
            // inspections passes false in a different one of the four flags, and here it is the
            // last.
            return LongFormulaTexts.LocationText2
                .Replace("{FormulaLength}", formula.FormulaLength.ToString())
                .Replace("{{AdditionalCharacteristics}}", ComplexFormulaHelper.AdditionalCharacteristicsText(result, formula, true, true, true, false));
        }

        private string GetImprovementText(WorksheetFormula formula)
        {
            // References that carry a file name point outside this workbook and select the first
            // improvement text.
            if (formula.ParsedFormula.ParserReferences().Any(x => x.FileName is not null))
            {
                return LongFormulaTexts.ImprovementText1;
            }

            return LongFormulaTexts.ImprovementText2;
        }
    }

    public class LongFormulaFinding : FormulaFinding
    {
        public int FormulaLength { get; set; }
    }
}
