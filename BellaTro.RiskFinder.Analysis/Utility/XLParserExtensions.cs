/*
 * Classifies XLParser parse-tree nodes and parsed formulas by reference kind and recovers the
 * source text behind a node. For Reference nodes, the checks look at the last child, which holds
 * the actual reference.
 */
using Irony.Parsing;
using XLParser;

namespace BellaTro.RiskFinder.Analysis.Utility
{
	public static class XLParserExtensions
	{
		public static bool IsCellReference(this ParseTreeNode node)
		{
			if (!ExcelFormulaParser.Is(node, "Reference"))
				return false;

			// Simple references are wrapped in a "Reference" node, with the last node being the actual reference
			// (or a range wrapping two references)
			var reference = node.ChildNodes.Last();
			// Accepts a single cell, a row or column range such as 1:3 or A:C, or a cell:cell
			// range parsed as a three-child ReferenceFunctionCall. A1:B2 qualifies, but a named
			// range does not.
			return ExcelFormulaParser.Is(reference, "Cell")
					|| ExcelFormulaParser.Is(reference, "HRange")
					|| ExcelFormulaParser.Is(reference, "VRange")
					|| (ExcelFormulaParser.Is(reference, "ReferenceFunctionCall")
						&& reference.ChildNodes.Count == 3
						&& ExcelFormulaParser.Is(reference.ChildNodes[0].ChildNodes.Last(), "Cell")
						&& ExcelFormulaParser.Is(reference.ChildNodes[1], ":")
						&& ExcelFormulaParser.Is(reference.ChildNodes[2].ChildNodes.Last(), "Cell"));
		}

		public static bool IsTableReference(this ParseTreeNode node)
		{
			return ExcelFormulaParser.Is(node, "StructuredReference");
		}

		public static bool IsDefinedNameReference(this ParseTreeNode node)
		{
			if (!ExcelFormulaParser.Is(node, "Reference"))
				return false;
			return ExcelFormulaParser.Is(node.ChildNodes.Last(), "NamedRange");
		}

		public static string GetFormulaString(this ParseTreeNode node, string formula)
		{
			// Span positions index the parsed text, so formula must be that same string, or the
			// substring is misaligned or throws.
			var start = node.Span.Location.Position;
			var length = node.Span.Length;
			return formula.Substring(start, length);
		}

		public static bool IsSingleReference(this FormulaAnalyzer formula)
		{
			var referenceNode = ExcelFormulaParser.SkipToRelevant(formula.Root, false);
			// True only when the formula begins with = and its relevant node is a lone cell
			// reference, so =A1 passes but =A1:B2 does not.
			return ExcelFormulaParser.Is(formula.Root, "FormulaWithEq") && ExcelFormulaParser.Is(referenceNode, "Reference") && ExcelFormulaParser.Is(referenceNode.ChildNodes.Last(), "Cell");
		}

		public static bool IsSingleConstant(this FormulaAnalyzer formula)
		{
			var constantNode = ExcelFormulaParser.SkipToRelevant(formula.Root, false);
			return ExcelFormulaParser.Is(constantNode, "Constant");
		}

		public static bool IsReferenceNode(this ParseTreeNode node)
		{
			if (!ExcelFormulaParser.Is(node, "Reference"))
				return false;
			var reference = node.ChildNodes.Last();
			// Broader than IsCellReference, this also accepts named ranges, structured references
			// and anything ExcelFormulaParser.IsRange accepts.
			return ExcelFormulaParser.Is(reference, "Cell")
				   || ExcelFormulaParser.Is(reference, "HRange")
				   || ExcelFormulaParser.Is(reference, "VRange")
				   || ExcelFormulaParser.Is(reference, "NamedRange")
				   || ExcelFormulaParser.Is(reference, "StructuredReference")
				   || ExcelFormulaParser.IsRange(reference);
		}
	}
}
