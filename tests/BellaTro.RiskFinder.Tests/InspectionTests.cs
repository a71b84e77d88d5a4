/*
 * Checks single inspections on small workbooks, each case pairing cells, and an optional change,
 * with the expected "id Level" strings. Formula cases put one formula in C1 beside the numbers
 * 1–12. Workbook cases change the NPOI workbook after its cells are set. Linked-workbook cases
 * also edit the saved package with the OpenXML SDK for what the NPOI side of these tests doesn't
 * build: external links, the update-links setting, chart and pivot-cache sources. A few facts look
 * into the finding objects themselves: their texts, locations and subcomponents.
 */
using BellaTro.RiskFinder.Inspections.Implementation;
using BellaTro.RiskFinder.Model;
using BellaTro.RiskFinder.Model.Findings;
using BellaTro.SourceInspector.Tests;
using DocumentFormat.OpenXml.Packaging;
using NPOI.OpenXmlFormats.Spreadsheet;
using NPOI.SS.UserModel;
using NPOI.SS.UserModel.Charts;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using X = DocumentFormat.OpenXml.Spreadsheet;

namespace BellaTro.RiskFinder.Tests;

/// <summary>
/// The inspections by category: each case is a small workbook and the inspections (id and level) it must give.
/// </summary>
public class InspectionTests
{
    /// <summary>
    /// A1 to A12 hold 1 to 12, so every formula case reads filled cells and finds no empty
    /// references.
    /// </summary>
    private static readonly object[] Numbers = ["A1", 1, "A2", 2, "A3", 3, "A4", 4, "A5", 5, "A6", 6, "A7", 7, "A8", 8, "A9", 9, "A10", 10, "A11", 11, "A12", 12];

    private static string[] Findings(object[] cells, Action<XSSFWorkbook>? change = null) => Findings(TestWorkbook.Inspect(cells, change));

    /// <summary>
    /// Distinct means a case states which inspections fire at which level, not how often. Order()
    /// sorts with the default string comparer, so "106 Weakness" comes before "76 Weakness", and
    /// the expected arrays are written in that order.
    /// </summary>
    private static string[] Findings(InspectionResult result) =>
        result.Findings.Select(f => $"{f.InspectionId} {f.Level}").Distinct().Order().ToArray();

    /// <summary>
    /// Column('B', 3) gives ["B1", 1, "B2", 2, "B3", 3].
    /// </summary>
    private static object[] Column(char column, int rows) =>
        Enumerable.Range(1, rows).SelectMany(row => new object[] { $"{column}{row}", row }).ToArray();

    /// <summary>
    /// Nested("IF", 2) gives "IF(IF(A1&gt;0,1,0)&gt;0,1,0)". Depths 5 and 7 expect different levels
    /// of the same inspection.
    /// </summary>
    private static string Nested(string function, int depth) =>
        depth == 0 ? "A1" : $"{function}({Nested(function, depth - 1)}>0,1,0)";

    /// <summary>
    /// A header row and three rows on a Data sheet. This is the source for the pivot table and
    /// chart helpers.
    /// </summary>
    private static readonly object[] Sales = ["Data!A1", "Region", "Data!B1", "Amount", "Data!A2", "North", "Data!B2", 10, "Data!A3", "South", "Data!B3", 20, "Data!A4", "East", "Data!B4", 30];

    /// <summary>
    /// [] means the formula must cause no finding at all on the numbers. Pairs that differ in one
    /// detail, such as *1.21 against *2, or VLOOKUP with and without FALSE, show which detail each
    /// inspection reacts to.
    /// </summary>
    public static TheoryData<string, string[]> Formulas => new()
    {
        { "=A1+A2", [] },
        { "=A1*1.21", ["80 Risk"] },
        { "=A1+2", ["80 Weakness"] },
        { "=A1*2", [] },
        { "=ROUND(A1,2)", [] },
        { "=VLOOKUP(A1,A1:A12,1)", ["106 Weakness", "76 Weakness"] },
        { "=VLOOKUP(A1,A1:A12,1,FALSE)", ["106 Weakness"] },
        { "=A1+-A2", ["79 Weakness"] },
        { "=--A1", ["79 Observation"] },
        { "=--(A1>1)", [] },
        { "=NOW()", ["90 Observation"] },
        { "=CONCATENATE(A1,A2)", ["78 Risk"] },
        { "=" + Nested("IF", 5), ["83 Weakness"] },
        { "=" + Nested("IF", 7), ["83 Risk"] },
        { "=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12", ["64 Weakness"] },
        { "=SUM(A1)+MAX(A1)-MIN(A1)*AVERAGE(A1)/COUNT(A1)&ABS(A1)", ["84 Risk"] },
        { "=A1&\"" + new string('x', 200) + "\"", ["113 Weakness"] },
        { "=SUM(ROUND(A3,0),SUM(A1:A2),A1)", ["74 Observation"] },
    };

