/*
 * Turns chosen parse-tree nodes of a formula into a flat, ascending list of character offsets, one
 * start and one end per node. The three public selectors (by predicate, by operation name, by
 * reference index) each pick nodes from a FormulaAnalyzer and pass them to GetNodeHighlights.
 */
using Irony.Parsing;
using BellaTro.RiskFinder.Analysis.Utility;
using XLParser;

namespace BellaTro.RiskFinder.Inspections.Helpers;

public class FormulaHighlighter
{
	public static List<int> GetNodeHighlights(IEnumerable<ParseTreeNode> nodesToHighlight)
	{
		var highlights = new List<int>();

		foreach (var node in nodesToHighlight)
		{
			int start = node.Span.Location.Position;
			// End is exclusive: a node at position 5 with length 4 gives 5 and 9, or 5 and 8 for a
			// function name.
			int end = node.Span.Location.Position + node.Span.Length;
			// + 1 because followed by `(`, but formula might end right away
			if (node.Is("FunctionName") || node.Is("RefFunctionName"))
				end -= 1;
			highlights.Add(start);
			highlights.Add(end);
		}

		// The whole list is sorted at once, not pair by pair.
		highlights.Sort();

		return highlights;
	}

	public static List<int> GetNodeWithConditionHighlights(FormulaAnalyzer formula, Func<ParseTreeNode, bool> nodeSelector)
	{
		return GetNodeHighlights(formula.AllNodes.Where(nodeSelector));
	}

	public static List<int> GetOperationHighlights(FormulaAnalyzer formula, IReadOnlyCollection<string> operations)
	{
		return GetNodeHighlights(formula.AllNodes
			.Where(node => node.IsFunction() && operations.Contains(node.GetFunction()!))
			.Select(node =>
			{
				// The highlighted child is the operator token: child 0 for prefix operators and
				// named functions, child 1 for binary and postfix operators.
				if (node.IsUnaryPrefixOperation() || node.IsNamedFunction())
					return node.ChildNodes[0];
				if (node.IsBinaryOperation() || node.IsUnaryPostfixOperation())
					return node.ChildNodes[1];
				// Do nothing with for example SheetReferenceHashEqual
				return null!;
			}).Where(node => node != null)
		);
	}

	public static List<int> GetReferenceHighlights(FormulaAnalyzer formula, IEnumerable<int> referenceIndices)
	{
		return GetNodeHighlights(formula.References().SelectItems(referenceIndices));
	}
}
