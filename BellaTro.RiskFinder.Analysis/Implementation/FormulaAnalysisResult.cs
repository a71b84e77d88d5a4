/*
 * Holds the defined-name usages, external-link usages and cell references that FormulaAnalysis.Run
 * fills and returns.
 */
using BellaTro.RiskFinder.Analysis.Model;

namespace BellaTro.RiskFinder.Analysis.Implementation;

public class FormulaAnalysisResult
{
    public DefinedNameCollection DefinedNames { get; set; }
    public ExternalLinkCollection ExternalLinks { get; set; }
    public ReferenceCollection References { get; set; }
}