    [Theory]
    [MemberData(nameof(Formulas))]
    public void FormulaInspections_JudgeTheFormula(string formula, string[] expected)
    {
        Assert.Equal(expected, Findings([.. Numbers, "C1", formula]));
    }

    /// <summary>
    /// A null change means the cells alone make the case. Neighbouring cases often differ in one
    /// detail to show the boundary. One data column has six rows against a SUM over A1:A5 where the
    /// other has five. A pivot value is read directly or through GETPIVOTDATA. The ;;; format is
    /// put on a plain cell or on a table header.
    /// </summary>
    public static TheoryData<string, object[], Action<XSSFWorkbook>?, string[]> Workbooks => new()
    {
        // References
        { "same sheet named", ["A1", 1, "B1", "=Sheet1!A1"], null, ["61 Observation"] },
        { "empty cell", ["A1", 1, "B1", "=Z9"], null, ["70 Weakness"] },
        { "empty cell among others", ["A1", 1, "B1", "=A1+Z9"], null, ["70 Observation"] },
        { "sheet range", ["A1", 1, "Jan!A1", 1, "Feb!A1", 2, "B1", "=SUM(Jan:Feb!A1)"], null, ["65 Observation"] },
        { "merged cell", ["A1", 1, "B1", "=A2"], wb => wb.GetSheetAt(0).AddMergedRegion(CellRangeAddress.ValueOf("A1:A2")), ["70 Weakness", "71 Weakness"] },
        { "reference stops before the data does", [.. Column('A', 6), .. Column('B', 6), "A8", "=SUM(A1:A5)"], null, ["63 Weakness"] },
        { "reference takes all the data", [.. Column('A', 5), .. Column('B', 6), "A8", "=SUM(A1:A5)"], null, [] },
        { "circle", ["A1", "=B1+1", "B1", "=A1+1"], null, ["32 Risk", "69 Weakness"] },
        { "unused name", ["A1", 1], wb => AddName(wb, "Rate", "Sheet1!$A$1"), ["21 Observation"] },
        { "used name", ["A1", 1], wb => { AddName(wb, "Rate", "Sheet1!$A$1"); TestWorkbook.SetCell(wb, "B1", "=Rate*A1"); }, [] },
        { "pivot table", [.. Sales, "C1", "=Report!B4"], AddPivotTable, ["72 Observation"] },
        { "pivot table through GETPIVOTDATA", [.. Sales, "C1", "=GETPIVOTDATA(\"Amount\",Report!A3)"], AddPivotTable, [] },
        { "name in two scopes", ["A1", 1, "Other!A1", 2], wb => { AddName(wb, "Rate", "Sheet1!$A$1"); AddName(wb, "Rate", "Other!$A$1", 1); TestWorkbook.SetCell(wb, "B1", "=Rate"); }, ["21 Observation", "5 Risk"] },
        // Hidden information
        { "hidden sheet", ["A1", 1, "Other!A1", 1], wb => wb.SetSheetHidden(1, SheetState.Hidden), ["27 Weakness"] },
        { "very hidden sheet", ["A1", 1, "Other!A1", 1], wb => wb.SetSheetHidden(1, SheetState.VeryHidden), ["31 Risk"] },
        { "hidden row and column", ["A1", 1, "A5", 5, "E1", 5], wb => { wb.GetSheetAt(0).GetRow(4).ZeroHeight = true; wb.GetSheetAt(0).SetColumnHidden(4, true); }, ["25 Weakness", "26 Observation"] },
        { "hidden name", ["A1", 1], wb => { HideName(AddName(wb, "Rate", "Sheet1!$A$1")); TestWorkbook.SetCell(wb, "B1", "=Rate*A1"); }, ["10 Weakness"] },
        { "invisible value", ["A1", 1, "B1", "text"], wb => SetStyle(wb, "B1", style => style.DataFormat = wb.CreateDataFormat().GetFormat(";;;")), ["38 Observation"] },
        { "invisible table header", ["A1", "Region", "B1", "Amount", "A2", "North", "B2", 10], wb => { AddTable(wb); SetStyle(wb, "B1", style => style.DataFormat = wb.CreateDataFormat().GetFormat(";;;")); }, [] },
        // Vulnerable formulas
        { "unlocked formula", ["A1", 1, "A2", 2, "B1", "=A1*A2"], wb => { wb.GetSheetAt(0).ProtectSheet("x"); SetStyle(wb, "B1", style => style.IsLocked = false); }, ["45 Risk"] },
        { "locked formula", ["A1", 1, "A2", 2, "B1", "=A1*A2"], wb => wb.GetSheetAt(0).ProtectSheet("x"), [] },
        // File and settings
        { "manual calculation", ["A1", 1], wb => wb.GetCTWorkbook().calcPr = new CT_CalcPr { calcMode = ST_CalcMode.manual }, ["1 Weakness"] },
        { "iterative calculation", ["A1", 1], wb => wb.GetCTWorkbook().calcPr = new CT_CalcPr { iterate = true }, ["11 Observation"] },
        { "1904 dates", ["A1", 1], wb => wb.GetCTWorkbook().workbookPr.date1904 = true, ["4 Weakness"] },
        { "old workbook", ["A1", 1], wb => wb.GetProperties().CoreProperties.Created = new DateTime(2012, 3, 1, 12, 0, 0, DateTimeKind.Utc), ["19 Weakness"] },
        { "workbook from Excel's own template date", ["A1", 1], wb => wb.GetProperties().CoreProperties.Created = new DateTime(2015, 6, 5, 12, 0, 0, DateTimeKind.Utc), [] },
        // Data issues
        { "sensitive data", ["A1", "john.doe@example.com"], null, ["56 Observation"] },
        { "spaces", ["A1", "two  spaces"], null, ["57 Observation"] },
        { "number as text", ["A1", "5", "B1", "=A1+1"], null, ["86 Weakness"] },
        { "validation broken", ["A1", 50], wb => AddValidation(wb), ["105 Risk"] },
        { "validation kept", ["A1", 5], wb => AddValidation(wb), [] },
        // Excel errors
        { "error", ["A1", 1, "B1", "=A1/0", "C1", "=B1+1"], null, ["69 Weakness", "88 Observation"] },
    };

