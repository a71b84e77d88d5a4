/*
 * Reports a chart whose formulas point into another file. Run collects the analysed chart formulas
 * that belong to the given chart and reference a file name, and yields one finding if there are
 * any. If those formulas match the chart's series layout and all come from one file and sheet,
 * they are merged into a single external range shown in the text. Otherwise each location and
 * formula is listed in a table.
 */
using Aspose.Cells;
using Aspose.Cells.Charts;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;
using System.Collections.Generic;
using System.Linq;
using BellaTro.RiskFinder.Analysis.Utility;
using CellRange = BellaTro.RiskFinder.Analysis.CellRange;

namespace BellaTro.RiskFinder.Inspections.Implementation
{
    public class ChartWithExternalReference : ChartInspection
    {
        public override int Id => 60;
        public override string Name => "Chart with External Reference";
        public override InspectionCategory Category => InspectionCategory.ExternalReferences;

        public ChartWithExternalReference(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis) { }

        public override IEnumerable<Finding> Run(Chart chart)
        {
            // A formula belongs to the chart when its location type is Chart and both its
            // worksheet and chart names match. It counts as external when any of its parsed
            // references has a non-null FileName.
            var externalFormulas = _analysis.Formulas
                .OfType<SpreadsheetFormula>()
                .Where(x => x.LocationType == ExcelObjectType.Chart && x.Worksheet == chart.Worksheet.Name && x.LocationName == chart.Name)
                .Where(x => x.ParsedFormula.ParserReferences().Any(reference => reference.FileName != null))
                .ToList();

            if (externalFormulas.Any())
            {
                // A null value means no single range could be derived, and GetLocationText uses
                // that to switch to the table texts.
                string externalDataRange = HasExternalDataRange(chart, externalFormulas)
                    ? ExtractExternalDataRange(externalFormulas)
                    : null;

                // Pairs each formula's location details with its A1 text; the finding stores this
                // list even when the merged range is used for the text.
                List<(string Location, string ExternalReference)> externalReferences = externalFormulas.Select(x =>
                    (
                        x.LocationDetails,
                        x.FormulaA1
                    )
                ).ToList();

                yield return new ChartWithExternalReferenceFinding
                {
                    InspectionId = Id,
                    Level = GetFindingLevel(),
                    DescriptionText = GetDescriptionText(),
                    LocationText = GetLocationText(externalDataRange, externalReferences),
                    ImprovementText = GetImprovementText(),
                    CellRanges = new List<CellRange> { chart.ChartObject.GetCellRange() },
                    Chart = chart.Name,
                    ExternalDataRange = externalDataRange,
                    ExternalReferences = externalReferences
                };
            }
        }

        /// <summary>
        /// Requires exactly two formulas per series plus one, so 3 series need 7 formulas. Each
        /// formula must be labelled "Axis labels" or start with "Series", and the first reference
        /// of every formula must share the same path, file name and worksheet.
        /// </summary>
        private bool HasExternalDataRange(Chart chart, List<SpreadsheetFormula> externalFormulas)
        {
            if (externalFormulas.Count == chart.NSeries.Count * 2 + 1)
            {
                if (externalFormulas.All(x => x.LocationDetails == "Axis labels" || x.LocationDetails.StartsWith("Series")))
                {
                    return externalFormulas
                        .Select(x => x.ParsedFormula.ParserReferences().First())
                        .Select(x => x.FilePath + x.FileName + x.Worksheet)
                        .Distinct()
                        .Count() == 1;
                }
            }
            return false;
        }

        private string ExtractExternalDataRange(List<SpreadsheetFormula> externalFormulas)
        {
            // Only each formula's first reference is used. Path, file and sheet come from the
            // first of these references, which HasExternalDataRange has checked to be shared by
            // all.
            var references = externalFormulas.Select(x => x.ParsedFormula.ParserReferences().First()).ToList();
            string filePath = references.First().FilePath;
            string fileName = references.First().FileName;
            string sheetName = references.First().Worksheet;
            // Dollar signs are removed so absolute and relative addresses are read alike before
            // CellRangeHelper.GetBoundingRanges combines them into one range.
            var cellRange = CellRangeHelper.GetBoundingRanges(references.Select(reference => new CellRange(reference.Worksheet, reference.MinLocation.Replace("$", ""), reference.MaxLocation.Replace("$", ""))));
            // Builds an absolute external reference of the form
            // ='path[file]sheet'!$col$row:$col$row from the start and end of the combined range.
            return $"='{filePath}[{fileName}]{sheetName}'!" +
                $"${CellsHelper.ColumnIndexToName(cellRange.StartColumn)}${CellsHelper.RowIndexToName(cellRange.StartRow)}:" +
                $"${CellsHelper.ColumnIndexToName(cellRange.EndColumn)}${CellsHelper.RowIndexToName(cellRange.EndRow)}";
        }

        private FindingLevel GetFindingLevel()
        {
            return FindingLevel.Weakness;
        }

        private string GetDescriptionText()
        {
            return ChartWithExternalReferenceTexts.DescriptionText;
        }

        private string GetLocationText(string externalDataRange, List<(string Location, string ExternalReference)> externalReferences)
        {
            if (externalDataRange != null)
            {
                return ChartWithExternalReferenceTexts.LocationText1
                    .Replace("{ExternalDataRange}", externalDataRange);
            }
            else
            {
                string[] header = ["Location", "External reference"];
                static string[] select((string Location, string ExternalReference) reference) =>
                [
                    reference.Location,
                    reference.ExternalReference
                ];

                // Exactly one reference uses the second text and more than one uses the third;
                // both embed the same two-column table of location and formula.
                if (externalReferences.Count == 1)
                {
                    return ChartWithExternalReferenceTexts.LocationText2
                        .Replace("{{ExternalReferencesTable}}", FindingTextHelper.CreateTable(externalReferences, header, select));
                }
                else
                {
                    return ChartWithExternalReferenceTexts.LocationText3
                        .Replace("{{ExternalReferencesTable}}", FindingTextHelper.CreateTable(externalReferences, header, select));
                }
            }
        }

        private string GetImprovementText()
        {
            return ChartWithExternalReferenceTexts.ImprovementText;
        }
    }
}
