using System.Globalization;
using BellaTro.SourceInspector.Engine.IO;
using BellaTro.SourceInspector.Model;
using BellaTro.SourceInspector.Model.Objects;
using DocumentFormat.OpenXml.Packaging;
using S = DocumentFormat.OpenXml.Spreadsheet;
using NPOI.OpenXmlFormats.Spreadsheet;
using NPOI.SS;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace BellaTro.SourceInspector.Tests;

/// <summary>
/// The sources the engine finds for a cell range, on workbooks made here, grouped by source kind.
/// Cells are given as "A1 =B1+C1" (formula) or "Data!B2 7" (value); sheets are made in order of appearance.
/// </summary>
public sealed class SourceDetectionTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test case, so every case gets its own folder, and
    /// Dispose removes it.
    /// </summary>
    private readonly string _folder = Directory.CreateTempSubdirectory("sourceinspector-").FullName;

    public void Dispose() => Directory.Delete(_folder, true);

    /// <summary>
    /// Endpoints keep the engine's order, while edges are sorted ordinally. Expected edge strings
    /// must follow that order, e.g. "Rate &gt; ..." before "Sheet1!...".
    /// </summary>
    [Theory]
    // Data cells referenced by a formula are its sources.
    [InlineData(new[] { "A1 =B1+C1", "B1 1", "C1 2" }, "A1", "Sheet1!B1, Sheet1!C1", "Sheet1!B1 > Sheet1!A1, Sheet1!C1 > Sheet1!A1")]
    // A formula between is passed through to its own source.
    [InlineData(new[] { "A1 =B1", "B1 =C1", "C1 5" }, "A1", "Sheet1!C1", "Sheet1!B1 > Sheet1!A1, Sheet1!C1 > Sheet1!B1")]
    // A hard-coded number makes the formula itself a source.
    [InlineData(new[] { "A1 =B1*1.21", "B1 100" }, "A1", "Sheet1!A1, Sheet1!B1", "Sheet1!B1 > Sheet1!A1")]
    // A formula copied down a range refers to the range its copies refer to.
    [InlineData(new[] { "A1 =B1", "A2 =B2", "A3 =B3", "B1 1", "B2 2", "B3 3" }, "A1:A3", "Sheet1!B1:B3", "Sheet1!B1:B3 > Sheet1!A1:A3")]
    // References to another sheet and to whole columns.
    [InlineData(new[] { "A1 =Data!B2", "Data!B2 7" }, "A1", "Data!B2", "Data!B2 > Sheet1!A1")]
    [InlineData(new[] { "A1 =SUM(B:B)", "B1 1" }, "A1", "Sheet1!B:B", "Sheet1!B:B > Sheet1!A1")]
    [InlineData(new[] { "A1 =SUM(2:2)", "B2 1" }, "A1", "Sheet1!2:2", "Sheet1!2:2 > Sheet1!A1")]
    public void Formulas_LeadToTheCellsTheyReference(string[] cells, string start, string endpoints, string edges)
    {
        var result = Analyze(cells, start);

        Assert.Equal(endpoints, Endpoints(result));
        Assert.Equal(edges, Edges(result));
    }

    /// <summary>
    /// A sheet-scoped name is shown with its sheet, as Sheet1!Rate.
    /// </summary>
    [Theory]
    // A workbook name referring to a cell stands between the cell and the formula.
    [InlineData(null, "Sheet1!$B$1", "Sheet1!B1, Sheet1!C1", "Rate > Sheet1!A1, Sheet1!B1 > Rate, Sheet1!C1 > Sheet1!A1")]
    // A name holding a constant is a source itself.
    [InlineData(null, "0.2", "Sheet1!C1, Rate", "Rate > Sheet1!A1, Sheet1!C1 > Sheet1!A1")]
    // A name scoped to the formula's sheet is found under that scope.
    [InlineData("Sheet1", "Sheet1!$B$1", "Sheet1!B1, Sheet1!C1", "Sheet1!B1 > Sheet1!Rate, Sheet1!C1 > Sheet1!A1, Sheet1!Rate > Sheet1!A1")]
    public void DefinedNames_StandBetweenFormulaAndSource(string? scope, string refersTo, string endpoints, string edges)
    {
        var result = Analyze(["A1 =Rate+C1", "B1 0.2", "C1 100"], "A1", workbook =>
        {
            var name = workbook.CreateName();
            name.NameName = "Rate";
            if (scope != null)
            {
                name.SheetIndex = workbook.GetSheetIndex(scope);
            }
            name.RefersToFormula = refersTo;
        });

        Assert.Equal(endpoints, Endpoints(result));
        Assert.Equal(edges, Edges(result));
    }

    [Fact]
    public void PivotTables_LeadToTheirSourceData()
    {
        // The pivot table's name is generated by NPOI, so it is captured here for the expected
        // edges.
        var name = "";
        var result = Analyze(["Data!A1 Region", "Data!B1 Sales", "Data!A2 North", "Data!B2 10", "Data!A3 South", "Data!B3 20"], "Report!A1", workbook =>
        {
            var report = (XSSFSheet)workbook.CreateSheet("Report");
            var pivot = report.CreatePivotTable(new AreaReference("Data!A1:B3", SpreadsheetVersion.EXCEL2007), new CellReference("A1"));
            pivot.AddRowLabel(0);
            pivot.AddColumnLabel(DataConsolidateFunction.SUM, 1);
            name = pivot.GetCTPivotTableDefinition().name;
        });

        Assert.Equal("Data!A1:B3", Endpoints(result));
        Assert.Equal($"Data!A1:B3 > {name}, {name} > Report!A1", Edges(result));
    }

    [Theory]
    // A database connection that loads a table leads to its database.
    [InlineData("<connection id=\"1\" name=\"Orders\" type=\"1\"><dbPr connection=\"DRIVER={SQL Server};SERVER=srv01;DATABASE=Sales\" command=\"SELECT * FROM Orders\" commandType=\"2\"/></connection>",
        null, "srv01, Sales", "Orders > Sheet1!A2, srv01, Sales > Orders")]
    // A Power Query query that loads a table leads through the queries it uses to their source.
    [InlineData("<connection id=\"1\" name=\"Query - Report\" type=\"5\"><dbPr connection=\"Provider=Microsoft.Mashup.OleDb.1;Data Source=$Workbook$;Location=Report\" command=\"SELECT * FROM [Report]\" commandType=\"2\"/></connection>",
        "section Section1;\r\nshared Sales = let Source = Sql.Database(\"srv01\", \"Sales\") in Source;\r\nshared Report = let Source = Sales in Source;",
        "srv01, Sales", "Report > Sheet1!A2, Sales > Report, srv01, Sales > Sales")]
    public void ExternalData_LeadsThroughItsConnectionToTheSource(string connection, string? mashup, string endpoints, string edges)
    {
        var result = Analyze(["A1 Region", "B1 Sales", "A2 North", "B2 10", "A3 South", "B3 20"], "A2",
            workbook =>
            {
                // The ref, the query table type and two columns matching the width of A1:B3
                // replace what CreateTable sets up.
                var table = ((XSSFSheet)workbook.GetSheet("Sheet1")).CreateTable();
                table.Name = table.DisplayName = "Orders";
                table.GetCTTable().@ref = "A1:B3";
                table.GetCTTable().tableType = ST_TableType.queryTable;
                table.GetCTTable().tableColumns = new CT_TableColumns { count = 2, tableColumn = [new() { id = 1, name = "Region" }, new() { id = 2, name = "Sales" }] };
            },
            file => AddExternalData(file, connection, mashup));

        Assert.Equal(endpoints, Endpoints(result));
        Assert.Equal(edges, Edges(result));
        Assert.All(result.Objects.OfType<Query>(), query => Assert.Equal(QueryType.Formula, query.QueryType));
    }

    [Fact]
    public void ExternalWorkbooks_HoldTheSourcesTheyAreLinkedFor()
    {
        // A1 must exist because AddExternalLink replaces its content with the link formula.
        var result = Analyze(["A1 0"], "A1", package: file => AddExternalLink(file, "A1", "[1]Rates!A1"));

        // The linked cell is a source in the linked workbook, which the result lists.
        var source = Assert.Single(result.GetEndpoints());
        Assert.Equal("Rates!A1", source.DisplayName);
        Assert.Equal("rates.xlsx", result.Workbooks[source.WorkbookId].FileName);
        Assert.Equal("Rates!A1 > Sheet1!A1", Edges(result));
    }

    [Theory]
    [InlineData("prices.txt", typeof(UnsupportedFileException))]
    [InlineData("missing.xlsx", typeof(FileNotFoundException))]
    public void Loading_RefusesWhatItCannotRead(string file, Type exception)
    {
        var path = Path.Combine(_folder, file);
        // missing.xlsx is never created, so loading it throws FileNotFoundException.
        if (file.EndsWith(".txt"))
        {
            File.WriteAllText(path, "prices");
        }

        Assert.Throws(exception, () => ExcelReader.LoadFile(path));
    }

    private SourceInspectionResult Analyze(string[] cells, string start, Action<XSSFWorkbook>? build = null, Action<string>? package = null)
    {
        // Values first, then what the build adds (names, tables, pivot tables), then the formulas that may use it.
        var workbook = new XSSFWorkbook();
        // OrderBy is stable: values keep their given order and formulas follow in theirs. Setting
        // build to null runs it once, before the first formula, or at the end if there is none.
        foreach (var cell in cells.OrderBy(x => x.Contains(" =")))
        {
            if (cell.Contains(" =") && build != null)
            {
                build(workbook);
                build = null;
            }
            var (address, content) = (cell[..cell.IndexOf(' ')], cell[(cell.IndexOf(' ') + 1)..]);
            // Unqualified addresses go to Sheet1.
            var reference = new CellReference(address.Contains('!') ? address : "Sheet1!" + address);
            // Sheets are created as the sorted cells reach them. With "A1 =Data!B2" and "Data!B2
            // 7", Data is created before Sheet1.
            var sheet = workbook.GetSheet(reference.SheetName) ?? workbook.CreateSheet(reference.SheetName);
            var row = sheet.GetRow(reference.Row) ?? sheet.CreateRow(reference.Row);
            // CreateCell replaces any cell already there, so a repeated address keeps its last
            // content.
            var target = row.CreateCell(reference.Col);
            if (content.StartsWith('='))
                target.SetCellFormula(content[1..]);
            else if (double.TryParse(content, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
                target.SetCellValue(number);
            else
                target.SetCellValue(content);
        }
        build?.Invoke(workbook);
        // Every call uses the same file name, so a second Analyze in one test overwrites the first
        // workbook.
        var file = Path.Combine(_folder, "book.xlsx");
        using (var stream = File.Create(file))
        {
            workbook.Write(stream);
        }
        package?.Invoke(file);

        // "Report!A1" gives worksheet Report and range A1; "A1:A3" gives Sheet1 and the whole
        // string.
        var worksheet = start.Contains('!') ? start[..start.IndexOf('!')] : "Sheet1";
        return new Engine.SourceInspector().Analyze(ExcelReader.LoadFile(file), worksheet, start[(start.IndexOf('!') + 1)..]);
    }

    /// <summary>
    /// Adds the connection, a query table joining it to the sheet's table and, if given, the Power Query section.
    /// </summary>
    private static void AddExternalData(string file, string connection, string? mashup)
    {
        const string main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        using var document = SpreadsheetDocument.Open(file, true);
        var workbookPart = document.WorkbookPart!;
        // The connection's id must match connectionId="1" in the query table below.
        Write(workbookPart.AddNewPart<ConnectionsPart>(), $"<connections xmlns=\"{main}\">{connection}</connections>");
        // Single throws unless there is exactly one worksheet with exactly one table.
        var table = workbookPart.WorksheetParts.Single().TableDefinitionParts.Single();
        Write(table.AddNewPart<QueryTablePart>(), $"<queryTable xmlns=\"{main}\" name=\"Orders\" connectionId=\"1\"/>");
        if (mashup != null)
        {
            WorkbookPackage.AddPowerQuerySection(workbookPart, mashup);
        }
    }

    /// <summary>
    /// Links the workbook to rates.xlsx (sheet Rates) and puts the formula, which names it as [1], in the given cell.
    /// </summary>
    internal static void AddExternalLink(string file, string address, string formula)
    {
        using var document = SpreadsheetDocument.Open(file, true);
        var workbookPart = document.WorkbookPart!;
        WorkbookPackage.AddExternalLink(workbookPart, "rates.xlsx", "Rates");
        // Single needs exactly one worksheet and an existing cell at the address.
        var cell = workbookPart.WorksheetParts.Single().Worksheet.Descendants<S.Cell>().Single(x => x.CellReference == address);
        cell.CellFormula = new S.CellFormula(formula);
    }

    private static void Write(OpenXmlPart part, string xml)
    {
        // FileMode.Create replaces whatever the part held before.
        using var writer = new StreamWriter(part.GetStream(FileMode.Create));
        writer.Write(xml);
    }

    private static string Endpoints(SourceInspectionResult result) =>
        string.Join(", ", result.GetEndpoints().Select(x => x.DisplayName));

    private static string Edges(SourceInspectionResult result) =>
        string.Join(", ", result.Edges.Select(x => $"{result.Objects[x.From].DisplayName} > {result.Objects[x.To].DisplayName}").Order(StringComparer.Ordinal));
}
