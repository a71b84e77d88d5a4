/*
 * Workbook finding that also records the detected legacy file extension.
 */
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation
{
    public class OldFileTypeFinding : WorkbookFinding
    {
        public string FileType { get; set; }
    }
}
