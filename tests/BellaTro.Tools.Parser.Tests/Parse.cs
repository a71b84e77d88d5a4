/*
 * Each parser is built over its lexer and a token stream on the given text. The default listeners
 * are swapped for one that records messages, prediction is set to SLL, and then the grammar's top
 * rule runs. All then walks the resulting tree so the tests can pick out nodes of one context
 * type.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using BellaTro.Tools.Parser;

namespace BellaTro.Tools.Parser.Tests;

// Runs the parsers as their callers do (SLL prediction, error listener in place of the console one)
// and collects the syntax errors.
internal static class Parse
{
    public static (VBAParser Parser, VBAParser.StartRuleContext Tree, List<string> Errors) Vba(string code)
    {
        var errors = new Errors();
        var parser = new VBAParser(new CommonTokenStream(new VBALexer(new AntlrInputStream(code))));
        // Removing the built-in console listener first means only the recording listener sees the
        // syntax errors.
        parser.RemoveErrorListeners();
        parser.AddErrorListener(errors);
        parser.Interpreter.PredictionMode = PredictionMode.SLL;
        // The parser is returned as well because XPath lookups on the tree need it to resolve rule
        // names.
        return (parser, parser.startRule(), errors.Messages);
    }

    public static (PowerQueryParser.DocumentContext Tree, List<string> Errors) PowerQuery(string formula)
    {
        var errors = new Errors();
        var parser = new PowerQueryParser(new CommonTokenStream(new PowerQueryLexer(new AntlrInputStream(formula))));
        parser.RemoveErrorListeners();
        parser.AddErrorListener(errors);
        parser.Interpreter.PredictionMode = PredictionMode.SLL;
        return (parser.document(), errors.Messages);
    }

    /// <summary>
    /// Yields in pre-order, so a matching node comes before its descendants and children are
    /// visited left to right, which gives source order. A node that matches T still has its
    /// children searched.
    /// </summary>
    public static IEnumerable<T> All<T>(Antlr4.Runtime.Tree.IParseTree tree)
    {
        if (tree is T match)
        {
            yield return match;
        }
        for (var i = 0; i < tree.ChildCount; i++)
        {
            foreach (var child in All<T>(tree.GetChild(i)))
            {
                yield return child;
            }
        }
    }

    private class Errors : BaseErrorListener
    {
        public List<string> Messages { get; } = new();

        public override void SyntaxError(TextWriter output, IRecognizer recognizer, IToken offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e)
        {
            Messages.Add($"{line}:{charPositionInLine} {msg}");
        }
    }
}
