/*
 * Workbook finding for manual calculation that also records the calculate-on-save setting.
 */
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation
{
    public class CalculationSetToManualFinding : WorkbookFinding
    {
        public bool RecalculateOnSave { get; set; }
    }
}
