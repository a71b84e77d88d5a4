/*
 * Finds the worksheets, ranges and names that each VBA module's code touches and yields them as
 * VbaReference links with source line numbers. Each module is parsed with the ANTLR VBA grammar,
 * and VbaReferenceVisitor collects the candidate accesses. These are then resolved against the
 * inherited _excelObjects, using AnalyzeFormula for range and name text. GetReferences is a lazy
 * iterator, so the parse and the lookups run only while the caller enumerates.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;
using Microsoft.Extensions.Logging;
using BellaTro.Explore.Engine.DTO;
using BellaTro.Explore.Model.Objects;
using BellaTro.Explore.Model.References;
using BellaTro.Tools.Parser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BellaTro.Explore.Engine.References
{
    public class VbaReferenceGenerator : ReferenceGenerator
    {
        private readonly List<VbaModule> _vbaModules;

        public VbaReferenceGenerator(List<VbaModule> vbaModules, ReferenceObjects referenceObjects, ILogger logger) : base(referenceObjects, logger)
        {
            _vbaModules = vbaModules;
        }

        public IEnumerable<IReference> GetReferences()
        {
            // The comparison mode stays case-insensitive while enumeration is in progress.
            _comparison = StringComparison.OrdinalIgnoreCase;

            foreach (var vbaModule in _vbaModules)
            {
                var visitorResults = ParseVbaCode(vbaModule);
                foreach (var visitorResult in visitorResults)
                {
                    var excelObject = FindExcelObject(visitorResult, vbaModule);
                    if (excelObject != null)
                    {
                        yield return new VbaReference
                        {
                            From = vbaModule,
                            To = excelObject,
                            LineNumber = visitorResult.Context.Start.Line
                        };
                    }
                }
            }

            // This runs only when the caller enumerates to the end. Stopping early leaves
            // OrdinalIgnoreCase in place.
            _comparison = StringComparison.Ordinal;
        }

        /// <summary>
        /// Uses a two-stage parse. The first pass is a fast SLL pass that bails on the first error
        /// and has no listeners. If it throws, the tokens are rewound and the code is reparsed with
        /// full LL prediction, default error recovery and the logging listener.
        /// </summary>
        private List<VbaReferenceVisitorResult> ParseVbaCode(VbaModule vbaModule)
        {
            var inputStream = new AntlrInputStream(vbaModule.Code);
            var vbaLexer = new VBALexer(inputStream);
            var tokenStream = new CommonTokenStream(vbaLexer);
            var vbaParser = new VBAParser(tokenStream);

            // Without this, the default console listener would also report errors from the SLL
            // attempt.
            vbaParser.RemoveErrorListeners();

            vbaParser.Interpreter.PredictionMode = Antlr4.Runtime.Atn.PredictionMode.SLL;
            vbaParser.ErrorHandler = new BailErrorStrategy();
            Antlr4.Runtime.ParserRuleContext startRule;
            try
            {
                startRule = vbaParser.startRule();
            }
            catch (Exception)
            {
                // Both the stream and the parser must be rewound so that the second pass starts
                // again from the first token.
                tokenStream.Reset();
                vbaParser.Reset();
                vbaParser.AddErrorListener(new VbaReferenceErrorListener(_logger, vbaModule));
                vbaParser.Interpreter.PredictionMode = Antlr4.Runtime.Atn.PredictionMode.LL;
                vbaParser.ErrorHandler = new DefaultErrorStrategy();
                startRule = vbaParser.startRule();
            }

            var vbaReferenceVisitor = new VbaReferenceVisitor(vbaParser);
            vbaReferenceVisitor.Visit(startRule);

            return vbaReferenceVisitor.GetResults();
        }

        /// <summary>
        /// Example: Worksheets("Data").Range("A1") arrives as Method "Range", Argument "A1",
        /// ObjectName "Worksheets" and ObjectArgument "Data". The sheet lookup runs first, then the
        /// formula lookup. Clearing _currentWorksheet first stops one result's sheet from leaking
        /// into the next.
        /// </summary>
        private IExcelObject FindExcelObject(VbaReferenceVisitorResult result, VbaModule vbaModule)
        {
            _currentWorksheet = null;
            switch (result.Method)
            {
                case null:
                case "Sheets":
                case "Worksheets":
                    return FindWorksheet(result.Method, result.Argument);
                case "Names":
                case "Range":
                {
                    var ws = FindWorksheet(result.ObjectName, result.ObjectArgument);
                    if (ws != null)
                    {
                        _currentWorksheet = ws.Name;
                    }

                    var excelObject = AnalyzeFormula(result.Argument, $"VBA module {vbaModule.Name}, line {result.Context.Start.Line}")
                        .FirstOrDefault();
                    // The first object found in the argument text wins, and the qualifying
                    // worksheet is the fallback.
                    return excelObject ?? ws;
                }
                default:
                    return null;
            }
        }

        /// <summary>
        /// A null method means a bare identifier, so it is matched against sheet code names. Sheets
        /// and Worksheets look up the quoted argument as a key. Both lookups return null when
        /// nothing matches.
        /// </summary>
        private Worksheet FindWorksheet(string method, string value)
        {
            var argument = value;
            switch (method)
            {
                case null:
                    // Sheet2
                    return _excelObjects.Worksheets.Values.FirstOrDefault(x => x.CodeName == argument);
                case "Sheets":
                case "Worksheets":
                    // Sheets("Sheet2")
                    return _excelObjects.Worksheets.GetValueOrDefault(argument);
                default:
                    return null;
            }
        }
    }
}
