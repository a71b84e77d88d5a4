/*
 * Reads a previously exported Excel workbook and maps the statuses and notes a user entered back
 * onto the findings of a cached inspection result. Import resets three dictionaries, scans the
 * details sheet for per-finding statuses and notes, then scans the summary sheet for
 * per-inspection notes, and returns the results in a RestoreResponse. Rows are matched to findings
 * by inspection name, location, and either place or find-it text; rows that match nothing are
 * skipped. ImportException is thrown when a required sheet is missing or nothing is collected.
 */
using System.Collections.Generic;
using System.Linq;
using Aspose.Cells;
using BellaTro.RiskFinder.API.Export;
using BellaTro.RiskFinder.API.Models;
using BellaTro.RiskFinder.Inspections;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.API.Import
{
    public class ExcelExportImporter
    {
        private readonly List<Finding> _findings;
        private readonly Workbook _workbook;

        /// <summary>
        /// Statuses and finding notes are keyed by finding id, and inspection notes by inspection
        /// id; all three stay null until Import runs.
        /// </summary>
        private Dictionary<int, string> _findingStatuses;
        private Dictionary<int, string> _findingNotes;
        private Dictionary<int, string> _inspectionNotes;

        public ExcelExportImporter(InspectionCacheEntry cacheEntry, Workbook workbook)
        {
            _findings = cacheEntry.Result.Findings;
            _workbook = workbook;
        }

        public RestoreResponse Import()
        {
            // Fresh dictionaries on each call keep a repeated Import from carrying over earlier
            // entries.
            _findingStatuses = new Dictionary<int, string>();
            _findingNotes = new Dictionary<int, string>();
            _inspectionNotes = new Dictionary<int, string>();

            // Read from summary and findings tab what statuses and notes there are to restore.
            CollectFindingStatusesAndNotes();
            // The details sheet is read first, so if it is missing the exception is raised before
            // the summary sheet is read.
            CollectInspectionNotes();

            // Example: 2 statuses, 1 finding note and 0 inspection notes produce "Imported 2
            // statuses and 1 note."
            if (_findingStatuses.Count + _findingNotes.Count + _inspectionNotes.Count == 0)
            {
                throw new ImportException("No relevant statuses or notes were found in the selected file.");
            }
            
            return new RestoreResponse
            {
                Message = $"Import successful. Imported {_findingStatuses.Count} {(_findingStatuses.Count == 1 ? "status" : "statuses")} and {_findingNotes.Count + _inspectionNotes.Count} {(_findingNotes.Count + _inspectionNotes.Count == 1 ? "note" : "notes")}.",
                FindingStatuses = _findingStatuses,
                FindingNotes = _findingNotes,
                InspectionNotes = _inspectionNotes,
            };
        }

        /// <summary>
        /// Try to read the current values saved in the summary tab.
        /// </summary>
        private void CollectInspectionNotes()
        {
            var tab = _workbook.Worksheets[ExcelExportConstants.WorksheetNameSummary];
            if (tab is null)
            {
                throw new ImportException("Import failed. Invalid import file.");
            }

            // Only the first table on the sheet is read. Column 0 holds the inspection name and
            // column 6 holds the note.
            var range = tab.ListObjects[0].DataRange;
            for (var i = 0; i < range.RowCount; i++)
            {
                var value = range[i, 6].StringValue;
                
                if (value == "")
                {
                    continue;
                }
            
                var inspectionName = range[i, 0].Value.ToString();
                // A name with no match yields the default pair, so its key is 0.
                var inspectionId = InspectionInfo.Inspections.FirstOrDefault(x => x.Value.Name == inspectionName).Key;

                // A note is kept only if the cached result contains at least one finding for that
                // inspection.
                var finding = _findings.FirstOrDefault(x => x.InspectionId == inspectionId);
                if (finding is null)
                {
                    continue;
                }
            
                // A later row for the same inspection overwrites an earlier one.
                _inspectionNotes[inspectionId] = value;
            }
        }

        /// <summary>
        /// Try to read the current values saved in the details tab.
        /// </summary>
        private void CollectFindingStatusesAndNotes()
        {
            var tab = _workbook.Worksheets[ExcelExportConstants.WorksheetNameDetails];
            if (tab is null)
            {
                throw new ImportException("Import failed. Invalid import file.");
            }

            var range = tab.ListObjects[0].DataRange;
            for (var i = 0; i < range.RowCount; i++)
            {
                // Details columns: 1 inspection name, 3 location, 4 place, 6 find-it, 8 status, 9
                // note.
                var status = range[i, 8].StringValue;
                var note = range[i, 9].StringValue;

                if (status == "" && note == "")
                {
                    continue;
                }

                // Map the inspection name back to its inspection id.
                var inspectionName = range[i, 1].Value.ToString();
                var inspectionId = InspectionInfo.Inspections.FirstOrDefault(x => x.Value.Name == inspectionName).Key;

                var location = range[i, 3].StringValue;
                var place = range[i, 4].StringValue;
                var findIt = range[i, 6].StringValue;
            
                // A non-empty place takes precedence; otherwise the find-it text decides. The
                // first matching finding wins.
                var finding = _findings.FirstOrDefault(x => x.InspectionId == inspectionId && x.GetLocation() == location &&
                                                            (place != "" ? x.GetPlace() == place : x.GetFindIt() == findIt));
                if (finding is null)
                {
                    continue;
                }
            
                if (status != "")
                {
                    // The exported label is converted back through FindingHelpers, and duplicate
                    // rows overwrite earlier ones.
                    _findingStatuses[finding.Id] = FindingHelpers.GetFindingStatusFromLabel(status);
                }

                if (note != "")
                {
                    _findingNotes[finding.Id] = note;
                }
            }
        }
    }

    [System.Serializable]
    public class ImportException : System.Exception
    {
        public ImportException(string name) : base(name) { }
    }
}
