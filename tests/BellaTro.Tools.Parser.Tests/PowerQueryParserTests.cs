/*
 * Checks the Power Query grammar in two ways. One multi-step let formula is parsed, and its tree's
 * item access, record selector, invocations and identifiers are checked against the text. A set of
 * formulas covering other syntax must then parse with no reported errors.
 */
using BellaTro.Tools.Parser;
using static BellaTro.Tools.Parser.PowerQueryParser;

namespace BellaTro.Tools.Parser.Tests;

public class PowerQueryParserTests
{
    /// <summary>
    /// The raw string's closing delimiter sets how much indentation is removed, so let starts at
    /// column 0. The raw string processes no escapes, so the file path keeps its single
    /// backslashes.
    /// </summary>
    private const string Formula = """
        let
            Source = Excel.CurrentWorkbook(){[Name="Table1"]}[Content],
            #"Changed Type" = Table.TransformColumnTypes(Source,{{"Date", type date}, {"Amount", Int64.Type}}),
            Csv = Csv.Document(File.Contents("C:\data\sales.csv"),[Delimiter=",", Encoding=1252]),
            Db = Sql.Database("server01", "SalesDb"), // a comment
            Filtered = Table.SelectRows(#"Staging Query", each [Amount] <> null and not [Flag])
        in
            #"Changed Type"
        """;

    [Fact]
    public void Formula_ParsesIntoTheSourcesShape()
    {
        var (tree, errors) = Parse.PowerQuery(Formula);

        Assert.Empty(errors);
        // Exactly one item access exists, so the [Content] that follows it must parse as some
        // other kind of node.
        var itemAccess = Assert.Single(Parse.All<Item_access_expressionContext>(tree));
        Assert.Equal("Excel.CurrentWorkbook()", itemAccess.expression().GetText());
        var field = Assert.Single(Assert.IsType<Record_expressionContext>(itemAccess.item_selector().expression())
            .field_list().children.OfType<FieldContext>());
        Assert.Equal(("Name", "\"Table1\""), (field.field_name().GetText(), Assert.IsType<Literal_expressionContext>(field.expression()).LITERAL().GetText()));
        // StartIndex and StopIndex are inclusive character offsets, hence the +1 on the slice end.
        // The slice ends at the closing brace, leaving [Content] outside the item access.
        Assert.Equal("Excel.CurrentWorkbook(){[Name=\"Table1\"]}", Formula[itemAccess.Start.StartIndex..(itemAccess.Stop.StopIndex + 1)]);

        // Keys are the callee's text, and ToDictionary throws if two calls share a callee. A call
        // with no arguments has a null argument_list, hence the ?. and the null expected for
        // Excel.CurrentWorkbook.
        var invokes = Parse.All<Invoke_expressionContext>(tree).ToDictionary(i => i.expression().GetText(), i => i.argument_list()?.expression().Select(a => a.GetText()).ToArray());
        Assert.Equal(new[] { "\"C:\\data\\sales.csv\"" }, invokes["File.Contents"]);
        Assert.Equal(new[] { "\"server01\"", "\"SalesDb\"" }, invokes["Sql.Database"]);
        Assert.Null(invokes["Excel.CurrentWorkbook"]);
        // This list is in source order because All yields in pre-order. Quoted names keep #"..."
        // in the token, and names that are only defined or used as fields, such as Filtered or
        // Amount, do not appear.
        Assert.Equal(new[] { "Excel.CurrentWorkbook", "Table.TransformColumnTypes", "Source", "Int64.Type", "Csv.Document", "File.Contents",
                "Sql.Database", "Table.SelectRows", "#\"Staging Query\"", "#\"Changed Type\"" },
            Parse.All<Identifier_expressionContext>(tree).Select(i => i.IDENTIFIER().GetText()));
    }

    /// <summary>
    /// Only error-free parsing is checked. The cases cover section documents, meta, optional and
    /// nullable parameters, try with otherwise or catch, ?? and ?, #-constructors, block comments
    /// and type expressions.
    /// </summary>
    [Theory]
    [InlineData("section Section1;\n\nshared Query1 = let Source = Excel.CurrentWorkbook(){[Name=\"T\"]}[Content] in Source;\n[ Description = \"f\" ]\nshared fn = (path as text) => File.Contents(path);")]
    [InlineData("\"C:\\x.xlsx\" meta [IsParameterQuery=true, Type=\"Text\", IsParameterQueryRequired=true]")]
    [InlineData("(x as number, optional y as nullable text) as number => if x > 1 then x * 2 else try Number.From(y) otherwise -1")]
    [InlineData("let a = List.Generate(() => 0, each _ < 10, each _ + 1), b = {1..5}{0}? ?? 0, c = [r = 1][[r]][r] in a & b")]
    [InlineData("#table(type table [A = text, B = nullable number], {{\"a\", 1}}) /* block */ & Value.ReplaceType(f, type function (x as number) as number)")]
    [InlineData("try error Error.Record(\"a\") catch (e) => e[Message] ?? #date(2020, 1, 1) + #duration(1, 0, 0, 0)")]
    [InlineData("Table.AddColumn(Source, \"D\", each [Amount] * 2, type number) is table and type {text} is type and (type [A = text, ...]) as type")]
    public void Expressions_ParseWithoutErrors(string formula)
    {
        Assert.Empty(Parse.PowerQuery(formula).Errors);
    }
}
