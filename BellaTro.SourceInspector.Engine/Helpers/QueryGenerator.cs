/*
 * Fills a Query model from the workbook's Power Query formula of the same name and parses its M
 * code to collect references. GetReferences first copies connection name, query type, cleaned
 * code, formula items and parameter value onto the Query. ParsePowerQueryCode then builds an ANTLR
 * parse tree and runs PowerQueryVisitor over it. Workbook defined names are resolved through
 * NameLookup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aspose.Cells;
using Aspose.Cells.QueryTables;
using Microsoft.Extensions.Logging;
using BellaTro.SourceInspector.Analysis.Utility;
using BellaTro.SourceInspector.Model.Objects;
using BellaTro.Tools.Parser;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;

namespace BellaTro.SourceInspector.Engine.Helpers;

public class QueryGenerator(Aspose.Cells.Workbook workbook, ILogger logger)
{
    public List<PowerQueryVisitorResult> GetReferences(Query query)
    {
        // Populate information from object model
        var powerQuery = workbook.DataMashup.PowerQueryFormulas[query.QueryName];
        // The connection is found by comparing each data connection's PowerQueryFormula with this
        // formula; queries not loaded through a connection get null.
        query.ConnectionName = GetConnectionName(powerQuery);
        query.QueryType = GetQueryType(powerQuery);
        // Line endings are normalised to the platform form, then leading and trailing CR and LF
        // are trimmed, leaving inner lines intact.
        query.PowerQuery = powerQuery.FormulaDefinition?.ReplaceLineEndings().Trim('\n', '\r');
        query.PowerQueryItems = powerQuery.PowerQueryFormulaItems.ToDictionary(x => x.Name, x => x.Value);
        query.PowerQueryParameterValue = (powerQuery as PowerQueryFormulaParameter)?.Value;
        return ParsePowerQueryCode(query);
    }


    private string GetConnectionName(PowerQueryFormula powerQueryInfo)
    {
        return workbook.DataConnections.FirstOrDefault(x => powerQueryInfo.Equals(x.PowerQueryFormula))?.Name;
    }

    private QueryType GetQueryType(PowerQueryFormula powerQuery)
    {
        return powerQuery.Type switch
        {
            PowerQueryFormulaType.Formula => QueryType.Formula,
            PowerQueryFormulaType.Function => QueryType.Function,
            PowerQueryFormulaType.Parameter => QueryType.Parameter,
            _ => throw new ArgumentOutOfRangeException(nameof(powerQuery.Type), powerQuery.Type, "Unknown query type")
        };
    }

    /// <summary>
    /// Parses in two stages: first the faster SLL prediction with a bail strategy, which throws on
    /// the first syntax error instead of reporting it.
    /// </summary>
    private List<PowerQueryVisitorResult> ParsePowerQueryCode(Query query)
    {
        var input = new AntlrInputStream(query.PowerQuery);
        var lexer = new PowerQueryLexer(input);
        var tokens = new CommonTokenStream(lexer);
        var parser = new PowerQueryParser(tokens);
        parser.RemoveErrorListeners();
        parser.ErrorHandler = new BailErrorStrategy();
        parser.Interpreter.PredictionMode = PredictionMode.SLL;
        ParserRuleContext tree;
        try
        {
            tree = parser.document();
        }
        catch (Exception)
        {
            // The stream and parser are rewound so the full LL pass reparses from the start. It
            // recovers from errors and logs each one as a warning, so malformed code still yields
            // a partial tree.
            tokens.Reset();
            parser.Reset();
            parser.AddErrorListener(new PowerQueryErrorListener(logger, query));
            parser.ErrorHandler = new DefaultErrorStrategy();
            parser.Interpreter.PredictionMode = PredictionMode.LL;
            tree = parser.document();
        }
        // The visitor writes into the same Query and calls NameLookup to resolve workbook names
        // met in the code.
        var visitor = new PowerQueryVisitor(query, NameLookup);
        visitor.Visit(tree);
        return visitor.GetResults();
    }

    /// <summary>
    /// Returns the value of the workbook-level defined name with this text.
    /// </summary>
    private string NameLookup(string name) => workbook.Worksheets.Names[name].GetValue();
}

/// <summary>
/// Reports syntax errors from the recovery pass as warnings that name the query, line and column.
/// </summary>
class PowerQueryErrorListener(ILogger logger, Query query) : BaseErrorListener
{
    public override void SyntaxError(TextWriter output, IRecognizer recognizer, IToken offendingSymbol, int line, int col, string msg, RecognitionException e)
    {
        logger.LogWarning($"Parse error in query {query.QueryName} line {line}:{col} {msg}");
    }
}
