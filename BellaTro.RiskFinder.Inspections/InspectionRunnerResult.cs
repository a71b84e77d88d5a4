using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections;

/// <summary>
/// The findings of all inspections and the prompt suggestions per inspection id.
/// </summary>
public class InspectionRunnerResult
{
    /// <summary>
    /// The runner sets each finding's Id to its index in this list.
    /// </summary>
    public List<Finding> Findings { get; } = [];

    /// <summary>
    /// Keyed by inspection id. An inspection that returns no suggestion has no entry.
    /// </summary>
    public Dictionary<int, PromptSuggestion> PromptSuggestions { get; } = [];
}
