/*
 * Finds what each Power Query query depends on by parsing its M code with the ANTLR PowerQuery
 * grammar and walking the tree with PowerQueryVisitor. The visitor records candidate identifiers,
 * Excel.CurrentWorkbook() name lookups and calls to known data-source functions; FindExcelObject
 * then maps each candidate to a query, defined name, table or external source in the shared
 * reference objects, dropping those without a match. Parsing first tries fast SLL prediction and
 * reparses with LL only on failure, logging syntax errors through PowerQueryErrorListener on that
 * second pass. Each reference keeps the character span of the code that produced it.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using Microsoft.Extensions.Logging;
using BellaTro.Explore.Engine.DTO;
using BellaTro.Explore.Engine.Extensions;
using BellaTro.Explore.Engine.Utility;
using BellaTro.Explore.Model.Objects;
using BellaTro.Explore.Model.References;
using BellaTro.Tools.Parser;

namespace BellaTro.Explore.Engine.References
{
    public class QueryReferenceGenerator : ReferenceGenerator
    {
        private readonly List<Query> _queries;

        public QueryReferenceGenerator(List<Query> queries, ReferenceObjects referenceObjects, ILogger logger)
            : base(referenceObjects, logger)
        {
            _queries = queries;
        }

        public IEnumerable<IReference> GetReferences()
        {
            foreach (Query query in _queries)
            {
                List<PowerQueryVisitorResult> results = ParsePowerQueryCode(query);
                foreach (PowerQueryVisitorResult result in results)
                {
                    // Every identifier in the code is a candidate, so many resolve to nothing and
                    // are skipped here; only non-null matches become references.
                    IExcelObject excelObject = FindExcelObject(result);
                    if (excelObject is not null)
                    {
                        // StopIndex is the last character of the context's stop token plus one,
                        // giving an exclusive end: a match covering characters 10 to 14 is stored
                        // as StartIndex 10, StopIndex 15.
                        yield return new QueryReference
                        {
                            From = query,
                            To = excelObject,
                            StartIndex = result.Context.Start.StartIndex,
                            StopIndex = result.Context.Stop.StopIndex + 1
                        };
                    }
                }
            }
        }

        private List<PowerQueryVisitorResult> ParsePowerQueryCode(Query query)
        {
            ICharStream input = new AntlrInputStream(query.PowerQuery);

            PowerQueryLexer lexer = new(input);
            CommonTokenStream tokenStream = new(lexer);
            PowerQueryParser parser = new(tokenStream);

            // The first pass runs without listeners so that a failed fast parse is not reported as
            // a syntax error.
            parser.RemoveErrorListeners();

            // SLL with BailErrorStrategy stops at the first error by throwing, which sends control
            // to the LL reparse below.
            parser.Interpreter.PredictionMode = Antlr4.Runtime.Atn.PredictionMode.SLL;
            parser.ErrorHandler = new BailErrorStrategy();

            ParserRuleContext tree;
            try
            {
                tree = parser.document();
            }
            catch (Exception)
            {
                // Fall back on LL prediction mode, which is slower but more complete
                tokenStream.Reset();
                // The token stream and the parser must both be rewound before reparsing; the
                // listener added here logs any errors that remain, and DefaultErrorStrategy
                // recovers from them so a tree is still produced.
                parser.Reset();
                parser.AddErrorListener(new PowerQueryErrorListener(_logger, query));
                parser.Interpreter.PredictionMode = Antlr4.Runtime.Atn.PredictionMode.LL;
                parser.ErrorHandler = new DefaultErrorStrategy();
                tree = parser.document();
            }

            // NameLookup lets the visitor resolve arguments that read a cell value through a
            // defined name.
            PowerQueryVisitor visitor = new(query, NameLookup);
            visitor.Visit(tree);

            return visitor.GetResults();
        }

        /// <summary>
        /// Returns the Value of the first defined name with exactly this name, or null when none
        /// exists.
        /// </summary>
        private string NameLookup(string name) 
            => _excelObjects.DefinedNames.FirstOrDefault(x => x.Name == name)?.Value;

        private IExcelObject? FindExcelObject(PowerQueryVisitorResult result)
        {
            switch (result.Type)
            {
                case PowerQueryVisitorResultType.Identifier:
                    if (result.Value is string identifier)
                    {
                        // Quoted identifiers such as #"Sales Data" are reduced to Sales Data: the
                        // leading # is dropped, then the surrounding quotes are trimmed.
                        if (identifier.StartsWith('#'))
                        {
                            identifier = identifier.Substring(1).Trim('"');
                        }

                        switch (identifier)
                        {
                            // Only query names are matched; an identifier that names no query
                            // returns null.
                            case var _ when _excelObjects.Queries.FirstOrDefault(x => x.Name == identifier) is Query query:
                                return query;
                        }
                    }
                    break;
                case PowerQueryVisitorResultType.ExcelName:
                    if (result.Value is string name)
                    {
                        switch (name)
                        {
                            // A defined name wins over a table with the same name.
                            case var _ when _excelObjects.DefinedNames.FirstOrDefault(x => x.Name == name) is DefinedName definedName:
                                return definedName;
                            case var _ when _excelObjects.Tables.FirstOrDefault(x => x.Name == name) is Table table:
                                return table;
                        }
                    }
                    break;
                case PowerQueryVisitorResultType.ExternalSource:
                    if (result.Value is ExternalSource externalSource)
                    {
                        // When the visitor stored null (a relative path or a non-absolute URL),
                        // the type test fails and no reference is made.
                        return _excelObjects.ExternalSources.FindOrAdd(externalSource);
                    }
                    break;
            }

            return null;
        }
    }

    /// <summary>
    /// Attached only for the LL reparse, turning each syntax error into a warning with the query
    /// name, line and column.
    /// </summary>
    internal class PowerQueryErrorListener : BaseErrorListener
    {
        private readonly ILogger _logger;
        private readonly Query _query;

        public PowerQueryErrorListener(ILogger logger, Query query)
        {
            _logger = logger;
            _query = query;
        }

        public override void SyntaxError(
            TextWriter output,
            IRecognizer recognizer,
            IToken offendingSymbol,
            int line, int charPositionInLine,
            string msg,
            RecognitionException e)
        {
            _logger.LogWarning($"Parse error in query {_query.Name} line {line}:{charPositionInLine} {msg}");
        }
    }

    /// <summary>
    /// Collects candidate references in visit order; each override records its own node, then calls
    /// the base visit so nested expressions are still searched.
    /// </summary>
    internal class PowerQueryVisitor : PowerQueryParserBaseVisitor<object>
    {
        private readonly Query _query;
        private readonly Func<string, string> _nameLookup;
        private readonly List<PowerQueryVisitorResult> _results;

        public PowerQueryVisitor(Query query, Func<string, string> nameLookup)
        {
            _query = query;
            _nameLookup = nameLookup;
            _results = new();
        }

        /// <summary>
        /// Records every identifier expression regardless of meaning, leaving FindExcelObject to
        /// decide which ones name a query.
        /// </summary>
        public override object VisitIdentifier_expression(PowerQueryParser.Identifier_expressionContext context)
        {
            _results.Add(new PowerQueryVisitorResult
            {
                Context = context,
                Type = PowerQueryVisitorResultType.Identifier,
                Value = context.IDENTIFIER().GetText()
            });

            return base.VisitIdentifier_expression(context);
        }

        /// <summary>
        /// Matches lookups like Excel.CurrentWorkbook(){[Name="Sales"]}, recording Sales without
        /// quotes as an ExcelName. The Name field must be a literal; computed names are ignored.
        /// </summary>
        public override object VisitItem_access_expression(PowerQueryParser.Item_access_expressionContext ctx)
        {
            if (ctx.expression().GetText() == "Excel.CurrentWorkbook()" 
            && ctx.item_selector().expression() is PowerQueryParser.Record_expressionContext itemSelector)
            {
                // Every field called Name in the record adds a result, each tied to the whole item
                // access expression.
                foreach (PowerQueryParser.FieldContext field in itemSelector.field_list().children.OfType<PowerQueryParser.FieldContext>())
                {
                    if (field.field_name().GetText() == "Name" && field.expression() is PowerQueryParser.Literal_expressionContext literal)
                    {
                        _results.Add(new PowerQueryVisitorResult
                        {
                            Context = ctx,
                            Type = PowerQueryVisitorResultType.ExcelName,
                            Value = literal.LITERAL().GetText().Trim('"')
                        });
                    }
                }
            }

            return base.VisitItem_access_expression(ctx);
        }

        /// <summary>
        /// Maps known data-source functions to external sources. Arguments are resolved first, and
        /// the code relies on position: the first argument holds the path, URL or server, the
        /// second the database name for single-database functions.
        /// </summary>
        public override object VisitInvoke_expression(PowerQueryParser.Invoke_expressionContext context)
        {
            string function = context.expression().GetText();
            // A call without an argument list yields an empty array.
            string[] arguments = context.argument_list()?.expression()?.Select(ResolveExpression)?.ToArray() ?? Array.Empty<string>();

            switch (function)
            {
                // Relative paths give a null Value, which FindExcelObject later ignores.
                case "File.Contents":
                    _results.Add(new PowerQueryVisitorResult
                    {
                        Context = context,
                        Type = PowerQueryVisitorResultType.ExternalSource,
                        Value = Path.IsPathFullyQualified(arguments[0])
                            ? new ExternalFile(arguments[0])
                            : null
                    });
                    break;
                case "Folder.Contents":
                case "Folder.Files":
                    _results.Add(new PowerQueryVisitorResult
                    {
                        Context = context,
                        Type = PowerQueryVisitorResultType.ExternalSource,
                        Value = Path.IsPathFullyQualified(arguments[0])
                            ? new ExternalFolder(arguments[0])
                            : null
                    });
                    break;
                case "Hdfs.Contents":
                case "Hdfs.Files":
                case "OData.Feed":
                case "SharePoint.Contents":
                case "SharePoint.Files":
                case "Soda.Feed":
                case "Web.BrowserContents":
                case "Web.Contents":
                case "Web.Headers":
                    _results.Add(new PowerQueryVisitorResult
                    {
                        Context = context,
                        Type = PowerQueryVisitorResultType.ExternalSource,
                        Value = Uri.TryCreate(arguments[0], UriKind.Absolute, out _)
                            ? new ExternalWebsite(arguments[0])
                            : null
                    });
                    break;
                case "AnalysisServices.Databases":
                case "Oracle.Database":
                case "SapHana.Database":
                case "Sql.Databases":
                case "Teradata.Database":
                    // Server-level functions take no database name, so the third constructor
                    // argument is null.
                    _results.Add(new PowerQueryVisitorResult
                    {
                        Context = context,
                        Type = PowerQueryVisitorResultType.ExternalSource,
                        Value = new ExternalDatabase(GetDatabaseType(function), arguments[0], null)
                    });
                    break;
                case "AnalysisServices.Database":
                case "DB2.Database":
                case "Informix.Database":
                case "MySQL.Database":
                case "PostgreSQL.Database":
                case "Sql.Database":
                case "Sybase.Database":
                    _results.Add(new PowerQueryVisitorResult
                    {
                        Context = context,
                        Type = PowerQueryVisitorResultType.ExternalSource,
                        Value = new ExternalDatabase(GetDatabaseType(function), arguments[0], arguments[1])
                    });
                    break;
                // A fully qualified path with no file-name part, such as one ending in a
                // separator, becomes a folder and any other full path a file; otherwise an
                // absolute URI becomes a website and anything else null.
                case "fnSmartFile":
                case "fnSmartFolder":
                    _results.Add(new PowerQueryVisitorResult
                    {
                        Context = context,
                        Type = PowerQueryVisitorResultType.ExternalSource,
                        Value = Path.IsPathFullyQualified(arguments[0])
                            ? string.IsNullOrEmpty(Path.GetFileName(arguments[0]))
                                ? new ExternalFolder(arguments[0])
                                : new ExternalFile(arguments[0])
                            : Uri.TryCreate(arguments[0], UriKind.Absolute, out _)
                                ? new ExternalWebsite(arguments[0])
                                : null
                    });
                    break;
            }

            return base.VisitInvoke_expression(context);
        }

        /// <summary>
        /// Turns an argument into text. An identifier naming a step of this query whose code has
        /// the form Excel.CurrentWorkbook(){[Name="SrcPath"]}[Content]{0}[Column1] is replaced by
        /// the Value of defined name SrcPath, so File.Contents(FilePath), where FilePath is such a
        /// step, yields the path stored in SrcPath.
        /// </summary>
        private string ResolveExpression(PowerQueryParser.ExpressionContext expression)
        {
            if (expression is PowerQueryParser.Identifier_expressionContext identifier 
             && _query.PowerQueryItems.TryGetValue(identifier.IDENTIFIER().GetText(), out string value) 
             && RegexHelper.IsMatch(value, @"Excel.CurrentWorkbook\(\)\{\[Name=""(.*)""\]\}\[Content\]\{0\}\[Column1\]", out var match)
             && _nameLookup(match.Groups[1].Value) is string resolved)
            {
                return resolved;
            }

            // Otherwise, including when no defined name is found, the expression's own text is
            // used with surrounding quotes trimmed, so "C:\data.csv" becomes C:\data.csv.
            return expression.GetText().Trim('"');
        }

        /// <summary>
        /// Every function name that VisitInvoke_expression routes here has an entry, so the null
        /// default is not reached from there.
        /// </summary>
        private string? GetDatabaseType(string function)
        {
            return function switch
            {
                "AnalysisServices.Database" => "Analysis Services",
                "AnalysisServices.Databases" => "Analysis Services",
                "DB2.Database" => "Db2",
                "Informix.Database" => "Informix",
                "MySQL.Database" => "MySQL",
                "Oracle.Database" => "Oracle",
                "PostgreSQL.Database" => "PostgreSQL",
                "SapHana.Database" => "SAP HANA",
                "Sql.Database" => "SQL Server",
                "Sql.Databases" => "SQL Server",
                "Sybase.Database" => "Sybase",
                "Teradata.Database" => "Teradata",
                _ => null
            };
        }

        /// <summary>
        /// Returns the visitor's own list, not a copy; call it after Visit has finished.
        /// </summary>
        public List<PowerQueryVisitorResult> GetResults()
        {
            return _results;
        }
    }

    /// <summary>
    /// One candidate from the visitor; FindExcelObject reads Type to decide how to interpret Value.
    /// </summary>
    internal class PowerQueryVisitorResult
    {
        public ParserRuleContext Context { get; set; }

        public PowerQueryVisitorResultType Type { get; set; }

        /// <summary>
        /// A string for Identifier and ExcelName results; an ExternalSource or null for
        /// ExternalSource results.
        /// </summary>
        public object Value { get; set; }
    }
}
