/*
 * Parses VBA through Parse.Vba and checks three things. A module's procedures, comments and error
 * handler must come out on the lines they occupy in the text. Chained calls must nest with the
 * leftmost call innermost. A set of statements, wrapped in a conditionally compiled Declare and a
 * Sub, must parse cleanly, while an unclosed parenthesis must be reported.
 */
using Antlr4.Runtime.Tree.Xpath;
using BellaTro.Tools.Parser;
using static BellaTro.Tools.Parser.VBAParser;

namespace BellaTro.Tools.Parser.Tests;

public class VbaParserTests
{
    // A recorded macro, an event handler with error handling and a function, as the extractors pass a module:
    // Attribute lines removed, lines joined with \n, no final line end.
    private const string Module = "Option Explicit\n\nSub Macro1()\n'\n' Macro1 Macro\n'\n\n'\n    Range(\"A1\").Select\n" +
        "    ActiveCell.FormulaR1C1 = \"x\"\nEnd Sub\n\nPrivate Sub Workbook_Open()\n    On Error GoTo ErrHandler\n    Exit Sub\n" +
        "ErrHandler:\n    MsgBox \"x\"\nEnd Sub\n\nPublic Function Twice(ByVal x As Long) As Long\n    Twice = 2 * x ' doubled\nEnd Function";

    [Fact]
    public void Module_ParsesIntoProceduresCommentsAndErrorHandling()
    {
        var (_, tree, errors) = Parse.Vba(Module);

        Assert.Empty(errors);
        var procedures = Parse.All<SubStmtContext>(tree).Select(p => (p.Start.Line, p.Stop.Line, p.subroutineName().GetText()))
            .Concat(Parse.All<FunctionStmtContext>(tree).Select(p => (p.Start.Line, p.Stop.Line, p.functionName().GetText())));
        Assert.Equal(new[] { (3, 11, "Macro1"), (13, 18, "Workbook_Open"), (20, 22, "Twice") }, procedures);
        Assert.Equal(new[] { (4, "'"), (5, "' Macro1 Macro"), (6, "'"), (8, "'"), (21, "' doubled") },
            Parse.All<CommentContext>(tree).Select(c => (c.Start.Line, c.GetText())));
        // On Error GoTo ErrHandler is the only OnErrorStmt; neither the label nor Exit Sub adds
        // one.
        Assert.Single(Parse.All<OnErrorStmtContext>(tree));
    }

    [Fact]
    public void ReferenceChains_NestToTheLeft()
    {
        var (parser, tree, errors) = Parse.Vba("Sub Test()\n    Sheets(\"Data\").Range(\"A1\").Value = 1\n    [D4] = 5\n    t = Now()\nEnd Sub");

        Assert.Empty(errors);
        // Pre-order puts the outer Range(...) index before the Sheets(...) index nested inside it,
        // and Now() comes third. [D4] = 5 adds no index.
        var indexes = Parse.All<IndexExprContext>(tree).ToList();
        // Sheets("Data").Range("A1"): the Range index's callee is a member access on the Sheets index.
        var range = indexes[0];
        var member = Assert.IsType<MemberAccessExprContext>(range.lExpression());
        Assert.Equal("Range", member.unrestrictedIdentifier().GetText());
        Assert.Same(indexes[1], member.lExpression());
        Assert.Equal("Sheets", Assert.IsType<SimpleNameExprContext>(indexes[1].lExpression()).identifier().GetText());
        // The visitor's path to each argument's expression: a single string literal.
        var argument = Assert.Single(XPath.FindAll(range.argumentList(), "/*/argument/*/*/expression", parser));
        Assert.Equal("\"A1\"", Assert.IsType<LiteralExprContext>(argument).literalExpression().STRINGLITERAL().GetText());
        // Now(): an index with an empty argument list that is still there.
        Assert.Empty(XPath.FindAll(indexes[2].argumentList(), "/*/argument/*/*/expression", parser));
        // [D4] parses as a simple name whose text keeps the brackets.
        Assert.Contains(Parse.All<SimpleNameExprContext>(tree), s => s.GetText() == "[D4]");
    }

    /// <summary>
    /// Each case is a block of statements inside Sub T. The cases cover type suffixes, bang access,
    /// single-line If with Else, line numbers and labels, continuation lines with named arguments,
    /// file I/O, date and hex literals, With blocks, Select Case, loops, and keywords used as
    /// names.
    /// </summary>
    [Theory]
    [InlineData("Dim s$, n%, l&\n    s$ = Left$(s, 3) & Mid$(s, 2, 1): n% = 1")]
    [InlineData("v = rs!Name & rs![Field Name]\n    x = [Sheet1!A1:B2].Value")]
    [InlineData("If x Then y = 1: z = 2 Else GoTo 10\n    If x Then\n        Exit Sub\n    ElseIf y Then: z = 3\n    Else\n    End If")]
    [InlineData("On Local Error Resume Next\n    On Error GoTo -1\n10  x = 1\nDone: ' label\n    Resume Done")]
    [InlineData("MsgBox (\"x\"), vbOKOnly\n    MsgBox \"a\" & _\n        \"b\", Title:=\"t\"\n    Call DoWork(a, , c)")]
    [InlineData("Debug.Print \"a\"; x, Tab(5); Spc(2)\n    Open f For Input Access Read As #1\n    Line Input #1, s\n    Print #1, s;\n    Close #1")]
    [InlineData("d = #1/15/2020# + #12:30:00 PM#\n    x = &H1F + 1.5E+3 + 2# - -1 ^ 2 \\ 3 Mod 2")]
    [InlineData("With Sheets(\"A\")\n        .Range(\"A1\").End(xlDown).Select\n    End With\n    Set o = New Collection\n    If TypeOf o Is Collection And Not o Is Nothing Then o.Add 1")]
    [InlineData("Select Case x\n    Case 1, 2: y = 1\n    Case 3 To 5\n    Case Is > 5\n    Case Else\n    End Select")]
    [InlineData("For Each c In rng.Cells: c.Value = 1: Next\n    For i = 1 To 10 Step 2\n    Next i\n    Do Until rs.EOF\n    Loop\n    Do\n    Loop While x")]
    [InlineData("ReDim Preserve a(1 To n)\n    Name = \"n\": Text = 1: Line = 2\n    Mid(s, 1, 1) = \"X\"")]
    public void Statements_ParseWithoutErrors(string statements)
    {
        // Every case is parsed after this #If VBA7 prelude, so both Declare forms, with and
        // without PtrSafe, must parse. The leading four spaces indent the first statement line the
        // same way the cases indent their later lines.
        var code = "#If VBA7 Then\nPrivate Declare PtrSafe Function GetTickCount Lib \"kernel32\" () As Long\n#Else\n" +
            "Private Declare Function GetTickCount Lib \"kernel32\" () As Long\n#End If\n\nSub T()\n    " + statements + "\nEnd Sub";

        Assert.Empty(Parse.Vba(code).Errors);
    }

    [Fact]
    public void BrokenCode_IsReported()
    {
        // The unclosed parenthesis must produce at least one message; the wording of the message
        // is not checked.
        Assert.NotEmpty(Parse.Vba("Sub T()\n    x = (1\nEnd Sub").Errors);
    }
}
