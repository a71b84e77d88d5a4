/*
 * Turns a parse tree node into a highlight span: a start position and an end one past its last
 * character, or an empty list when there is no node.
 */
using Irony.Parsing;
using XLParser;

namespace BellaTro.SourceInspector.Analysis.Utility;

public class FormulaHighlighter
{
    public static List<int> GetNodeHighlights(ParseTreeNode? node)
    {
        var result = new List<int>();

        if (node != null)
        {
            int first = node.Span.Location.Position;
            int last = node.Span.Location.Position + node.Span.Length;

            // Function-name tokens lose their final character from the span.
            if (ExcelFormulaParser.Is(node, "FunctionName") || ExcelFormulaParser.Is(node, "RefFunctionName"))
                last--;

            result.Add(first);
            result.Add(last);
        }

        return result;
    }

    public static List<int> GetReferenceHighlights(FormulaAnalyzer formula, int referenceIndex)
    {
        // An out-of-range index yields an empty list.
        return GetNodeHighlights(formula.References().ElementAtOrDefault(referenceIndex));
    }
}
