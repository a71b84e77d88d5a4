/*
 * Base for inspections that check one Block per Run call and yield findings, while the workbook
 * and analysis go to the Inspection base.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Model;

/// <summary>
/// Represents a block
/// </summary>
public abstract class BlockInspection : Inspection
{
    protected BlockInspection(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public abstract IEnumerable<Finding> Run(Block block);
}
