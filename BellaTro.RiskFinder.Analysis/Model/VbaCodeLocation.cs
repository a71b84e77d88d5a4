/*
 * Marks a span of VBA source by start and end line and column, and checks whether one span lies
 * inside another.
 */
namespace BellaTro.RiskFinder.Analysis.Model;

public class VbaCodeLocation
{
    public int StartLine { get; set; }
    public int EndLine { get; set; }

    public int StartColumn { get; set; }
    public int EndColumn { get; set; }

    public VbaCodeLocation(int startLine, int endLine, int startColumn, int endColumn)
    {
        StartLine = startLine;
        EndLine = endLine;
        StartColumn = startColumn;
        EndColumn = endColumn;
    }

    public VbaCodeLocation(Antlr4.Runtime.ParserRuleContext context)
    {
        // Taken from the rule's first (Start) and last (Stop) tokens, so the end column is where
        // the last token begins.
        StartLine = context.Start.Line;
        EndLine = context.Stop.Line;
        StartColumn = context.Start.Column;
        EndColumn = context.Stop.Column;
    }

    public bool Contains(VbaCodeLocation other)
    {
        // Compares (line, column) pairs in order, with equal bounds counting as inside. Example:
        // 3:0–10:5 contains 3:0–10:5 and 4:2–9:0, but not 3:0–10:6.
        return ((other.StartLine > StartLine) || ((other.StartLine == StartLine) && (other.StartColumn >= StartColumn))) && ((other.EndLine < EndLine) || ((other.EndLine == EndLine) && (other.EndColumn <= EndColumn)));
    }
}
