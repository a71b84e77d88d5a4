/*
 * Exposes one read-only CellRange Location for implementing results to report.
 */
using BellaTro.RiskFinder.Analysis;

namespace BellaTro.RiskFinder.Inspections.Helpers {
    public interface ICellResult {
        CellRange Location { get; }
    }
}
