/*
 * Reports formulas that reference external sources. For each formula, Run reads the references
 * recorded at the first cell of the formula's locations and keeps the ExternalReference ones. If
 * there are none it yields nothing; otherwise it yields a single finding whose level and
 * improvement text depend on how many external references were found. Aggregate then merges
 * findings by formula similarity.
 */
using System.Collections.Generic;
using System.Linq;
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation
{
    public class FormulaWithExternalReference : Model.FormulaInspection
    {
        public override int Id => (int) WorkbookRisks.FormulaWithExternalReference;

        public override string Name => "Formula with External Reference";

        public override InspectionCategory Category => InspectionCategory.ExternalReferences;

        public FormulaWithExternalReference(
            Workbook workbook,
            ExcelAnalysis analysis) : base(workbook, analysis)
        {
        }

        public override IEnumerable<Finding> Run(WorksheetFormula formula)
        {
            // Only the first cell's references are checked, so one lookup stands for every
            // location of this formula.
            var externalReferences = formula.References[formula.Locations.FirstCell].OfType<ExternalReference>().ToList();
            var hasExternalReferences = externalReferences.Any();
            if (!hasExternalReferences) yield break;

            // Each external reference's ReferenceIndex marks its position in the parsed formula,
            // so only those references are highlighted.
            var formulaHighlights =
                FormulaHighlighter.GetReferenceHighlights(formula.ParsedFormula, externalReferences.Select(x => x.ReferenceIndex));


            // One finding covers every location of the formula, not one finding per cell.
            var finding = new FormulaWithExternalReferenceFinding()
            {
                InspectionId = Id,
                Level = GetFindingLevel(externalReferences.Count),
                DescriptionText = GetDescriptionText(),
                LocationText = GetLocationText(),
                ImprovementText = GetImprovementText(externalReferences.Count),
                CellRanges = formula.Locations.ToList(),
                Formula = formula.FormulaA1,
                FormulaHighlights = formulaHighlights,
                ExternalReferences = externalReferences.Select(x => x.LocationString).ToList()
            };

            yield return finding;
        }

        public override IEnumerable<Finding> Aggregate(List<Finding> findings)
        {
            return _aggregation
                .ByFormulaSimilarity()
                .Aggregate(findings);
        }
        private FindingLevel GetFindingLevel(int externalReferenceCount)
        {
            // The count is at least 1 here because Run stops early on zero; for example 1 gives
            // Risk, and 3 gives the other level.
            return externalReferenceCount == 1
                ? FindingLevel.Risk
                : FindingLevel.Weakness;
        }

        private string GetDescriptionText()
        {
            return FormulaWithExternalReferenceTexts.DescriptionText;
        }

        private string GetLocationText()
        {
            return FormulaWithExternalReferenceTexts.LocationText;
        }

        private string GetImprovementText(int externalReferenceCount)
        {
            // Uses the same one-versus-many split as GetFindingLevel, so the text agrees with the
            // level.
            return externalReferenceCount == 1
                ? FormulaWithExternalReferenceTexts.ImprovementText1
                : FormulaWithExternalReferenceTexts.ImprovementText2;
        }
    }

    public class FormulaWithExternalReferenceFinding : FormulaFinding
    {
        /// <summary>
        /// Holds each external reference's LocationString, in the order they appeared in the
        /// formula's references.
        /// </summary>
        public List<string> ExternalReferences { get; set; }
    }
}
