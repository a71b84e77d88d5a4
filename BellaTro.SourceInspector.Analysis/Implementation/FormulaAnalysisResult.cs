/*
 * Carries Run's output: the defined names with their usages.
 */
using BellaTro.SourceInspector.Analysis.Model;

namespace BellaTro.SourceInspector.Analysis.Implementation;

public class FormulaAnalysisResult {
    public DefinedNameCollection DefinedNames { get; set; }
}
