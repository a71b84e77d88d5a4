/*
 * Tests what each reference generator makes an object point at. Most tests build a workbook with
 * NPOI. Some then edit the saved package with the OpenXML SDK to add parts NPOI does not write
 * here: connections, external links, a Power Query section or a VBA project. The file is then
 * loaded with ExcelReader and passed to ExcelAnalyzer. The last two theories skip the workbook and
 * feed one generator a hand-made ReferenceObjects. Describe turns each target into short text so
 * that one string can name both the kind and the identity of the target.
 */
using BellaTro.Explore.Engine;
using BellaTro.Explore.Engine.DTO;
using BellaTro.Explore.Engine.IO;
using BellaTro.Explore.Engine.References;
using BellaTro.Explore.Model;
using BellaTro.Explore.Model.Objects;
using BellaTro.Explore.Model.References;
using BellaTro.RiskFinder.Tests;
using BellaTro.SourceInspector.Tests;
using DocumentFormat.OpenXml.Packaging;
using X = DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.Extensions.Logging.Abstractions;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using Table = BellaTro.Explore.Model.Objects.Table;

namespace BellaTro.Explore.Tests;

/// <summary>
/// The reference generators: what each kind of object is found to point at.
/// </summary>
public class ReferenceGeneratorTests
{
    /// <summary>Data (with table Sales), Report; names Amounts, Factor (global) and Factor (Report only).</summary>
    private static void BuildModel(XSSFWorkbook wb)
    {
        // Data holds the Sales table over A1:B4 and Report is empty. Of the four names, only the
        // second Factor is scoped to a sheet.
        ObjectGeneratorTests.BuildSalesData(wb);
        ObjectGeneratorTests.AddTable((XSSFSheet)wb.GetSheet("Data"), "Sales", "A1:B4", "Region", "Amount");
        wb.CreateSheet("Report");
        (string Name, string Formula, int Scope)[] names = [("Amounts", "Data!$B$2:$B$4", -1), ("Total", "SUM(Data!$B$2:$B$4)", -1), ("Factor", "1", -1), ("Factor", "2", 1)];
        foreach (var (name, formula, scope) in names)
        {
            var definedName = wb.CreateName();
            // SheetIndex -1 means workbook scope and 1 means Report. The scope is set before the
            // name, so the Report-scoped Factor is not taken as a duplicate of the global one when
            // its name is assigned.
            definedName.SheetIndex = scope;
            definedName.NameName = name;
            definedName.RefersToFormula = formula;
        }
    }

    /// <summary>
    /// A name scoped to Report gets " (Report)" added, so the two Factors can be told apart. Any
    /// other target type falls back to its class name.
    /// </summary>
    private static string Describe(IExcelObject target) => target switch
    {
        Worksheet w => "worksheet " + w.Name,
        DefinedName n => "name " + n.Name + (n.Worksheet == "Report" ? " (Report)" : ""),
        Table t => "table " + t.Name,
        Query q => "query " + q.Name,
        ExternalDatabase d => $"database {d.DatabaseType} {d.Server} {d.Database}",
        ExternalWebsite w => "website " + w.Url,
        _ => target.GetType().Name
    };

    /// <summary>
    /// Each formula goes into Report!A1 and must yield exactly one formula reference. "Factor*2"
    /// must resolve to Report's own Factor rather than the global one, because the cell is on
    /// Report.
    /// </summary>
    [Theory]
    [InlineData("Data!B2*2", "worksheet Data")]
    [InlineData("SUM(Amounts)", "name Amounts")]
    [InlineData("SUM(Sales[Amount])", "table Sales")]
    [InlineData("Factor*2", "name Factor (Report)")]
    public void Formulas_PointAtTheObjectTheyName(string formula, string expected)
    {
        var result = TestWorkbook.Analyze(wb =>
        {
            BuildModel(wb);
            wb.GetSheet("Report").CreateRow(0).CreateCell(0).SetCellFormula(formula);
        });

        var reference = Assert.Single(result.References.OfType<FormulaReference>());
        Assert.Equal(expected, Describe(reference.To));
    }

    [Fact]
    public void DefinedNames_PointAtOtherSheetsOnly()
    {
        var result = TestWorkbook.Analyze(BuildModel);

        // Of the four names only Total yields a defined-name reference: the constants give none,
        // and Amounts gives none either.
        var references = result.References.OfType<DefinedNameReference>().Select(x => (x.From.Name, Describe(x.To)));
        Assert.Equal([("Total", "worksheet Data")], references);
    }