    [Theory]
    [MemberData(nameof(Workbooks))]
    public void WorkbookInspections_FindTheirIssue(string name, object[] cells, Action<XSSFWorkbook>? change, string[] expected)
    {
        var found = Findings(cells, change);
        // SequenceEqual with the case name in the message identifies which row of the theory
        // failed.
        Assert.True(expected.SequenceEqual(found), $"{name}: {string.Join(", ", found)}");
    }

    /// <summary>
    /// The edit runs on the saved package. Each formula's [1] is the first external link, which
    /// LinkWorkbook adds.
    /// </summary>
    public static TheoryData<string, object[], Action<XSSFWorkbook>?, Action<WorkbookPart>, string[]> LinkedWorkbooks => new()
    {
        { "links updated when asked", ["A1", "=[1]Data!A1"], null, part => LinkWorkbook(part, null), ["59 Risk"] },
        { "links never updated", ["A1", "=[1]Data!A1"], null, part => LinkWorkbook(part, X.UpdateLinksBehaviorValues.Never), ["59 Risk", "8 Weakness"] },
        { "links updated without warning", ["A1", "=[1]Data!A1"], null, part => LinkWorkbook(part, X.UpdateLinksBehaviorValues.Always), ["59 Risk", "9 Weakness"] },
        { "name on other workbook", ["A1", 1], wb => AddName(wb, "Outside", "[1]Data!$A$1"), part => LinkWorkbook(part, null), ["21 Observation", "95 Observation"] },
        { "chart on other workbook", Sales, AddChart, part => { LinkWorkbook(part, null); PointChartsAtLink(part); }, ["60 Weakness"] },
        { "pivot table on other workbook", Sales, AddPivotTable, PointPivotCacheAtOtherWorkbook, ["68 Weakness"] },
    };

