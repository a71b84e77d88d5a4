/*
 * Parses one VBA module's source with the ANTLR-generated VBA grammar and turns the syntax tree
 * into a VbaModuleInfo through VbaParserVisitor. The first attempt uses fast SLL prediction and
 * stops at the first error. Only if it fails is the parse redone from the start in full LL mode,
 * with error recovery and logging.
 */
using Antlr4.Runtime;
using Microsoft.Extensions.Logging;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.Tools.Parser;

namespace BellaTro.RiskFinder.Analysis.Implementation;

public class VbaModuleAnalysis
{
    private readonly VbaModule _vbaModule;
    private readonly ILogger _logger;

    public VbaModuleAnalysis(VbaModule vbaModule, ILogger logger)
    {
        _vbaModule = vbaModule;
        _logger = logger;
    }

    public VbaModuleInfo Run()
    {
        var input = new AntlrInputStream(_vbaModule.Code);
        var lexer = new VBALexer(input);
        var commonTokenStream = new CommonTokenStream(lexer);
        var parser = new VBAParser(commonTokenStream);
        // With the default listeners removed, the first attempt stays silent; its errors only
        // trigger the retry.
        parser.RemoveErrorListeners();

        // First try SLL for speed
        parser.Interpreter.PredictionMode = Antlr4.Runtime.Atn.PredictionMode.SLL;
        // BailErrorStrategy throws on the first syntax error instead of recovering, which sends
        // control to the catch below.
        parser.ErrorHandler = new BailErrorStrategy();

        ParserRuleContext context;
        try
        {
            context = parser.startRule();
        }
        catch (Exception)
        {
            // Retry with full LL prediction
            commonTokenStream.Reset();
            // Both the token stream and the parser are rewound; otherwise the retry would start
            // after the tokens the failed attempt consumed.
            parser.Reset();
            parser.AddErrorListener(new VbaParserErrorListener(_logger, _vbaModule));
            parser.Interpreter.PredictionMode = Antlr4.Runtime.Atn.PredictionMode.LL;
            // Under the default strategy, syntax errors go to the listener and the parser
            // recovers, so a module with errors still yields a tree.
            parser.ErrorHandler = new DefaultErrorStrategy();
            context = parser.startRule();
        }

        // The visitor gathers its data while walking the tree, and GetResult is read only after
        // the walk.
        var visitor = new VbaParserVisitor();
        visitor.Visit(context);

        return visitor.GetResult();
    }
}
