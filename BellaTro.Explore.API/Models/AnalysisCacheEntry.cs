using BellaTro.Explore.Model;

namespace BellaTro.Explore.API.Models;

/// <summary>
/// Last analysis result kept in the <see cref="Helpers.ResultCache"/>.
/// </summary>
public class AnalysisCacheEntry
{
    /// <summary>
    /// Defaults to Guid.Empty until assigned.
    /// </summary>
    public Guid Guid { get; set; }
    public AnalysisResult Result { get; set; } = null!;
}
