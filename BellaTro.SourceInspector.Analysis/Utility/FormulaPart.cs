/*
 * Holds one function call from a parsed formula: its name, its node, its argument nodes and a list
 * of reference indices that starts empty.
 */
using Irony.Parsing;
using XLParser;

namespace BellaTro.SourceInspector.Analysis.Utility;

public class FormulaPart
{
    public string? FunctionName { get; }
    public ParseTreeNode FunctionNode { get; }
    public List<ParseTreeNode> FunctionArguments { get; }
    public List<int> ReferenceIndices { get; }

    public FormulaPart(string functionName, ParseTreeNode functionNode)
    {
        FunctionName = functionName;
        FunctionNode = functionNode;
        // Each argument is passed through SkipToRelevant before being stored.
        FunctionArguments = ExcelFormulaParser.GetFunctionArguments(FunctionNode).Select(x => ExcelFormulaParser.SkipToRelevant(x)).ToList();
        ReferenceIndices = new List<int>();
    }

    public override string ToString()
    {
        return FunctionName ?? "";
    }
}