    [Fact]
    public void ValidationAndConditionalFormatRules_PointAtTheirFormulasTargets()
    {
        var result = TestWorkbook.Analyze(wb =>
        {
            BuildModel(wb);
            var report = wb.GetSheet("Report");
            var helper = report.GetDataValidationHelper();
            // The validation list reads Data!A2:A4, and the rule's formula uses the name Total.
            // Each yields one reference.
            report.AddValidationData(helper.CreateValidation(helper.CreateFormulaListConstraint("Data!$A$2:$A$4"), new CellRangeAddressList(0, 0, 0, 0)));
            var rule = report.SheetConditionalFormatting.CreateConditionalFormattingRule("Total>50");
            rule.CreateFontFormatting().FontColorIndex = IndexedColors.Red.Index;
            report.SheetConditionalFormatting.AddConditionalFormatting([CellRangeAddress.ValueOf("A1")], rule);
        });

        Assert.Equal("worksheet Data", Describe(Assert.Single(result.References.OfType<DataValidationRuleReference>()).To));
        Assert.Equal("name Total", Describe(Assert.Single(result.References.OfType<ConditionalFormatRuleReference>()).To));
    }

    [Fact]
    public void Connections_ReadTypeAndPointAtTheirSources()
    {
        var path = TestWorkbook.Save(ObjectGeneratorTests.BuildSalesData);
        using (var document = SpreadsheetDocument.Open(path, true))
        {
            var part = document.WorkbookPart!.AddNewPart<ConnectionsPart>();
            using var writer = new StreamWriter(part.GetStream(FileMode.Create));
            // Connection type 5 with a dbPr is reported as "OLE DB Query", and commandType 2 as
            // "SQL". Type 4 with a webPr is reported as "Web Query".
            writer.Write("""
                <connections xmlns="http://schemas.openxmlformats.org/spreadsheetml/2006/main">
                  <connection id="1" name="Sales DB" type="5" refreshedVersion="6" background="1">
                    <dbPr connection="Provider=SQLOLEDB.1;Data Source=srv01;Initial Catalog=Finance" command="SELECT * FROM Sales" commandType="2"/>
                  </connection>
                  <connection id="2" name="Rates" type="4" refreshedVersion="6"><webPr url="https://example.com/rates"/></connection>
                </connections>
                """);
        }

        var result = new ExcelAnalyzer().Analyze(ExcelReader.LoadFile(path));

        var database = result.Connections.Values.Single(x => x.Name == "Sales DB");
        Assert.Equal(("OLE DB Query", "SQL", "SELECT * FROM Sales"), (database.ConnectionType, database.CommandType, database.CommandText));
        Assert.Equal("Web Query", result.Connections.Values.Single(x => x.Name == "Rates").ConnectionType);
        // The database target is built from the provider, Data Source and Initial Catalog in the
        // connection string, and the website target from the url.
        Assert.Equal(["database SQL Server srv01 Finance", "website https://example.com/rates"],
            result.References.OfType<ConnectionReference>().Select(x => Describe(x.To)).Order());
        // Each connection adds one external source, which makes two.
        Assert.Equal(2, result.ExternalSources.Count);
    }

    [Fact]
    public void ExternalWorkbooks_AreReadFromLinksAndReferencedByFormulas()
    {
        var path = TestWorkbook.Save(wb => wb.CreateSheet("Report"));
        using (var document = SpreadsheetDocument.Open(path, true))
        {
            var workbookPart = document.WorkbookPart!;
            // The link is the workbook's first, so "[1]" in the formula below refers to it.
            WorkbookPackage.AddExternalLink(workbookPart, "Other.xlsx", "Rates");
            workbookPart.WorksheetParts.Single().Worksheet.GetFirstChild<X.SheetData>()!
                .AppendChild(new X.Row(new X.Cell { CellReference = "A1", CellFormula = new X.CellFormula("[1]Rates!A1*2") }) { RowIndex = 1 });
        }

        var result = new ExcelAnalyzer().Analyze(ExcelReader.LoadFile(path));

        var source = Assert.IsType<ExternalWorkbook>(Assert.Single(result.ExternalSources.Values));
        Assert.Equal("Other.xlsx", source.FileName);
        // The formula's target is the same ExternalWorkbook instance as the one listed in
        // ExternalSources.
        Assert.Same(source, Assert.Single(result.References.OfType<FormulaReference>()).To);
    }

    [Fact]
    public void Queries_AreReadFromThePowerQueryPackageAndPointAtTheirInputs()
    {
        var path = TestWorkbook.Save(BuildModel);
        using (var document = SpreadsheetDocument.Open(path, true))
        {
            // The meta record with IsParameterQuery makes Rate a parameter with value 0.21, the
            // function literal makes AddVat a function, and SalesQuery stays a formula. SalesQuery
            // reads the table Sales through Excel.CurrentWorkbook, and AddVat uses Rate.
            WorkbookPackage.AddPowerQuerySection(document.WorkbookPart!, """
                section Section1;
                shared SalesQuery = let Source = Excel.CurrentWorkbook(){[Name="Sales"]}[Content] in Source;
                shared Rate = 0.21 meta [IsParameterQuery=true, Type="Number", IsParameterQueryRequired=true];
                shared AddVat = (x as number) => x * (1 + Rate);
                """);
        }

        var result = new ExcelAnalyzer().Analyze(ExcelReader.LoadFile(path));

        Assert.Equal([("AddVat", QueryType.Function), ("Rate", QueryType.Parameter), ("SalesQuery", QueryType.Formula)],
            result.Queries.Values.Select(x => (x.Name, x.QueryType)).Order());
        Assert.Equal("0.21", result.Queries.Values.Single(x => x.Name == "Rate").PowerQueryParameterValue);
        Assert.Equal([("AddVat", "query Rate"), ("SalesQuery", "table Sales")],
            result.References.OfType<QueryReference>().Select(x => (x.From.Name, Describe(x.To))).Order());
    }

