/*
 * Walks a parsed Power Query (M) tree and collects three kinds of findings: referenced
 * identifiers, Excel workbook names read through Excel.CurrentWorkbook(), and external data
 * sources opened by known connector functions. Each Visit override records its finding and then
 * calls VisitChildren, so nested expressions are still visited. Connector arguments go through
 * ResolveExpression, which can swap an identifier for a value taken from a workbook name via the
 * injected lookup. Findings pile up in one list during the walk, and GetResults should be read
 * after visiting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Antlr4.Runtime;
using BellaTro.SourceInspector.Engine.Utility;
using BellaTro.SourceInspector.Model.Objects;
using BellaTro.Tools.Parser;

namespace BellaTro.SourceInspector.Engine.Helpers;

internal class PowerQueryVisitor : PowerQueryParserBaseVisitor<object>
{
    private readonly Query _query;
    /// <summary>
    /// Maps an Excel name to its value; a null return means the name is unresolved, and the
    /// argument's own text is used instead.
    /// </summary>
    private readonly Func<string,string> _nameLookup;
    /// <summary>
    /// Filled in visit order; a parent node's result comes before its children's results because
    /// each override adds its result before calling VisitChildren.
    /// </summary>
    private readonly List<PowerQueryVisitorResult> _results;

    public PowerQueryVisitor(Query query, Func<string,string> nameLookup)
    {
        _query = query;
        _nameLookup = nameLookup;
        _results = new List<PowerQueryVisitorResult>();
    }

    /// <summary>
    /// Records every identifier expression, using the text of its IDENTIFIER token as the value.
    /// </summary>
    public override object VisitIdentifier_expression(PowerQueryParser.Identifier_expressionContext context)
    {
        _results.Add(new PowerQueryVisitorResult
        {
            Context = context,
            Type = PowerQueryVisitorResultType.Identifier,
            Value = context.IDENTIFIER().GetText()
        });

        return VisitChildren(context);
    }

    public override object VisitItem_access_expression(PowerQueryParser.Item_access_expressionContext context)
    {
        // Only item access on Excel.CurrentWorkbook() with a record selector such as
        // {[Name="Sales"]} yields an ExcelName result; the field must be called Name and hold a
        // literal, and trimming its quotes gives Sales.
        if (context.expression().GetText() == "Excel.CurrentWorkbook()")
        {
            if (context.item_selector().expression() is PowerQueryParser.Record_expressionContext recordExpression)
            {
                foreach (var item in recordExpression.field_list().children.OfType<PowerQueryParser.FieldContext>())
                {
                    if (item.field_name().GetText() == "Name")
                    {
                        if (item.expression() is PowerQueryParser.Literal_expressionContext stringExpr)
                        {
                            _results.Add(new PowerQueryVisitorResult
                            {
                                Context = context,
                                Type = PowerQueryVisitorResultType.ExcelName,
                                Value = stringExpr.LITERAL().GetText().Trim('"')
                            });
                        }
                    }
                }
            }
        }

        return VisitChildren(context);
    }

    public override object VisitInvoke_expression(PowerQueryParser.Invoke_expressionContext context)
    {
        var name = context.expression().GetText();
        // Each argument is resolved to a string in order; a call with no argument list gets an
        // empty array.
        var args = context.argument_list()?.expression()?.Select(ResolveExpression).ToArray() ?? Array.Empty<string>();

        switch (name)
        {
            case "File.Contents":
                // A fully qualified path such as C:\data\a.xlsx becomes an ExternalFile; for a
                // relative path the result is still recorded, but with a null Value.
                _results.Add(new PowerQueryVisitorResult
                {
                    Context = context,
                    Type = PowerQueryVisitorResultType.ExternalSource,
                    Value = Path.IsPathFullyQualified(args[0])? new ExternalFile(args[0]) : null
                });

                break;
            case "Folder.Contents":
            case "Folder.Files":
                _results.Add(new PowerQueryVisitorResult
                {
                    Context = context,
                    Type = PowerQueryVisitorResultType.ExternalSource,
                    Value = Path.IsPathFullyQualified(args[0]) ? new ExternalFolder(args[0]) : null
                });
                break;
            case "SharePoint.Files":
            case "SharePoint.Contents":
            case "Hdfs.Files":
            case "Hdfs.Contents":
            case "OData.Feed":
            case "Soda.Feed":
            case "Web.Contents":
            case "Web.BrowserContents":
            case "Web.Headers":
                // These web-style connectors need an absolute URI in the first argument; otherwise
                // Value is null.
                _results.Add(new PowerQueryVisitorResult
                {
                    Context = context,
                    Type = PowerQueryVisitorResultType.ExternalSource,
                    Value = Uri.TryCreate(args[0], UriKind.Absolute, out _) ? new ExternalWebsite(args[0]) : null
                });
                break;

            case "Oracle.Database":
            case "Teradata.Database":
            case "Sql.Databases":
            case "AnalysisServices.Databases":
            case "SapHana.Database":
                // These multi-database functions take only a server, so the database part is null.
                _results.Add(new PowerQueryVisitorResult
                {
                    Context = context,
                    Type = PowerQueryVisitorResultType.ExternalSource,
                    Value = new ExternalDatabase(GetDatabaseType(name), args[0], null)
                });
                break;

            case "Sql.Database":
            case "AnalysisServices.Database":
            case "PostgreSQL.Database":
            case "MySQL.Database":
            case "Informix.Database":
            case "Sybase.Database":
            case "DB2.Database":
                _results.Add(new PowerQueryVisitorResult
                {
                    Context = context,
                    Type = PowerQueryVisitorResultType.ExternalSource,
                    Value = new ExternalDatabase(GetDatabaseType(name), args[0], args[1])
                });
                break;

            case "fnSmartFolder":
            case "fnSmartFile":
                // For a fully qualified path, an empty file name (as for C:\data\) gives a folder
                // and C:\data\a.csv gives a file; otherwise an absolute URI gives a website, and
                // anything else gives null.
                _results.Add(new PowerQueryVisitorResult
                {
                    Context = context,
                    Type = PowerQueryVisitorResultType.ExternalSource,
                    Value = Path.IsPathFullyQualified(args[0])?
                        (string.IsNullOrEmpty(Path.GetFileName(args[0])) ? new ExternalFolder(args[0]) : new ExternalFile(args[0]))
                    :   Uri.TryCreate(args[0], UriKind.Absolute, out _)? new ExternalWebsite(args[0]) : null
                });
                break;

        }

        // Visiting the children ensures invocations nested inside arguments are recorded as well.
        return VisitChildren(context);
    }

    /// <summary>
    /// Follows one level of indirection: for an argument SrcPath whose query item text is
    /// Excel.CurrentWorkbook(){[Name="SrcDir"]}[Content]{0}[Column1], the method returns
    /// _nameLookup("SrcDir") when that result is not null.
    /// </summary>
    private string ResolveExpression(PowerQueryParser.ExpressionContext expression)
    {
        // is this a simple identifier -> look up & evaluate expression
        if (expression is PowerQueryParser.Identifier_expressionContext idtExpression 
            && _query.PowerQueryItems.TryGetValue(idtExpression.IDENTIFIER().GetText(), out var itemEval) 
            && RegexHelper.IsMatch(itemEval, @"Excel.CurrentWorkbook\(\)\{\[Name=""(.*)""\]\}\[Content\]\{0\}\[Column1\]", out var match))
        {
            var resolved = _nameLookup(match.Groups[1].Value);
            if (resolved is not null)
            {
                return resolved;
            }
            
        }

        // Any other expression, such as a concatenation, is returned as its token text with the
        // surrounding quote characters trimmed.
        return expression.GetText().Trim('"');
    }

    private string GetDatabaseType(string functionName)
    {
        // Maps a connector function to a display name for ExternalDatabase; a name not in this
        // table gives null.
        return functionName switch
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

    public List<PowerQueryVisitorResult> GetResults()
    {
        // Returns the live list rather than a copy, so visiting further after this call adds to
        // what the caller holds.
        return _results;
    }
}

/// <summary>
/// One finding; Context is the parse node that produced it.
/// </summary>
public class PowerQueryVisitorResult
{
    public ParserRuleContext Context { get; set; }
    public PowerQueryVisitorResultType Type { get; set; }
    /// <summary>
    /// A string for Identifier and ExcelName results; for ExternalSource results, an External*
    /// object or null when the argument was not a usable path or URI.
    /// </summary>
    public object Value { get; set; }
}

public enum PowerQueryVisitorResultType
{
    Identifier,
    ExcelName,
    ExternalSource
}
