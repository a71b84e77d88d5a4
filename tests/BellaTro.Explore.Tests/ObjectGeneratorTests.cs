/*
 * Tests each object generator by building a small workbook in code with NPOI, then reading it back
 * through TestWorkbook.Analyze. Each test checks the objects the analysis finds: worksheets,
 * formula blocks, defined names, tables, validation and conditional format rules, pictures, pivot
 * tables and charts. AddTable and BuildSalesData are also used by ReferenceGeneratorTests, so the
 * cell addresses they produce are shared by both classes. The helper Sheet picks a worksheet by
 * name from the result.
 */
using BellaTro.Explore.Model;
using BellaTro.Explore.Model.Objects;
using BellaTro.Explore.Model.References;
using NPOI.SS.UserModel;
using NPOI.SS.UserModel.Charts;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace BellaTro.Explore.Tests;

/// <summary>
/// The object generators, each on a workbook the test makes, through ExcelReader and ExcelAnalyzer.
/// </summary>
public class ObjectGeneratorTests
{
    /// <summary>
    /// Builds the table's XML directly. Name and display name are the same, and both ref and
    /// autoFilter cover the whole range including the header row. There is one column per header,
    /// with ids counted from 1. The caller must already have written the same header texts in the
    /// range's first row.
    /// </summary>
    internal static void AddTable(XSSFSheet sheet, string name, string range, params string[] headers)
    {
        var table = sheet.CreateTable();
        var ct = table.GetCTTable();
        ct.name = ct.displayName = name;
        ct.@ref = range;
        ct.totalsRowShown = false;
        ct.autoFilter = new NPOI.OpenXmlFormats.Spreadsheet.CT_AutoFilter { @ref = range };
        ct.tableStyleInfo = new NPOI.OpenXmlFormats.Spreadsheet.CT_TableStyleInfo { name = "TableStyleMedium2" };
        ct.tableColumns = new NPOI.OpenXmlFormats.Spreadsheet.CT_TableColumns { tableColumn = [], count = (uint)headers.Length };
        for (var i = 0; i < headers.Length; i++)
        {
            ct.tableColumns.tableColumn.Add(new NPOI.OpenXmlFormats.Spreadsheet.CT_TableColumn { id = (uint)i + 1, name = headers[i] });
        }
    }

    /// <summary>
    /// Writes the header row, then North, South and East in A2:A4 with 10, 20 and 30 in B2:B4.
    /// Tests here and in ReferenceGeneratorTests refer to these exact addresses.
    /// </summary>
    internal static void BuildSalesData(XSSFWorkbook workbook)
    {
        var data = (XSSFSheet)workbook.CreateSheet("Data");
        data.CreateRow(0).CreateCell(0).SetCellValue("Region");
        data.GetRow(0).CreateCell(1).SetCellValue("Amount");
        string[] regions = ["North", "South", "East"];
        for (var i = 0; i < regions.Length; i++)
        {
            var row = data.CreateRow(i + 1);
            row.CreateCell(0).SetCellValue(regions[i]);
            row.CreateCell(1).SetCellValue(10 * (i + 1));
        }
    }

    /// <summary>
    /// Single throws if no worksheet, or more than one, has the name.
    /// </summary>
    private static Worksheet Sheet(AnalysisResult result, string name) => result.Worksheets.Values.Single(x => x.Name == name);

