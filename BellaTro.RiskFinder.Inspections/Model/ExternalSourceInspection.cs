/*
 * Base for inspections that check one Aspose.Cells ExternalConnection per Run call and yield
 * findings; the constructor only forwards the workbook and analysis to Inspection, which also
 * builds the FindingAggregation from them.
 */
using Aspose.Cells;
using Aspose.Cells.ExternalConnections;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Model;

/// <summary>
/// Represents an ExternalConnection
/// </summary>
public abstract class ExternalSourceInspection : Inspection
{
    protected ExternalSourceInspection(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public abstract IEnumerable<Finding> Run(ExternalConnection externalSource);
}
