/*
 * Sends each ANTLR syntax error to the logger as a warning naming the VBA module, the line, the
 * column and the message. It does not throw, so parsing continues under the parser's own recovery.
 * VbaModuleAnalysis attaches it only for its LL retry.
 */
using System.IO;
using Antlr4.Runtime;
using Microsoft.Extensions.Logging;
using BellaTro.RiskFinder.Analysis.Model;

namespace BellaTro.RiskFinder.Analysis.Implementation;

internal class VbaParserErrorListener : BaseErrorListener
{
    private readonly ILogger _logger;
    private readonly VbaModule _vbaModule;

    public VbaParserErrorListener(ILogger logger, VbaModule vbaModule)
    {
        _logger = logger;
        _vbaModule = vbaModule;
    }
    
    public override void SyntaxError(TextWriter output, IRecognizer recognizer, IToken? offendingSymbol, int line,
        int charPositionInLine, string msg, RecognitionException? e)
    {
        // In ANTLR, line numbers start at 1 and character positions within a line start at 0.
        _logger.LogWarning($"Parse error in VBA module {_vbaModule.Name} line {line}:{charPositionInLine} {msg}");
    }
}