    [Fact]
    public void VbaModules_AreReadFromTheProjectAndPointAtSheets()
    {
        var path = VbaProjectWriter.SaveAsXlsm(TestWorkbook.Save(wb =>
        {
            ObjectGeneratorTests.BuildSalesData(wb);
            ((XSSFSheet)wb.GetSheet("Data")).GetCTWorksheet().sheetPr = new NPOI.OpenXmlFormats.Spreadsheet.CT_SheetPr { codeName = "Sheet1" };
        }),
            new("Module1", false, "Sub Fill()\r\n    Sheets(\"Data\").Range(\"A1\").Value = 1\r\nEnd Sub\r\n"),
            new("Sheet1", true, "Attribute VB_Base = \"0{00020820-0000-0000-C000-000000000046}\"\r\nPrivate Sub Worksheet_Activate()\r\nEnd Sub\r\n"),
            new("Empty", false, ""));

        var result = new ExcelAnalyzer().Analyze(ExcelReader.LoadFile(path));

        // Module1 counts 3 lines, and Sheet1 counts 2 of its 3 because its Attribute line is not
        // counted. The module with no code is left out.
        Assert.Equal([("Module1", VbaModuleType.Module, 3, null), ("Sheet1", VbaModuleType.Worksheet, 2, "Data")],
            result.VbaModules.Values.Select(x => (x.Name, x.Type, x.LineCount, (string?)x.Worksheet)).Order());
        // Only the two listed modules count, giving 3 + 2 = 5 lines.
        Assert.Equal((true, 2, 5), (result.Workbook.HasVba, result.Workbook.VbaInfo.ModuleCount, result.Workbook.VbaInfo.TotalLineCount));
        var reference = Assert.Single(result.References.OfType<VbaReference>());
        Assert.Equal(("Module1", "worksheet Data", 2), (reference.From.Name, Describe(reference.To), reference.LineNumber));
    }

    /// <summary>
    /// Gives the generators the lookups they need without a workbook: the name Amounts, and the
    /// worksheet Data with code name Sheet1. ExternalSources starts empty so that the test can see
    /// what a generator adds to it.
    /// </summary>
    private static ReferenceObjects Objects(params Query[] queries) => new()
    {
        Connections = [],
        DefinedNames = [new DefinedName { Name = "Amounts", Formula = "=Data!$B$2:$B$4" }],
        ExternalSources = [],
        Queries = [.. queries],
        Tables = [],
        PivotTables = [],
        Worksheets = new() { ["Data"] = new Worksheet { Name = "Data", CodeName = "Sheet1", Index = 0 } }
    };

    [Theory]
    [InlineData("let Source = Sql.Database(\"srv01\", \"Finance\") in Source", "database SQL Server srv01 Finance")]
    [InlineData("let Source = Web.Contents(\"https://example.com/rates.csv\") in Source", "website https://example.com/rates.csv")]
    public void Queries_PointAtExternalSources(string powerQuery, string expected)
    {
        var query = new Query { Name = "Sales query", PowerQuery = powerQuery, PowerQueryItems = [] };
        var objects = Objects(query);

        // Sql.Database with server and database, or Web.Contents with a URL, becomes a new
        // external source.
        var reference = Assert.Single(new QueryReferenceGenerator([query], objects, NullLogger.Instance).GetReferences());

        Assert.Equal(expected, Describe(reference.To));
        // The generator adds the source to objects.ExternalSources and points the reference at
        // that same instance.
        Assert.Same(reference.To, Assert.Single(objects.ExternalSources));
    }

    [Theory]
    [InlineData("Range(\"Amounts\").ClearContents", "name Amounts")]
    [InlineData("Sheet1.Range(\"A1\").Value = 1", "worksheet Data")]
    [InlineData("x = [Data!B2]", "worksheet Data")]
    public void VbaModules_PointAtNamesCodeNamesAndRanges(string statement, string expected)
    {
        var module = new VbaModule { Name = "Module1", Type = VbaModuleType.Module, Code = $"Sub Test()\n    {statement}\nEnd Sub" };

        // A Range with a name's text, a sheet's code name, and a bracketed sheet address all
        // resolve through the lookups in Objects.
        var reference = Assert.Single(new VbaReferenceGenerator([module], Objects(), NullLogger.Instance).GetReferences());

        Assert.Equal(expected, Describe(reference.To));
        Assert.Equal(2, ((VbaReference)reference).LineNumber);
    }
}
