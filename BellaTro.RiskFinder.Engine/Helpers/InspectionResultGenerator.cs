/*
 * Builds an InspectionResult from an Aspose workbook, its analysis and the findings already
 * produced for it. GetResult is the entry point. It groups the findings by inspection category, by
 * worksheet and for the workbook as a whole, and gives each group per-inspection lists of finding
 * ids and counts per level. It also builds one flat list of finding ids, ordered within each
 * category. All helpers read the same fields set in the constructor. The lazy iterators are turned
 * into lists inside GetResult, so the data is read at that point.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections;
using BellaTro.RiskFinder.Model;
using BellaTro.RiskFinder.Model.Categories;
using BellaTro.RiskFinder.Model.Findings;
using BellaTro.RiskFinder.Model.Inspections;
using BellaTro.RiskFinder.Model.Spreadsheet;

namespace BellaTro.RiskFinder.Engine.Helpers
{
    public class InspectionResultGenerator
    {
        private readonly Aspose.Cells.Workbook _workbook;
        private readonly ExcelAnalysis _analysis;
        /// <summary>
        /// Handed to the result as the same list reference, so the result's Findings and these
        /// groupings share one list.
        /// </summary>
        private readonly List<Finding> _allFindings;
        private readonly Dictionary<int, PromptSuggestion> _inspectionPromptSuggestions;
        private readonly ILogger _logger;

        public InspectionResultGenerator(
            Aspose.Cells.Workbook workbook,
            ExcelAnalysis analysis,
            List<Finding> allFindings,
            Dictionary<int, PromptSuggestion> inspectionPromptSuggestions,
            ILogger? logger = null)
        {
            _workbook = workbook;
            _analysis = analysis;
            _allFindings = allFindings;
            _inspectionPromptSuggestions = inspectionPromptSuggestions;
            // Falls back to a no-op logger so log calls never need a null check.
            _logger = logger ?? NullLogger.Instance;
        }

        public InspectionResult GetResult()
        {
            _logger.LogDebug("Generating inspection result..");

            var sortedFindings = GetFindingsByCategory();

            // A fresh Guid on each call, so two calls give results with different ids even for the
            // same input.
            var result = new InspectionResult()
            {
                Guid = Guid.NewGuid(),
                Categories = GetCategories().ToList(),
                InspectionPromptSuggestions = _inspectionPromptSuggestions,
                Findings = _allFindings,
                FindingSummary = GetFindingSummary(_allFindings),
                SortedFindings = sortedFindings,
                VbaModules = _analysis.VbaModules.Keys.ToList(),
                Workbook = GetWorkbook(),
                Worksheets = GetWorksheets().ToList(),
            };

            // Count number of findings per inspection
            foreach (var inspection in result.Categories.SelectMany(x => x.Inspections))
            {
                // Lookup is only for the log line; the loop reads result but never changes it.
                var inspectionInfo = InspectionInfo.Inspections[inspection.InspectionId];
                _logger.LogDebug("- {Inspection}: {Findings}", inspectionInfo.Name, inspection.Findings.Count);
            }

            return result;
        }

        private IEnumerable<CategoryInspections> GetCategories()
        {
            foreach (var category in InspectionInfo.Categories)
            {
                // Join keeps each finding whose InspectionId is in the category's inspection list.
                // Because Join pairs every match, an id listed twice in a category would yield the
                // finding twice. A category with no findings still yields an entry with no
                // inspections and zero counts.
                var findings = _allFindings
                    .Join(category.Inspections, finding => finding.InspectionId, inspectionId => inspectionId, (finding, inspectionId) => finding)
                    .ToList();

                yield return new CategoryInspections()
                {
                    CategoryId = category.Id,
                    Inspections = GetInspectionFindings(findings).ToList(),
                    FindingSummary = GetFindingSummary(findings),
                };
            }
        }

        private List<int> GetFindingsByCategory()
        {
            var sortedFindings = new List<int>();

            foreach (var category in InspectionInfo.Categories)
            {
                // Contains tests membership, so each finding appears at most once per category
                // here.
                var categoryFindings = _allFindings.Where(x => category.Inspections.Contains(x.InspectionId)).ToList();

                var sameFileFindings = GetFindingsByLocation(categoryFindings);

                // Blocks follow InspectionInfo.Categories order; a finding whose inspection sits
                // in several categories appears once in each block.
                sortedFindings.AddRange(sameFileFindings);
            }

            return sortedFindings;
        }

        private List<int> GetFindingsByLocation(List<Finding> findings)
        {
            // Only cell findings carry a worksheet and cell range, so the two kinds are ordered
            // separately.
            var nonCellFindings = findings.Where(x => x is not CellFinding);

            var cellFindings = findings.OfType<CellFinding>();

            var nonCellFindingResults = nonCellFindings
                .Select(finding => new
                {
                    finding,
                    inspection = InspectionInfo.Inspections[finding.InspectionId],
                })
                .OrderBy(x => x.finding.Level)
                .ThenBy(x => x.finding.DisplayLocation)
                .Select(x => (x.inspection.Name, x.finding.Id))
                .ToList();

            // Inner join on sheet name drops any cell finding whose Worksheet matches no sheet in
            // the workbook. Survivors are ordered by level, then sheet position, top row, left
            // column and range cell count.
            var cellFindingResults = cellFindings
                .Join(_workbook.Worksheets, finding => finding.Worksheet, worksheet => worksheet.Name, (finding, worksheet) => new
                {
                    finding,
                    worksheet,
                })
                .Select(x => new
                {
                    x.finding,
                    x.worksheet,
                    inspection = InspectionInfo.Inspections[x.finding.InspectionId],
                })
                .OrderBy(x => x.finding.Level)
                .ThenBy(x => x.worksheet.Index)
                .ThenBy(x => x.finding.FirstCellRange.StartRow)
                .ThenBy(x => x.finding.FirstCellRange.StartColumn)
                .ThenBy(x => x.finding.FirstCellRange.CellCount)
                .Select(x => (x.inspection.Name, x.finding.Id))
                .ToList();

            // OrderBy is stable, so within one inspection name the non-cell findings come first in
            // their own order, then the cell findings. Example: non-cell [(B,1),(A,2)] and cell
            // [(A,3)] concatenate to B1,A2,A3 and sort to ids 2,3,1.
            return nonCellFindingResults
                .Concat(cellFindingResults)
                .OrderBy(finding => finding.Name)
                .Select(finding => finding.Id)
                .ToList();
        }

        private IEnumerable<Worksheet> GetWorksheets()
        {
            // A lookup returns an empty sequence for a missing key, so a sheet without findings
            // gets no inspections and all-zero counts.
            var findingLookup = _allFindings
                .OfType<WorksheetFinding>()
                .ToLookup(x => x.Worksheet);

            // Bypass Aspose indexer bug by iterating through all sheets in 1 loop

            foreach (var worksheet in _workbook.Worksheets)
            {
                var findings = findingLookup[worksheet.Name].ToList();

                // Id and Index both take the sheet's Index.
                yield return new Worksheet()
                {
                    Id = worksheet.Index,
                    Name = worksheet.Name,
                    Index = worksheet.Index,
                    IsHidden = !worksheet.IsVisible,
                    Inspections = GetInspectionFindings(findings).ToList(),
                    FindingSummary = GetFindingSummary(findings),
                };
            }
        }

        private Workbook GetWorkbook()
        {
            // FileInfo reads the file system; when the file isn't there, the size is reported as
            // 0.
            var fileInfo = new FileInfo(_workbook.FileName);

            var findings = _allFindings
                .OfType<WorkbookFinding>()
                .ToList();

            return new Workbook
            {
                FileName = fileInfo.Name,
                FileSizeBytes = fileInfo.Exists ? (int)fileInfo.Length : 0,
                FileType = fileInfo.Extension,
                FilePath = _workbook.FileName,
                Created = _workbook.BuiltInDocumentProperties.CreatedTime,
                CreatedBy = _workbook.BuiltInDocumentProperties.Author,
                LastModified = _workbook.BuiltInDocumentProperties.LastSavedTime,
                LastModifiedBy = _workbook.BuiltInDocumentProperties.LastSavedBy,
                LastWriteTime = fileInfo.LastWriteTime,
                Inspections = GetInspectionFindings(findings).ToList(),
                FindingSummary = GetFindingSummary(findings),
            };
        }

        /// <summary>
        /// Each level is counted on its own. For findings Risk, Risk, Observation this gives Total
        /// 3, Risk 2, Weakness 0, Observation 1. A level outside these three adds only to
        /// TotalCount.
        /// </summary>
        private static FindingSummary GetFindingSummary(IReadOnlyCollection<Finding> findings)
        {
            return new FindingSummary
            {
                TotalCount = findings.Count,
                RiskCount = findings.Count(x => x.Level == FindingLevel.Risk),
                WeaknessCount = findings.Count(x => x.Level == FindingLevel.Weakness),
                ObservationCount = findings.Count(x => x.Level == FindingLevel.Observation),
            };
        }

        /// <summary>
        /// Groups appear in the order each InspectionId is first seen, and findings keep their
        /// input order within a group.
        /// </summary>
        private static IEnumerable<InspectionFindings> GetInspectionFindings(IEnumerable<Finding> findings)
        {
            foreach (var finding in findings.GroupBy(x => x.InspectionId))
            {
                yield return new InspectionFindings
                {
                    InspectionId = finding.Key,
                    Findings = finding.Select(x => x.Id).ToList(),
                    FindingSummary = GetFindingSummary(finding.ToList()),
                };
            }
        }
    }
}