    [Fact]
    public void Worksheets_ReadCellCountsVisibilityAndProtection()
    {
        var result = TestWorkbook.Analyze(wb =>
        {
            var data = wb.CreateSheet("Data");
            data.CreateRow(0).CreateCell(0).SetCellValue(1);
            data.CreateRow(1).CreateCell(0).SetCellValue("text");
            data.CreateRow(2).CreateCell(0).SetCellValue(true);
            data.CreateRow(3).CreateCell(0).SetCellFormula("A1+1");
            wb.CreateSheet("Hidden");
            // Index 1 is "Hidden", because NPOI numbers sheets in the order they were created.
            wb.SetSheetHidden(1, SheetState.Hidden);
            wb.CreateSheet("Locked").ProtectSheet("secret");
        });

        var data = Sheet(result, "Data");
        // The four cells hold one formula and three data cells. The number, the text and the
        // boolean all count as data, while text and boolean are also counted on their own. The
        // Hidden and Locked sheets are empty, so the workbook total is also 4.
        Assert.Equal((4, 1, 3, 1, 1), (data.CellInfo.TotalCellCount, data.CellInfo.FormulaCellCount, data.CellInfo.DataCellCount,
            data.CellInfo.TextCellCount, data.CellInfo.BooleanCellCount));
        Assert.Equal((WorksheetType.Worksheet, WorksheetVisibility.Visible, WorksheetProtection.NotProtected), (data.Type, data.Visibility, data.Protection));
        Assert.Equal(WorksheetVisibility.Hidden, Sheet(result, "Hidden").Visibility);
        Assert.Equal(WorksheetProtection.ProtectedWithPassword, Sheet(result, "Locked").Protection);
        Assert.Equal(4, result.Workbook.CellInfo.TotalCellCount);
        Assert.Equal(WorkbookFileType.Xlsx, result.Workbook.FileType);
    }

    [Fact]
    public void Formulas_AreGroupedIntoBlocksOfTheSameR1C1Formula()
    {
        var result = TestWorkbook.Analyze(wb =>
        {
            var sheet = wb.CreateSheet("Data");
            // The same formula shape goes into B1, B2, B3 and B6. In R1C1 form each reads the cell
            // to its left times 2, and rows 4 and 5 are left empty.
            foreach (var row in new[] { 0, 1, 2, 5 })
            {
                sheet.CreateRow(row).CreateCell(0).SetCellValue(row);
                sheet.GetRow(row).CreateCell(1).SetCellFormula($"A{row + 1}*2");
            }
            sheet.GetRow(0).CreateCell(3).SetCellFormula("SUM(A1:A6)");
        });

        var blocks = result.Formulas.Values.OrderBy(x => x.CellRange).Select(x => (x.CellRange, x.FormulaCount)).ToList();
        // Contiguous B1:B3 becomes one block of three formulas, and B6 is cut off by the gap. D1
        // is a different formula and becomes its own block. Ordering by the range string puts
        // "B1:B3" before "B6" before "D1".
        Assert.Equal([("B1:B3", 3), ("B6", 1), ("D1", 1)], blocks);
        // Each block gets one id, so three blocks give formula-0 to formula-2.
        Assert.Equal(["formula-0", "formula-1", "formula-2"], Sheet(result, "Data").Formulas.Select(x => x.Id).Order());
    }

    [Fact]
    public void DefinedNames_TakeWorksheetFromScopeOrReferenceAndShowValues()
    {
        var result = TestWorkbook.Analyze(wb =>
        {
            BuildSalesData(wb);
            wb.CreateSheet("Report");
            var rate = wb.CreateName();
            rate.NameName = "Amounts";
            rate.RefersToFormula = "Data!$B$2:$B$4";
            var local = wb.CreateName();
            local.NameName = "Factor";
            // Sheet index 1 is Report (Data is 0), so Factor belongs to Report only, while Amounts
            // keeps the workbook scope.
            local.SheetIndex = 1;
            local.RefersToFormula = "2";
        });

        var amounts = result.DefinedNames.Values.Single(x => x.Name == "Amounts");
        var factor = result.DefinedNames.Values.Single(x => x.Name == "Factor");
        // Amounts takes its worksheet from the sheet its reference names. Its value lists the
        // three cells of the range as quoted texts in braces.
        Assert.Equal(("Data", "{\"10\",\"20\",\"30\"}"), (amounts.Worksheet, amounts.Value));
        // Factor has no sheet in its formula, so its worksheet comes from its scope. Its constant
        // value is shown as written.
        Assert.Equal(("Report", "2"), (factor.Worksheet, factor.Value));
    }