    [Theory]
    [MemberData(nameof(LinkedWorkbooks))]
    public void ExternalReferenceInspections_FindTheLinkToOtherWorkbooks(string name, object[] cells, Action<XSSFWorkbook>? change, Action<WorkbookPart> edit, string[] expected)
    {
        var result = TestWorkbook.Inspect(cells, change, edit);

        var found = Findings(result);
        Assert.True(expected.SequenceEqual(found), $"{name}: {string.Join(", ", found)}");
        // The callers read the linked workbook's name where the file wrote its place in the links ([1]).
        var sources = result.Findings.SelectMany(f => f switch
        {
            FormulaWithExternalReferenceFinding x => x.ExternalReferences,
            DefinedNameWithExternalReferenceFinding x => x.ExternalReferences,
            ChartWithExternalReferenceFinding x => x.ExternalReferences.Select(r => r.ExternalReference),
            PivotTableWithExternalReferenceFinding x => [x.ExternalReference!],
            _ => [],
        });
        // Every reference text must name [Other.xlsx], so the link index has been resolved to the
        // workbook name.
        Assert.All(sources, source => Assert.Contains("[Other.xlsx]", source));
    }

    [Fact]
    public void LargeFileSize_NamesThePictureThatMakesTheFileLarge()
    {
        var result = TestWorkbook.Inspect(["A1", 1], wb =>
        {
            // 11 MiB of seeded random bytes: random data doesn't compress in the zip package, so
            // the file really grows, and the seed keeps each run the same.
            var data = new byte[11 * 1024 * 1024];
            new Random(5).NextBytes(data);
            var index = wb.AddPicture(data, PictureType.PNG);
            ((XSSFDrawing)wb.GetSheetAt(0).CreateDrawingPatriarch()).CreatePicture(new XSSFClientAnchor(0, 0, 0, 0, 1, 1, 3, 4), index);
        });

        // Exactly one finding of id 12 must be present, and it must be a LargeFileSizeFinding.
        var finding = Assert.IsType<LargeFileSizeFinding>(Assert.Single(result.Findings, f => f.InspectionId == 12));
        Assert.Equal(FindingLevel.Weakness, finding.Level);
        var component = Assert.Single(finding.LargeSubComponents);
        Assert.Equal(LargeSubComponentCategory.Picture, component.Category);
        // The location is the sheet name and the picture name joined by '?'.
        Assert.Equal(["Sheet1?Picture 1"], component.Locations);
    }

    /// <summary>
    /// D2's content breaks the row of =X1*3 formulas: a constant, nothing at all, or a formula of a
    /// different form.
    /// </summary>
    public static TheoryData<string, string[]> Interruptions => new()
    {
        { "8", ["40 Weakness"] },
        { "", ["41 Risk"] },
        { "=D1+3", ["42 Observation"] },
    };

    [Theory]
    [MemberData(nameof(Interruptions))]
    public void InterruptionInspections_FindTheCellThatBreaksARow(string interruption, string[] expected)
    {
        object[] cells = ["A1", 1, "B1", 2, "C1", 3, "D1", 4, "E1", 5, "F1", 6, "G1", 7,
            "A2", "=A1*3", "B2", "=B1*3", "C2", "=C1*3", "E2", "=E1*3", "F2", "=F1*3", "G2", "=G1*3"];
        // Only ids 40, 41 and 42 are kept, so other findings on these cells don't affect the case.
        // An empty interruption leaves D2 out entirely.
        Assert.Equal(expected, Findings(interruption == "" ? cells : [.. cells, "D2", interruption]).Where(f => f.StartsWith("40 ") || f.StartsWith("41 ") || f.StartsWith("42 ")).ToArray());
    }

