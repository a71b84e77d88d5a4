/*
 * Reports formulas with many operations, rated by the shared ComplexFormulaResult. It steps aside
 * for the nesting and reference checks in the cases the switch below lists. A reported finding
 * highlights the formula's unique operations and records its operation count, and findings are
 * later merged by formula similarity.
 */
using System.Collections.Generic;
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
    public class ManyOperations : FormulaInspection
    {
        public override int Id => 84;
        public override string Name => "Many Operations";
        public override InspectionCategory Category => InspectionCategory.Complexity;

        public ManyOperations(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis) { }

        public override IEnumerable<Finding> Run(WorksheetFormula formula)
        {
            var result = new ComplexFormulaResult(formula);

            // Risk reports unless nesting is also Risk, so an operations risk outranks a
            // references risk. Weakness reports only when nesting is neither Risk nor Weakness and
            // references is not Risk. Example: operations Weakness with nesting Weakness yields
            // nothing here, since ManyNestedFunctions reports it.
            if (result.ManyOperations switch
                {
                    FindingLevel.Risk when result is { ManyNestedFunctions: not FindingLevel.Risk } => true,
                    FindingLevel.Weakness when result is { ManyNestedFunctions: not (FindingLevel.Risk or FindingLevel.Weakness), ManyReferences: not FindingLevel.Risk } => true,
                    _ => false
                })
            {
                
                // Highlights are built from the parse tree and the formula's list of unique
                // operations.
                var formulaHighlights = FormulaHighlighter.GetOperationHighlights(formula.ParsedFormula, formula.UniqueOperations);

                yield return new ManyOperationsFinding
                {
                    InspectionId = Id,
                    Level = GetFindingLevel(result),
                    DescriptionText = GetDescriptionText(),
                    LocationText = GetLocationText(formula, result),
                    ImprovementText = GetImprovementText(),
                    CellRanges = formula.Locations.ToList(),
                    Formula = formula.FormulaA1,
                    FormulaHighlights = formulaHighlights,
                    OperationCount = formula.OperationCount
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
        /// This is only called after the switch matched, so the value here is Risk or Weakness.
        /// </summary>
        private FindingLevel GetFindingLevel(ComplexFormulaResult result)
        {
            return result.ManyOperations.GetValueOrDefault();
        }

        private string GetDescriptionText()
        {
            return ManyOperationsTexts.DescriptionText;
        }

        private string GetLocationText(WorksheetFormula formula, ComplexFormulaResult result)
        {
            if (result.FindingCount == 1)
            {
                return ManyOperationsTexts.LocationText1
                    .Replace("{OperationCount}", formula.OperationCount.ToString());
            }
            
            // Otherwise the other characteristics are appended; this inspection passes false as
            // the second flag.
            return ManyOperationsTexts.LocationText2
                .Replace("{OperationCount}", formula.OperationCount.ToString())
                .Replace("{{AdditionalCharacteristics}}", ComplexFormulaHelper.AdditionalCharacteristicsText(result, formula, true, false, true, true));
        }
        
        private string GetImprovementText()
        {
            return ManyOperationsTexts.ImprovementText;
        }
    }

    public class ManyOperationsFinding : FormulaFinding
    {
        public int OperationCount { get; set; }
    }
}
