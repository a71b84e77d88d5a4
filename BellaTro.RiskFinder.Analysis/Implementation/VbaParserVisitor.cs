/*
 * Walks an ANTLR parse tree of VBA source and collects its comments, its Sub and Function
 * procedures, and whether any On Error statement occurs into one VbaModuleInfo. Each Visit
 * override records its node and then calls VisitChildren, so nested nodes are still reached. A
 * procedure is added with a null Name when its statement is visited. The name is filled in later,
 * when the child name node is visited, by matching start lines. GetResult returns the same
 * instance the visits have been filling.
 */
using System.Linq;
using Antlr4.Runtime.Tree;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.Tools.Parser;

namespace BellaTro.RiskFinder.Analysis.Implementation
{
    internal class VbaParserVisitor : VBAParserBaseVisitor<object>
    {
        private readonly VbaModuleInfo _result;
        
        public VbaParserVisitor()
        {
            _result = new VbaModuleInfo();
            // Both lists start empty, so the Add calls in the visit methods always have a list to
            // add to.
            _result.Comments = [];
            _result.Procedures = [];
        }
        
        public VbaModuleInfo GetResult()
        {
            return _result;
        }
        
        public override object VisitComment(VBAParser.CommentContext context)
        {
            _result.Comments.Add(new VbaComment
            {
                Location = new VbaCodeLocation(context),
                Text = context.GetText()
            });
    
            return VisitChildren(context);
        }
        
        public override object VisitSubStmt(VBAParser.SubStmtContext context)
        {
            _result.Procedures.Add(new VbaProcedure
            {
                Location = new VbaCodeLocation(context),
                Name = null,
                Type = VbaProcedureType.Sub
            });
    
            return VisitChildren(context);
        }
        
        public override object VisitFunctionStmt(VBAParser.FunctionStmtContext context)
        {
            _result.Procedures.Add(new VbaProcedure
            {
                Location = new VbaCodeLocation(context),
                Name = null,
                Type = VbaProcedureType.Function
            });
    
            return VisitChildren(context);
        }
    
        public override object VisitSubroutineName(VBAParser.SubroutineNameContext context)
        {
            SetProcedureName(context.Start.Line, context.GetText());
            return VisitChildren(context);
        }
        
        public override object VisitFunctionName(VBAParser.FunctionNameContext context)
        {
            SetProcedureName(context.Start.Line, context.GetText());
            return VisitChildren(context);
        }
        
        private void SetProcedureName(int startLine, string procedureName)
        {
            // Matches the name's start line against each procedure's recorded StartLine and takes
            // the first match. If none match, the procedure keeps a null Name. If two procedures
            // share a start line, both names land on the first one, and the later name wins.
            var procedure = _result.Procedures.FirstOrDefault(x => x.Location.StartLine == startLine);
            if (procedure != null)
            {
                procedure.Name = procedureName;
            }
        }
        
        public override object VisitOnErrorStmt(VBAParser.OnErrorStmtContext context)
        {
            // This flag is only ever set to true and never reset, so a single On Error anywhere in
            // the module marks the whole module.
            _result.HasErrorHandling = true;
    
            return VisitChildren(context);
        }
    }
}