    [Fact]
    public void InterruptionInspections_FindTheCellThatBreaksAColumn()
    {
        // In column B, the constant 8 in B4 breaks the run of =An*3 formulas.
        object[] cells = ["A1", 1, "A2", 2, "A3", 3, "A4", 4, "A5", 5, "A6", 6, "A7", 7,
            "B1", "=A1*3", "B2", "=A2*3", "B3", "=A3*3", "B4", 8, "B5", "=A5*3", "B6", "=A6*3", "B7", "=A7*3"];
        // Contains rather than Equal, because the full set of findings here isn't pinned.
        Assert.Contains("40 Weakness", Findings(cells));
    }

    [Fact]
    public void DeprecatedFunction_AdvisesAFunctionThatExcelHas()
    {
        // Two functions in one formula, so both pieces of advice must appear among the findings of
        // id 78.
        var result = TestWorkbook.Inspect([.. Numbers, "C1", "=NORMSDIST(A1)+LOGINV(0.5,A1,1)"]);

        var advice = result.Findings.Where(f => f.InspectionId == 78).Select(f => f.ImprovementText).ToList();
        Assert.Contains(advice, x => x.Contains("NORM.S.DIST"));
        Assert.Contains(advice, x => x.Contains("LOGNORM.INV"));
    }

    [Fact]
    public void SensitiveData_ListsTheKeywordsAndValuesOfARegionInOneTable()
    {
        var result = TestWorkbook.Inspect(["A1", "password", "A2", "john.doe@example.com", "A3", "jane.doe@example.com"]);

        // The four lines are two before the data rows, then A1's keyword row, then one row for
        // A2:A3 together, showing the first value and an ellipsis.
        var rows = result.Findings.Single(f => f.InspectionId == 56).LocationText.Split('\n');
        Assert.Equal(4, rows.Length);
        Assert.EndsWith("|password|Keyword `Password`|", rows[2]);
        Assert.EndsWith("Sheet1!A2:A3</a>|john.doe@example.com …|Email addresses|", rows[3]);
    }

    [Fact]
    public void OldFileType_IsFoundInXls()
    {
        // An HSSF workbook, saved with the .xls extension to give the old file type.
        var workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
        TestWorkbook.SetCell(workbook, "A1", 1);

        var result = TestWorkbook.Inspect(TestWorkbook.Save(workbook, ".xls"));

        Assert.Contains(result.Findings, f => f.InspectionId == 18);
    }

    private static void AddPivotTable(XSSFWorkbook workbook)
    {
        // The pivot table is built from Data!A1:B4 and placed at Report!A3, with Region as rows
        // and the sum of Amount as data.
        var pivotTable = ((XSSFSheet)workbook.CreateSheet("Report")).CreatePivotTable(
            new AreaReference("A1:B4", NPOI.SS.SpreadsheetVersion.EXCEL2007), new CellReference("A3"), workbook.GetSheet("Data"));
        pivotTable.AddRowLabel(0);
        pivotTable.AddColumnLabel(DataConsolidateFunction.SUM, 1);
        // Its cells, as Excel saves them with the pivot table (NPOI writes only the definition).
        foreach (var (address, value) in new[] { ("A3", "Row Labels"), ("B3", "Sum of Amount"), ("A4", "North"), ("B4", (object)10) })
        {
            // B4 holds a pivot value, which is what the "=Report!B4" case refers to.
            TestWorkbook.SetCell(workbook, "Report!" + address, value);
        }
    }

    private static void AddChart(XSSFWorkbook workbook)
    {
        var data = workbook.GetSheet("Data");
        var drawing = (XSSFDrawing)workbook.CreateSheet("Report").CreateDrawingPatriarch();
        // A line chart on a new Report sheet, with Data!A2:A4 as categories and B2:B4 as values.
        // PointChartsAtLink later prefixes these chart ranges with [1].
        var chart = (XSSFChart)drawing.CreateChart(drawing.CreateAnchor(0, 0, 0, 0, 0, 0, 6, 12));
        var line = chart.ChartDataFactory.CreateLineChartData<string, double>();
        line.AddSeries(DataSources.FromStringCellRange(data, CellRangeAddress.ValueOf("A2:A4")), DataSources.FromNumericCellRange(data, CellRangeAddress.ValueOf("B2:B4")));
        chart.Plot(line, chart.ChartAxisFactory.CreateCategoryAxis(AxisPosition.Bottom), chart.ChartAxisFactory.CreateValueAxis(AxisPosition.Left));
    }