    [Fact]
    public void Tables_ReadRangeHeadersAndStyle()
    {
        var result = TestWorkbook.Analyze(wb =>
        {
            BuildSalesData(wb);
            AddTable((XSSFSheet)wb.GetSheet("Data"), "Sales", "A1:B4", "Region", "Amount");
        });

        var table = Assert.Single(result.Tables.Values);
        // A1:B4 spans four rows, but RowCount is 3 because the header row is not counted.
        Assert.Equal(("Data", "A1:B4", "Sales", 3, 2), (table.Worksheet, table.CellRange, table.Name, table.RowCount, table.ColumnCount));
        Assert.Equal(["Region", "Amount"], table.ColumnHeaders);
        // The style id TableStyleMedium2 is reported under its display name.
        Assert.Equal("Blue, Table Style Medium 2", table.StyleName);
    }

    [Fact]
    public void DataValidationRules_ReadTypeDescriptionAndFormula()
    {
        var result = TestWorkbook.Analyze(wb =>
        {
            BuildSalesData(wb);
            var sheet = wb.GetSheet("Data");
            var helper = sheet.GetDataValidationHelper();
            // CellRangeAddressList takes zero-based first row, last row, first column and last
            // column. So (1, 3, 1, 1) is B2:B4 with three cells, and (5, 5, 0, 0) below is A6.
            sheet.AddValidationData(helper.CreateValidation(
                helper.CreateNumericConstraint(ValidationType.INTEGER, OperatorType.BETWEEN, "1", "10"), new CellRangeAddressList(1, 3, 1, 1)));
            sheet.AddValidationData(helper.CreateValidation(
                helper.CreateFormulaListConstraint("$A$2:$A$4"), new CellRangeAddressList(5, 5, 0, 0)));
        });

        // The test expects WholeNumber to sort before List in DataValidationType.
        var rules = result.DataValidationRules.Values.OrderBy(x => x.Type).ToList();
        Assert.Equal((DataValidationType.WholeNumber, "B2:B4", 3, "Between 1 and 10"), (rules[0].Type, rules[0].CellRanges, rules[0].CellCount, rules[0].Description));
        // The list source is reported with a leading "=", which it was not given with.
        Assert.Equal((DataValidationType.List, "A6", "=$A$2:$A$4"), (rules[1].Type, rules[1].CellRanges, rules[1].Formula1));
    }

    [Fact]
    public void ConditionalFormatRules_DescribeRulesAndNumberPrioritiesPerSheet()
    {
        var result = TestWorkbook.Analyze(wb =>
        {
            BuildSalesData(wb);
            var formatting = wb.GetSheet("Data").SheetConditionalFormatting;
            // A cell-value rule; it is described in words, from its operator and both operands.
            var between = formatting.CreateConditionalFormattingRule(ComparisonOperator.Between, "1", "5");
            between.CreateFontFormatting().FontColorIndex = IndexedColors.Red.Index;
            formatting.AddConditionalFormatting([CellRangeAddress.ValueOf("B2:B4")], between);
            // An expression rule. It has no operator, so its description is the formula itself
            // with "=" in front.
            var expression = formatting.CreateConditionalFormattingRule("$B2>15");
            expression.CreateFontFormatting().FontColorIndex = IndexedColors.Blue.Index;
            formatting.AddConditionalFormatting([CellRangeAddress.ValueOf("A2:A4")], expression);
        });

        var rules = result.ConditionalFormatRules.Values.OrderBy(x => x.Priority).ToList();
        // Rules are numbered per sheet from 1, one number per rule added.
        Assert.Equal([1, 2], rules.Select(x => x.Priority));
        Assert.Contains(rules, x => x.Description == "Cell Value between 1 and 5" && x.CellRanges == "B2:B4" && x.CellCount == 3);
        Assert.Contains(rules, x => x.Description == "=$B2>15" && x.Formulas.SequenceEqual(["=$B2>15"]));
    }

