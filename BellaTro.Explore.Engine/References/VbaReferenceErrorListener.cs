/*
 * Logs each syntax error from the VBA parser as a warning naming the module, line and column, so
 * that parsing can carry on.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Microsoft.Extensions.Logging;
using BellaTro.Explore.Model.Objects;
using System.IO;

namespace BellaTro.Explore.Engine.References
{
    class VbaReferenceErrorListener : BaseErrorListener
    {
        private readonly ILogger _logger;
        private readonly VbaModule _vbaModule;

        public VbaReferenceErrorListener(ILogger logger, VbaModule vbaModule)
        {
            _logger = logger;
            _vbaModule = vbaModule;
        }

        public override void SyntaxError(TextWriter output, IRecognizer recognizer, IToken offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e)
        {
            // The writer, recognizer, token and exception are ignored, and nothing is thrown.
            _logger.LogWarning($"Parse error in VBA module {_vbaModule.Name} line {line}:{charPositionInLine} {msg}");
        }
    }
}