    private static void AddTable(XSSFWorkbook workbook)
    {
        // The table covers A1:B2, and its two column names match the header texts the case puts
        // there.
        var table = ((XSSFSheet)workbook.GetSheetAt(0)).CreateTable().GetCTTable();
        table.name = table.displayName = "Sales";
        table.@ref = "A1:B2";
        table.tableColumns = new CT_TableColumns { count = 2, tableColumn = [new() { id = 1, name = "Region" }, new() { id = 2, name = "Amount" }] };
    }

    /// <summary>
    /// The relationship type by which the pivot cache below points at the external workbook file.
    /// </summary>
    private const string ExternalLinkPath = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/externalLinkPath";

    /// <summary>Links the workbook to Other.xlsx as its first external link ([1] in formulas), as Excel writes it.</summary>
    private static void LinkWorkbook(WorkbookPart part, X.UpdateLinksBehaviorValues? updateLinks)
    {
        WorkbookPackage.AddExternalLink(part, "Other.xlsx", "Data");
        // null leaves UpdateLinks unset, which gives the case where links are updated when the
        // user is asked.
        if (updateLinks != null)
        {
            part.Workbook.WorkbookProperties!.UpdateLinks = updateLinks;
        }
    }

    private static void PointChartsAtLink(WorkbookPart part)
    {
        // Prefixes every formula in every chart part with [1], so each series reads from the
        // linked workbook.
        foreach (var formula in part.WorksheetParts.SelectMany(w => w.DrawingsPart?.ChartParts ?? []).SelectMany(c => c.ChartSpace.Descendants<DocumentFormat.OpenXml.Drawing.Charts.Formula>()))
        {
            formula.Text = "[1]" + formula.Text;
        }
    }

    private static void PointPivotCacheAtOtherWorkbook(WorkbookPart part)
    {
        // Single(): the change must have made exactly one pivot cache. Its worksheet source is
        // then pointed at an external relationship to Other.xlsx.
        var cache = part.PivotTableCacheDefinitionParts.Single();
        var target = cache.AddExternalRelationship(ExternalLinkPath, new Uri("Other.xlsx", UriKind.Relative));
        cache.PivotCacheDefinition.CacheSource!.WorksheetSource!.Id = target.Id;
    }

    private static IName AddName(IWorkbook workbook, string name, string refersTo, int sheetIndex = -1)
    {
        var definedName = workbook.CreateName();
        // -1 gives the name workbook scope; any other index scopes it to that sheet, as in the
        // case of a name in two scopes.
        definedName.SheetIndex = sheetIndex;
        definedName.NameName = name;
        definedName.RefersToFormula = refersTo;
        return definedName;
    }

    private static void HideName(IName name)
    {
        // Sets hidden on the underlying CT_DefinedName through the private _ctName field. If that
        // field isn't found, the null-forgiving ! ends in a NullReferenceException.
        var field = typeof(XSSFName).GetField("_ctName", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!;
        ((CT_DefinedName)field.GetValue(name)!).hidden = true;
    }

    private static void SetStyle(IWorkbook workbook, string address, Action<ICellStyle> change)
    {
        // A new style for each call replaces the cell's whole style, so any earlier formatting on
        // the cell is lost.
        var style = workbook.CreateCellStyle();
        change(style);
        var reference = new CellReference(address);
        (workbook.GetSheetAt(0).GetRow(reference.Row)?.GetCell(reference.Col) ?? TestWorkbook.SetCell(workbook, address, 0)).CellStyle = style;
    }

    private static void AddValidation(XSSFWorkbook workbook)
    {
        var sheet = workbook.GetSheetAt(0);
        var helper = sheet.GetDataValidationHelper();
        // Allows whole numbers from 1 to 10 in A1 only, so the case with 50 breaks the rule and
        // the case with 5 keeps it.
        var constraint = helper.CreateNumericConstraint(ValidationType.INTEGER, OperatorType.BETWEEN, "1", "10");
        sheet.AddValidationData(helper.CreateValidation(constraint, new CellRangeAddressList(0, 0, 0, 0)));
    }
}