    [Fact]
    public void Pictures_ReadTypeAndPlace()
    {
        var result = TestWorkbook.Analyze(wb =>
        {
            var sheet = wb.CreateSheet("Data");
            var index = wb.AddPicture(Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAABkAAAAZCAYAAADE6YVjAAAAGUlEQVR42u3BAQ0AAADCoPdPbQ8HFAAANwYJ3QABlXbLMAAAAABJRU5ErkJggg=="), PictureType.PNG);
            // The anchor runs from column 1, row 1 (B2) to column 3, row 4. Only the start of the
            // reported range is asserted.
            var anchor = new XSSFClientAnchor(0, 0, 0, 0, 1, 1, 3, 4);
            ((XSSFDrawing)sheet.CreateDrawingPatriarch()).CreatePicture(anchor, index);
        });

        var picture = Assert.Single(result.Pictures.Values);
        Assert.Equal(("Data", ImageType.Png), (picture.Worksheet, picture.ImageType));
        Assert.StartsWith("B2", picture.CellRange);
    }

    [Fact]
    public void PivotTables_ReadFieldsAndSource()
    {
        var result = TestWorkbook.Analyze(wb =>
        {
            BuildSalesData(wb);
            var report = (XSSFSheet)wb.CreateSheet("Report");
            // The pivot reads Data!A1:B4 and is placed at A3 on Report. Column 0 (Region) becomes
            // the row field, and the SUM of column 1 becomes the single value field.
            var pivot = report.CreatePivotTable(new AreaReference("A1:B4", NPOI.SS.SpreadsheetVersion.EXCEL2007), new CellReference("A3"), wb.GetSheet("Data"));
            pivot.AddRowLabel(0);
            pivot.AddColumnLabel(DataConsolidateFunction.SUM, 1);
        });

        var pivot = Assert.Single(result.PivotTables.Values);
        Assert.Equal("Report", pivot.Worksheet);
        Assert.Equal(["Region"], pivot.Rows);
        Assert.Single(pivot.Values);
        // The pivot's source on another sheet yields a reference from the pivot to the Data
        // worksheet.
        Assert.Contains(result.References, x => x.From == pivot && x.To is Worksheet { Name: "Data" });
    }

    [Fact]
    public void Charts_ReadTypeAndSeriesAndPointAtTheirData()
    {
        var result = TestWorkbook.Analyze(wb =>
        {
            BuildSalesData(wb);
            var data = wb.GetSheet("Data");
            var drawing = (XSSFDrawing)wb.CreateSheet("Report").CreateDrawingPatriarch();
            // The chart sits on Report and spans columns 0 to 6 and rows 0 to 12, while its series
            // read categories A2:A4 and values B2:B4 from Data.
            var chart = (XSSFChart)drawing.CreateChart(drawing.CreateAnchor(0, 0, 0, 0, 0, 0, 6, 12));
            var line = chart.ChartDataFactory.CreateLineChartData<string, double>();
            line.AddSeries(DataSources.FromStringCellRange(data, CellRangeAddress.ValueOf("A2:A4")),
                DataSources.FromNumericCellRange(data, CellRangeAddress.ValueOf("B2:B4"))).SetTitle("Amount");
            chart.Plot(line, chart.ChartAxisFactory.CreateCategoryAxis(AxisPosition.Bottom), chart.ChartAxisFactory.CreateValueAxis(AxisPosition.Left));
        });

        var chart = Assert.Single(result.Charts.Values);
        Assert.Equal((ChartType.Line, "Report"), (chart.Type, chart.Worksheet));
        // Series ranges come back sheet-qualified, absolute and with a leading "=".
        Assert.Equal("=Data!$B$2:$B$4", Assert.Single(chart.Series).YValues);
        // The data source is one range covering both the category and the value cells.
        Assert.Equal("=Data!$A$2:$B$4", chart.DataSource);
        Assert.Contains(result.References.OfType<ChartReference>(), x => x.To is Worksheet { Name: "Data" });
    }
}
