/*
 * Reports formulas with many references, rated by the shared ComplexFormulaResult. At each level
 * it yields to both the nesting and the operations checks: it reports only when neither is rated
 * at least as high. A finding highlights the reference nodes of the parsed formula and records the
 * reference count, and Aggregate merges findings by formula similarity.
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
    public class ManyReferences : FormulaInspection
    {
        public override int Id => 64;
        public override string Name => "Many References";
        public override InspectionCategory Category => InspectionCategory.Complexity;

        public ManyReferences(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis) { }

        public override IEnumerable<Finding> Run(WorksheetFormula formula)
        {
            var result = new ComplexFormulaResult(formula);
            
            // Risk reports unless nesting or operations is also Risk. Weakness reports only if
            // neither of them is Risk or Weakness. Example: references Risk with operations
            // Weakness reports here as a risk, while ManyOperations stays silent because
            // references is Risk.
            if (result.ManyReferences switch
                {
                    FindingLevel.Risk when result is { ManyNestedFunctions: not FindingLevel.Risk, ManyOperations: not FindingLevel.Risk } => true,
                    FindingLevel.Weakness when result is { ManyNestedFunctions: not (FindingLevel.Risk or FindingLevel.Weakness), ManyOperations: not (FindingLevel.Risk or FindingLevel.Weakness) } => true,
                    _ => false
                })
            {
                // Highlights are built from the reference nodes of the parse tree.
                var referenceNodes = formula.ParsedFormula.References();
                var formulaHighlights = FormulaHighlighter.GetNodeHighlights(referenceNodes);

                // Run yields at most one finding, and the iterator does no work until it is
                // enumerated.
                yield return new ManyReferencesFinding
                {
                    InspectionId = Id,
                    Level = GetFindingLevel(result),
                    DescriptionText = GetDescriptionText(),
                    LocationText = GetLocationText(formula, result),
                    ImprovementText = GetImprovementText(),
                    CellRanges = formula.Locations.ToList(),
                    Formula = formula.FormulaA1,
                    FormulaHighlights = formulaHighlights,
                    ReferenceCount = formula.ReferenceCount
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
            return result.ManyReferences.GetValueOrDefault();
        }

        private string GetDescriptionText()
        {
            return ManyReferencesTexts.DescriptionText;
        }

        private string GetLocationText(WorksheetFormula formula, ComplexFormulaResult result)
        {
            if (result.FindingCount == 1)
            {
                return ManyReferencesTexts.LocationText1
                    .Replace("{ReferenceCount}", formula.ReferenceCount.ToString());
            }

            // Otherwise the other characteristics are appended with false as the third flag. Each
            // complexity inspection passes false in its own position.
            return ManyReferencesTexts.LocationText2
                .Replace("{ReferenceCount}", formula.ReferenceCount.ToString())
                .Replace("{{AdditionalCharacteristics}}", ComplexFormulaHelper.AdditionalCharacteristicsText(result, formula, true, true, false, true));
        }
        
        private string GetImprovementText()
        {
            return ManyReferencesTexts.ImprovementText;
        }
    }

    public class ManyReferencesFinding : FormulaFinding
    {
        public int ReferenceCount { get; set; }
    }
}
