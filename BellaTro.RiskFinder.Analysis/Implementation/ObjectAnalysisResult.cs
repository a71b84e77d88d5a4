/*
 * Holds what ObjectAnalysis.Run collects: every registered formula, the external connections with
 * their usages, and one count per object kind. Run sets both collections before filling them. Each
 * count rises once for each object inspected without error, and ConditionalFormatCount counts
 * formatting blocks, not rules.
 */
using BellaTro.RiskFinder.Analysis.Model;

namespace BellaTro.RiskFinder.Analysis.Implementation
{
    public class ObjectAnalysisResult
    {
        public ExternalConnectionCollection ExternalConnections { get; set; } = null!;

        public List<SpreadsheetFormula> Formulas { get; set; } = null!;
        
        public int ChartCount { get; set; }
        
        public int ConditionalFormatCount { get; set; }
        
        public int DataValidationCount { get; set; }
        
        public int DefinedNameCount { get; set; }
        
        public int ExternalLinkCount { get; set; }
        
        public int PictureCount { get; set; }
        
        public int PivotTableCount { get; set; }
        
        public int TableCount { get; set; }
    }
}
