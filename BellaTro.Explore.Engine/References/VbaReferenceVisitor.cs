/*
 * Walks a VBA parse tree and records candidate Excel object accesses. There are three kinds:
 * bracket shorthand such as [A1], bare identifiers used as member-access targets, and indexed
 * calls with a single string literal argument such as Range("A1"). Visiting is pre-order, so an
 * outer call is recorded before the expression that qualifies it. AddResult then folds that
 * qualifier into the outer result as ObjectName and ObjectArgument. Example: in
 * Sheet2.Range("A1"), the Range result gets ObjectArgument "Sheet2".
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Tree.Xpath;
using BellaTro.Tools.Parser;
using System.Collections.Generic;
using System.Linq;
using static BellaTro.Tools.Parser.VBAParser;

namespace BellaTro.Explore.Engine.References
{
    class VbaReferenceVisitor : VBAParserBaseVisitor<object>
    {
        // https://learn.microsoft.com/en-us/office/vba/api/overview/

        private readonly VBAParser _parser;
        private readonly List<VbaReferenceVisitorResult> _results;

        public VbaReferenceVisitor(VBAParser parser)
        {
            _parser = parser;
            _results = new List<VbaReferenceVisitorResult>();
        }

        public override object VisitMainBlockStmt(MainBlockStmtContext context)
        {
            return VisitChildren(context);
        }

        public override object VisitSimpleNameExpr(SimpleNameExprContext context)
        {
            var text = context.GetText();
            // The brackets are stripped and the text is treated as a range, so [A1:B2] yields
            // "A1:B2".
            if (text.StartsWith('[') && text.EndsWith(']'))
            {
                // [range]
                AddResult(context, "Range", text[1..^1]);
            }
            else if (context.Parent is MemberAccessExprContext)
            {
                AddResult(context, null, text);
            }

            return VisitChildren(context);
        }

        public override object VisitIndexExpr(IndexExprContext context)
        {
            string method;
            switch (context.lExpression())
            {
                case SimpleNameExprContext simpleName:
                    method = simpleName.identifier().GetText();
                    break;
                case MemberAccessExprContext memberAccess:
                    method = memberAccess.unrestrictedIdentifier().GetText();
                    break;
                default:
                    method = null;
                    break;
            }

            string argument = null;

            // Only a call with exactly one argument that is a string literal yields an argument,
            // with its quotes trimmed. Calls with variables or several arguments record nothing.
            var argExpressions = ((XPath.FindAll(context.argumentList(), "/*/argument/*/*/expression", _parser))).Cast<ExpressionContext>().ToList();
            if (argExpressions.Count == 1)
            {
                if (argExpressions[0] is LiteralExprContext literal)
                {
                    if (literal.literalExpression().STRINGLITERAL() != null)
                    {
                        argument = literal.literalExpression().STRINGLITERAL()?.GetText().Trim('"');
                    }
                }
            }

            if (method != null && argument != null)
            {
                AddResult(context, method, argument);
            }

            // Children are visited even when nothing is recorded, so nested calls are still found.
            return VisitChildren(context);
        }

        private void AddResult(ParserRuleContext context, string method, string argument)
        {
            // An expression two levels under the last recorded call is that call's qualifier, so
            // it fills ObjectName and ObjectArgument instead of adding a new result.
            if (_results.Any() && _results.Last().Context == context.Parent.Parent)
            {
                _results.Last().ObjectName = method;
                _results.Last().ObjectArgument = argument;
            }
            else
            {
                _results.Add(new VbaReferenceVisitorResult
                {
                    Context = context,
                    Method = method,
                    Argument = argument
                });
            }
        }

        public List<VbaReferenceVisitorResult> GetResults()
        {
            return _results;
        }
    }

    class VbaReferenceVisitorResult
    {
        public ParserRuleContext Context { get; set; }
        public string Method { get; set; }
        public string Argument { get; set; }
        public string ObjectName { get; set; }
        public string ObjectArgument { get; set; }
    }
}
