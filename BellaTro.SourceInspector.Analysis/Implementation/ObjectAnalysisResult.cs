/*
 * Holds the output of one ObjectAnalysis.Run: the collected formulas, the connection usages and a
 * count for each object category, all filled in during that run.
 */
using BellaTro.SourceInspector.Analysis.Model;

namespace BellaTro.SourceInspector.Analysis.Implementation;

public class ObjectAnalysisResult
{
    public ExternalConnectionCollection ExternalConnections { get; set; }
    public List<SpreadsheetFormula> Formulas { get; set; }
    public int ChartCount { get; set; }
    public int ConditionalFormatCount { get; set; }
    public int DataValidationCount { get; set; }
    public int DefinedNameCount { get; set; }
    public int ExternalLinkCount { get; set; }
    public int PictureCount { get; set; }
    public int PivotTableCount { get; set; }
    public int TableCount { get; set; }
}
