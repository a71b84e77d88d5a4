using System.Collections.Generic;
using System.Linq;
using XLParser;
using Irony.Parsing;

namespace BellaTro.RiskFinder.Analysis.Utility
{
    /// <summary>
    /// An excel formula consists of parts, for example functions and groups of parentheses. Each part points towards
    /// a reference by its index.
    /// </summary>
    public class FormulaPart
    {
        public string FunctionName { get; }
        public ParseTreeNode FunctionNode { get; }

        public List<ParseTreeNode> FunctionArguments { get; }

        public List<int> ReferenceIndices { get; }

        public FormulaPart(string functionName, ParseTreeNode functionNode)
        {
            FunctionName = functionName;
            FunctionNode = functionNode;
            // Arguments are normalized once here, so users of FunctionArguments get nodes already
            // passed through SkipToRelevant.
            FunctionArguments = ExcelFormulaParser.GetFunctionArguments(FunctionNode)
                .Select(x => ExcelFormulaParser.SkipToRelevant(x, false))
                .ToList();

            // Starts empty; the constructor records no references.
            ReferenceIndices = new();
        }

        /// <summary>
        /// A null FunctionName renders as an empty string.
        /// </summary>
        public override string ToString() => FunctionName ?? "";
    }
}
