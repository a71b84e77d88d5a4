using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Model;

/// <summary>
/// Aggregate is lazy. Group and Merge run only when the result is enumerated, and again on every
/// enumeration.
/// </summary>
public abstract class FindingAggregator
{
    /// <summary>
    /// Aggregate a list of findings into a smaller list of findings.
    /// </summary>
    public IEnumerable<Finding> Aggregate(IEnumerable<Finding> findings) => Group(findings).Select(Merge);

    /// <summary>
    /// Divides the findings into groups. Each group is merged into a single finding.
    /// </summary>
    /// <param name="findings">The findings to divide into groups.</param>
    public abstract IEnumerable<FindingGroup> Group(IEnumerable<Finding> findings);

    /// <summary>
    /// This is the method that determines how the findings in a group are merged.
    /// </summary>
    public abstract Finding Merge(FindingGroup group);
}

public class FindingGroup
{
    /// <summary>
    /// These are the findings that will be aggregated into a single finding.
    /// </summary>
    public IReadOnlyList<Finding> Findings { get; }

    /// <summary>
    /// The first finding of the group.
    /// </summary>
    public Finding First => Findings[0];

    public FindingGroup(IEnumerable<Finding> findings)
    {
        // Copies the findings, so later changes to the source do not show here. First requires at
        // least one finding.
        Findings = findings.ToList();
    }
}
