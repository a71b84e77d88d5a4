using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Model;

/// <summary>
/// Common base of every inspection kind. Each subclass adds a Run method shaped to what it
/// inspects.
/// </summary>
public abstract class Inspection
{
    protected readonly Workbook _workbook;
    protected readonly ExcelAnalysis _analysis;
    protected readonly FindingAggregation _aggregation;
    public abstract int Id { get; }
    public abstract string Name { get; }
    public abstract InspectionCategory Category { get; }

    /// <summary>
    /// The workflow instructions used in prompts. Inspections may override it.
    /// </summary>
    protected virtual string PromptWorkflowText => DefaultWorkflowTexts.PromptWorkflowText;

    /// <summary>
    /// The change report instructions used in prompts. Inspections may override it.
    /// </summary>
    protected virtual string PromptChangeReportText => DefaultWorkflowTexts.PromptChangeReportText;

    protected Inspection(Workbook workbook, ExcelAnalysis analysis)
    {
        _workbook = workbook;
        _analysis = analysis;
        // Each inspection builds its own FindingAggregation from the same workbook and analysis it
        // was given.
        _aggregation = new FindingAggregation(_workbook, _analysis);
    }

    /// <summary>
    /// These are the findings the inspection produced. By default they are returned unchanged.
    /// </summary>
    /// <param name="findings">The findings of the inspection.</param>
    public virtual IEnumerable<Finding> Aggregate(List<Finding> findings)
    {
        // Returns the same list instance, so a caller that changes it also changes this result.
        return findings;
    }

    /// <summary>
    /// Returns a prompt suggestion for the findings, or null when there is none.
    /// </summary>
    public virtual PromptSuggestion? GetInspectionPromptSuggestion(List<Finding> findings)
    {
        // Null means no prompt suggestion. Overrides return one only when the findings call for
        // it.
        return null;
    }
}
