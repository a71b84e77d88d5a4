/*
 * Holds one comment and one procedure from parsed VBA, each with its source span.
 */
namespace BellaTro.RiskFinder.Analysis.Model;

public class VbaComment
{
    public VbaCodeLocation Location { get; set; }
    public string Text { get; set; }
}

public class VbaProcedure
{
    public VbaCodeLocation Location { get; set; }
    public string Name { get; set; }
    public VbaProcedureType Type { get; set; }
    public int LineCount => 1 + (Location.EndLine - Location.StartLine);
}
