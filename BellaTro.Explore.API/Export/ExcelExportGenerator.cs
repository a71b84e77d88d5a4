/*
 * Builds an Aspose.Cells workbook that reports an AnalysisResult: an optional summary sheet, one
 * sheet for each kind of analysed object, and a References sheet listing which objects refer to
 * which. Generate creates the workbook and then calls the Generate* methods in a fixed order. Each
 * of those adds a sheet, resets _row, and writes through the shared _worksheet and _row fields,
 * mostly via AddTitle, AddTable and SetTable. The ExportRequest filters by object type and by
 * worksheet; a worksheet filter drops every column labelled Worksheet, so later column indexes
 * subtract WorksheetColumnShift. DetermineReferences stores each object's incoming references
 * while its row is written, and AddReferenceLink turns that count into a hyperlink into the
 * References sheet. Both must therefore run in the order that AddReferencesTable later replays.
 */
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using Aspose.Cells;
using Aspose.Cells.Charts;
using Aspose.Cells.Tables;
using BellaTro.Explore.API.Helpers;
using BellaTro.Explore.API.Models;
using BellaTro.Explore.Engine.Extensions;
using BellaTro.Explore.Engine.Utility;
using BellaTro.Explore.Model;
using BellaTro.Explore.Model.Objects;
using BellaTro.Explore.Model.References;
using Chart = BellaTro.Explore.Model.Objects.Chart;
using ConditionalFormatRule = BellaTro.Explore.Model.Objects.ConditionalFormatRule;
using Connection = BellaTro.Explore.Model.Objects.Connection;
using DataValidationRule = BellaTro.Explore.Model.Objects.DataValidationRule;
using DefinedName = BellaTro.Explore.Model.Objects.DefinedName;
using ExternalDatabase = BellaTro.Explore.Model.Objects.ExternalDatabase;
using ExternalFile = BellaTro.Explore.Model.Objects.ExternalFile;
using ExternalFolder = BellaTro.Explore.Model.Objects.ExternalFolder;
using ExternalWebsite = BellaTro.Explore.Model.Objects.ExternalWebsite;
using ExternalWorkbook = BellaTro.Explore.Model.Objects.ExternalWorkbook;
using IReference = BellaTro.Explore.Model.References.IReference;
using PivotTable = BellaTro.Explore.Model.Objects.PivotTable;
using Query = BellaTro.Explore.Model.Objects.Query;
using Table = BellaTro.Explore.Model.Objects.Table;
using UniqueFormula = BellaTro.Explore.Model.Objects.UniqueFormula;
using VbaModule = BellaTro.Explore.Model.Objects.VbaModule;
using VbaReference = BellaTro.Explore.Model.References.VbaReference;
using Worksheet = BellaTro.Explore.Model.Objects.Worksheet;
using Workbook = Aspose.Cells.Workbook;
using ChartType = Aspose.Cells.Charts.ChartType;

namespace BellaTro.Explore.API.Export
{
    /// <summary>
    /// Generates an Excel file based on the analysis result of a spreadsheet.
    /// </summary>
    public class ExcelExportGenerator
    {
        /// <summary>
        /// Analysis data read by every section; only the Result of the cache entry is kept.
        /// </summary>
        private readonly AnalysisResult _result;
        /// <summary>
        /// Filter settings: a null FilterObjectType means a full export with summary and References
        /// sheet, and a null FilterWorksheet means all worksheets are included.
        /// </summary>
        private readonly ExportRequest _exportRequest;

        /// <summary>
        /// Maps each counted object's Id to the list of references pointing at it, in the order
        /// DetermineReferences was called. AddReferencesTable flattens the values in that same
        /// order, so this order fixes the row layout of the References sheet. OrderedDictionary.Add
        /// throws on a duplicate key, so each object may be counted only once per export.
        /// </summary>
        private readonly OrderedDictionary _references = new();
        /// <summary>
        /// One-based Excel row that the next reference hyperlink points to. It starts at 4 because
        /// the References sheet has its title at row index 0, a blank row, its header at index 2
        /// and its first data row at index 3, which is Excel row 4.
        /// </summary>
        private int _referenceRow = 4;

        /// <summary>
        /// Null until InitializeWorkbook runs, hence the null-forgiving operators in the later
        /// methods.
        /// </summary>
        private Workbook? _workbook;
        /// <summary>
        /// Sheet currently being written; each Generate* method replaces it before calling the
        /// shared helpers.
        /// </summary>
        private Aspose.Cells.Worksheet? _worksheet;
        /// <summary>
        /// Zero-based index of the next row to write on _worksheet; the helpers advance it and each
        /// Generate* method resets it.
        /// </summary>
        private int _row;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExcelExportGenerator" /> class.
        /// </summary>
        /// <param name="analysisCacheEntry">Analysis result.</param>
        /// <param name="exportRequest">Export settings.</param>
        public ExcelExportGenerator(AnalysisCacheEntry analysisCacheEntry, ExportRequest exportRequest)
        {
            // Only the analysis result is kept; nothing else from the cache entry is used here.
            _result = analysisCacheEntry.Result;
            _exportRequest = exportRequest;
        }


        /// <summary>
        /// Generates the Excel file.
        /// </summary>
        /// <returns>
        /// Workbook.
        /// </returns>
        public Workbook Generate()
        {
            // Must run first, because every other method writes into _workbook.
            InitializeWorkbook();

            // Summary
            if (_exportRequest.FilterObjectType == null)
            {
                // Only a full export gets the summary sheet, which is then the first sheet
                // created.
                GenerateSummary();
            }
            // Worksheets
            else if (FilterObjectType("worksheets"))
            {
                // With a type filter of worksheets, the worksheet table gets its own sheet instead
                // of the summary. FilterObjectType("worksheets") is also true when no filter is
                // set, but the else keeps that case on the summary.
                GenerateWorksheets();
            }

            // Cells
            if (FilterObjectType("cells") && _result.TotalCells > 0)
            {
                // Sections run in this fixed order, which is also the order their references are
                // counted and therefore the order of rows on the References sheet. Each section is
                // written only when its type passes the filter and it has items, which is the same
                // count the summary uses to decide whether to link to it.
                GenerateCells();
            }

            // Charts
            if (FilterObjectType("charts") && _result.Charts.Count > 0)
            {
                GenerateCharts();
            }

            // Conditional Format Rules
            if (FilterObjectType("conditional-format-rules") && _result.ConditionalFormatRules.Count > 0)
            {
                GenerateConditionalFormatRules();
            }

            // Data Validation Rules
            if (FilterObjectType("data-validation-rules") && _result.DataValidationRules.Count > 0)
            {
                GenerateDataValidationRules();
            }

            // Defined Names
            if (FilterObjectType("defined-names") && _result.DefinedNames.Count > 0)
            {
                GenerateDefinedNames();
            }

            // External Sources
            if (FilterObjectType("external-sources") && _result.ExternalSources.Count > 0)
            {
                GenerateExternalSources();
            }

            // Formulas
            if (FilterObjectType("formulas") && _result.Formulas.Count > 0)
            {
                GenerateFormulas();
            }

            // Pictures
            if (FilterObjectType("pictures") && _result.Pictures.Count > 0)
            {
                GeneratePictures();
            }

            // Pivot tables
            if (FilterObjectType("pivot-tables") && _result.PivotTables.Count > 0)
            {
                GeneratePivotTables();
            }

            // Queries & connections
            if ((FilterObjectType("queries") || FilterObjectType("connections")) && (_result.Queries.Count > 0 || _result.Connections.Count > 0))
            {
                // Either type filter selects the combined sheet, and it is written when either
                // list has items; the sheet name itself depends on which filter was used.
                GenerateQueriesConnections();
            }

            // Tables
            if (FilterObjectType("tables") && _result.Tables.Count > 0)
            {
                GenerateTables();
            }

            // VBA Modules
            if (FilterObjectType("vba-modules") && _result.VbaModules.Count > 0)
            {
                GenerateVbaModules();
            }

            // References
            if (_exportRequest.FilterObjectType == null && _result.TotalReferences > 0)
            {
                // Written last, after every section has filled _references and advanced
                // _referenceRow through AddReferenceLink. It is written only without a type
                // filter, the same case in which those hyperlinks are created.
                GenerateReferences();
            }

            // Makes the first sheet added the one shown on opening: Summary on a full export,
            // otherwise the first section sheet.
            _workbook!.Worksheets.ActiveSheetIndex = 0;

            return _workbook;
        }

        /// <summary>
        /// Sets up the workbook it default values.
        /// </summary>
        private void InitializeWorkbook()
        {
            _workbook = new Workbook();
            // A new Workbook comes with a default sheet; clearing it makes the first sheet added
            // by a section index 0.
            _workbook.Worksheets.Clear();
            // Calibri 11 becomes the workbook default, used by every cell that gets no other font.
            Style defaultStyle = _workbook.CreateStyle();
            defaultStyle.Font.Name = "Calibri";
            defaultStyle.Font.Size = 11;
            _workbook.DefaultStyle = defaultStyle;
            // With this off, a string value that starts with a single quote keeps the quote as
            // text instead of becoming a quote-prefix style. This matters for locations such as
            // quoted sheet names that are written as values.
            _workbook.Settings.QuotePrefixToStyle = false;
        }

        /// <summary>
        /// Determines whether an object type must be included.
        /// </summary>
        /// <param name="objectType">Object type to check.</param>
        /// <returns>
        /// <c>true</c> if the object type must be included; otherwise, <c>false</c>.
        /// </returns>
        private bool FilterObjectType(string objectType) => _exportRequest.FilterObjectType == null || _exportRequest.FilterObjectType == objectType;

        /// <summary>
        /// Determines whether an object that belongs to a worksheet must be included.
        /// </summary>
        /// <param name="worksheet">Worksheet to check.</param>
        /// <returns>
        /// <c>true</c> if the object that belongs to the worksheet must be included; otherwise, <c>false</c>.
        /// </returns>
        private bool FilterWorksheet(string worksheet) => _exportRequest.FilterWorksheet == null || _exportRequest.FilterWorksheet == worksheet;

        /// <summary>
        /// The number of columns that a table's later columns move left by when a worksheet filter removes its worksheet column.
        /// </summary>
        private int WorksheetColumnShift => _exportRequest.FilterWorksheet != null ? 1 : 0;

        /// <summary>
        /// Saves the generated Excel file to the path.
        /// </summary>
        /// <param name="path">Path to save file to.</param>
        public void Save(string path)
        {
            // Requires Generate to have run; before that, _workbook is still null.
            _workbook!.Save(path);
        }

        /// <summary>
        /// Generates the summary with the file information and basic statistics.
        /// </summary>
        private void GenerateSummary()
        {
            // On a full export this is always the first sheet created.
            _worksheet = _workbook!.Worksheets.Add("Summary");
            // Starting at row index 1 leaves the top row empty above the header.
            _row = 1;

            // The three blocks stack vertically, and each one advances _row past itself and a
            // blank gap.
            AddHeader();
            AddFileInfo();
            AddStatistics();

            // Add table with all worksheets
            int rowStart;
            // rowStart receives the header row of the worksheet table so it can repeat as the
            // print title row.
            AddWorksheetsTable(out rowStart);
            SetPrintSettings(PaperSizeType.PaperA4, PageOrientationType.Portrait, rowStart);

            _worksheet.IsGridlinesVisible = false;
        }

        /// <summary>
        /// Adds the analysis header that contains the logo of BellaTro and current date.
        /// </summary>
        private void AddHeader()
        {
            // Styles are built on each call and assigned with SetStyle, which replaces the whole
            // style of the target cell.
            Style headerFontBold = _workbook!.CreateStyle();
            headerFontBold.Font.Color = ExcelExportConstants.ColorGreen;
            headerFontBold.Font.IsBold = true;
            headerFontBold.Font.Size = 12;

            Style headerFontDate = _workbook!.CreateStyle();
            headerFontDate.Font.Color = ExcelExportConstants.ColorGray;
            headerFontDate.Custom = ExcelExportConstants.NumberFormatDate;
            headerFontDate.HorizontalAlignment = TextAlignmentType.Right;

            // The logo image is read from an embedded resource and anchored at column 1 of the
            // current row, next to the title in column 2.
            Stream imgLogoStream = FileHelper.GetEmbeddedFile(ExcelExportConstants.ImagePathLogo);
            _worksheet!.Pictures.Add(_row, 1, imgLogoStream, 25, 25);
            _worksheet.Cells[_row, 2].Value = "Analysis Result".ToUpper();
            _worksheet.Cells[_row, 2].SetStyle(headerFontBold);

            _row++;

            // The export time is stored as a DateTime and shown through the date number format set
            // above.
            _worksheet.Cells[_row, 2].Value = DateTime.Now;
            _worksheet.Cells[_row, 2].SetStyle(headerFontDate);

            // Skips one blank row before the file information.
            _row += 2;
        }

        /// <summary>
        /// Adds the file information of the analyzed spreadsheet.
        /// </summary>
        private void AddFileInfo()
        {
            Style fileFontValue = _workbook!.CreateStyle();
            fileFontValue.Font.Color = ExcelExportConstants.ColorOrange;
            fileFontValue.Font.Size = 12;

            Style fileFontValueDate = _workbook!.CreateStyle();
            fileFontValueDate.Custom = ExcelExportConstants.NumberFormatDate;

            Style fileFontNameBold = _workbook!.CreateStyle();
            fileFontNameBold.Font.IsBold = true;

            Style fileHorizontalAlignment = _workbook!.CreateStyle();
            fileHorizontalAlignment.HorizontalAlignment = TextAlignmentType.Right;

            // rowStart and the later rowEnd bracket the five label rows, so the bold labels and
            // right alignment can be applied to whole column ranges at once.
            int rowStart = _row;

            _worksheet!.Cells[_row, 1].Value = "File name";
            _worksheet.Cells[_row, 2].Value = _result.Workbook.FileName;
            _worksheet.Cells[_row, 2].SetStyle(fileFontValue);
            _row++;

            _worksheet.Cells[_row, 1].Value = "File size";
            // The file size is written as text from BytesFormatter with two decimals, not as a
            // number.
            _worksheet.Cells[_row, 2].Value = BytesFormatter.ToString(_result.Workbook.FileSizeBytes, 2);
            _row++;

            _worksheet.Cells[_row, 1].Value = "Last modified";
            _worksheet.Cells[_row, 2].Value = _result.Workbook.Properties.LastModified;
            _worksheet.Cells[_row, 2].SetStyle(fileFontValueDate);
            _row++;

            _worksheet.Cells[_row, 1].Value = "Last modified by";
            _worksheet.Cells[_row, 2].Value = _result.Workbook.Properties.LastModifiedBy;
            _row++;

            _worksheet.Cells[_row, 1].Value = "Number of worksheets";
            _worksheet.Cells[_row, 2].Value = _result.TotalWorksheets;
            _row++;

            int rowEnd = _row - 1;

            // ApplyStyle with a StyleFlag changes only the flagged property, so the orange file
            // name and the date format set above survive; SetStyle would replace them.
            _worksheet.CellRange(rowStart, 1, rowEnd, 1).ApplyStyle(fileFontNameBold, new StyleFlag { FontBold = true });
            _worksheet.CellRange(rowStart, 2, rowEnd, 2).ApplyStyle(fileHorizontalAlignment, new StyleFlag { HorizontalAlignment = true });

            // Leaves one blank row before the statistics.
            _row++;
        }

        /// <summary>
        /// Adds the statistics of the analyzed spreadsheet.
        /// </summary>
        private void AddStatistics()
        {
            Style statFont = _workbook!.CreateStyle();
            statFont.Font.Color = ExcelExportConstants.ColorGreen;
            statFont.Font.IsBold = true;

            // Builds on the built-in Hyperlink style, then sets the color, right alignment and
            // thousand-separator format for linked counts.
            Style statTotal = _workbook!.CreateBuiltinStyle(BuiltinStyleType.Hyperlink);
            statTotal.Font.Color = ExcelExportConstants.ColorHyperlink;
            statTotal.HorizontalAlignment = TextAlignmentType.Right;
            statTotal.Custom = ExcelExportConstants.NumberFormatThousandSeparator;

            // Counts of zero get this unlinked style with the NumberOrDash format instead.
            Style statTotalStripe = _workbook!.CreateStyle();
            statTotalStripe.HorizontalAlignment = TextAlignmentType.Right;
            statTotalStripe.Custom = ExcelExportConstants.NumberFormatNumberOrDash;

            int rowStart = _row;

            (string Label, int Count, string Hyperlink)[] labels =
            [
                ("Cells", _result.TotalCells, "Cells!A1"),
                ("Charts", _result.Charts.Count, "Charts!A1"),
                ("Conditional Format Rules", _result.ConditionalFormatRules.Count, "'Conditional Format Rules'!A1"),
                ("Data Validation Rules", _result.DataValidationRules.Count, "'Data Validation Rules'!A1"),
                ("Defined Names", _result.DefinedNames.Count, "'Defined Names'!A1"),
                ("External Sources", _result.ExternalSources.Count, "'External Sources'!A1"),
                ("Formulas", _result.Formulas.Count, "Formulas!A1"),
                ("Pictures", _result.Pictures.Count, "Pictures!A1"),
                ("Pivot Tables", _result.PivotTables.Count, "'Pivot Tables'!A1"),
                ("Queries & Connections", _result.Queries.Count + _result.Connections.Count, "'Queries & Connections'!A1"),
                ("Tables", _result.Tables.Count, "Tables!A1"),
                ("VBA Modules", _result.VbaModules.Count, "'VBA Modules'!A1")
            ];

            // Each entry is a label, its count and an internal link target. The targets must match
            // the sheet names the Generate* methods create, and they are quoted where the sheet
            // name contains spaces or an ampersand.
            foreach ((string label, int count, string hyperlink) in labels)
            {
                _worksheet!.Cells[_row, 1].Value = label;
                _worksheet.Cells[_row, 2].Value = count;

                // A link is added only for a positive count, which is the same condition under
                // which Generate writes the target sheet.
                if (count > 0)
                {
                    _worksheet.Hyperlinks.Add(_row, 2, 1, 1, hyperlink);
                    _worksheet.Cells[_row, 2].SetStyle(statTotal);
                }
                else
                {
                    _worksheet.Cells[_row, 2].SetStyle(statTotalStripe);
                }

                _row++;
            }

            int rowEnd = _row - 1;

            // SetStyle on the range replaces the label cells' style with the green bold font.
            _worksheet!.CellRange(rowStart, 1, rowEnd, 1).SetStyle(statFont);

            // Two blank rows separate the statistics from the worksheet table.
            _row += 2;
        }

        /// <summary>
        /// Adds the worksheet table with statistics per spreadsheet worksheet.
        /// </summary>
        /// <param name="rowStart">Row where the worksheet table starts.</param>
        private void AddWorksheetsTable(out int rowStart)
        {
            // rowStart is the header row; callers use it for print titles.
            rowStart = _row;

            // Number formats from ExcelExportConstants for the Visibility, Protection and count
            // cells of each worksheet row.
            Style cellFontName = _workbook!.CreateStyle();
            cellFontName.Custom = ExcelExportConstants.NumberFormatWorksheetVisibility;

            Style cellFontLocked = _workbook!.CreateStyle();
            cellFontLocked.Custom = ExcelExportConstants.NumberFormatWorksheetProtection;

            Style cellFontNumber = _workbook!.CreateStyle();
            cellFontNumber.Custom = ExcelExportConstants.NumberFormatThousandSeparator;

            // Set column size for worksheets table
            _worksheet!.Cells.Columns[0].Width = 5;
            // Fixed widths for columns 0 to 7. This table is written directly rather than through
            // AddTable, so the AddTable width logic and Worksheet-column removal do not apply.
            _worksheet.Cells.Columns[1].Width = 35;
            _worksheet.Cells.Columns[2].Width = 20;
            _worksheet.Cells.Columns[3].Width = 23;
            _worksheet.Cells.Columns[4].Width = 20;
            _worksheet.Cells.Columns[5].Width = 13;
            _worksheet.Cells.Columns[6].Width = 13;
            _worksheet.Cells.Columns[7].Width = 13;

            // The header row uses fixed columns, so a worksheet filter does not remove the
            // Worksheet column here and every worksheet is listed.
            _worksheet.Cells[_row, 0].Value = "#";
            _worksheet.Cells[_row, 1].Value = "Worksheet";
            _worksheet.Cells[_row, 2].Value = "Visibility";
            _worksheet.Cells[_row, 3].Value = "Protection";
            _worksheet.Cells[_row, 4].Value = "Input / output";
            _worksheet.Cells[_row, 5].Value = "Cells";
            _worksheet.Cells[_row, 6].Value = "Formulas";
            _worksheet.Cells[_row, 7].Value = "References";

            _row++;

            // Rows follow the worksheet Index, and the # column shows it one-based, so Index 0
            // appears as 1.
            foreach (Worksheet worksheet in _result.Worksheets.Values.OrderBy(x => x.Index))
            {
                _worksheet.Cells[_row, 0].Value = worksheet.Index + 1;
                _worksheet.Cells[_row, 1].Value = worksheet.Name;
                _worksheet.Cells[_row, 2].Value = ExcelExportHelpers.ToFormattedText(worksheet.Visibility);
                _worksheet.Cells[_row, 3].Value = ExcelExportHelpers.ToFormattedText(worksheet.Protection);
                // Patterns are tried top down: both flags true gives Input & output, then either
                // flag alone gives Input or Output, and neither gives None.
                _worksheet.Cells[_row, 4].Value = worksheet switch
                {
                    { IsInput: true, IsOutput: true } => "Input & output",
                    { IsInput: true } => "Input",
                    { IsOutput: true } => "Output",
                    _ => "None"
                };
                _worksheet.Cells[_row, 5].Value = worksheet.CellInfo.TotalCellCount;
                _worksheet.Cells[_row, 6].Value = worksheet.Formulas.Count;
                // DetermineReferences counts the worksheet's incoming references and queues them
                // in _references. AddReferenceLink below reads that count back from the cell, so
                // the two must stay paired in this order.
                _worksheet.Cells[_row, 7].Value = DetermineReferences(worksheet);

                _worksheet.Cells[_row, 2].SetStyle(cellFontName);
                _worksheet.Cells[_row, 3].SetStyle(cellFontLocked);
                // Covers the Cells and Formulas columns, 5 and 6, of this row only.
                _worksheet.CellRange(_row, 5, _row, 6).SetStyle(cellFontNumber);
                AddReferenceLink(_row, 7);

                _row++;
            }

            int rowEnd = _row - 1;
            // Wraps the header row through the last data row, columns 0 to 7, as an Excel table.
            // With no worksheets, rowEnd equals rowStart and only the header is covered.
            ListObject table = SetTable("TableWorksheets", rowStart, 0, rowEnd, 7);
            // Turns on the table style's first-column emphasis for the # column.
            table.ShowTableStyleFirstColumn = true;
        }

        /// <summary>
        /// Generates the sheet with all cells of the spreadsheet.
        /// </summary>
        private void GenerateCells()
        {
            // Each section adds its own sheet and restarts at row 0.
            _worksheet = _workbook!.Worksheets.Add("Cells");
            _row = 0;

            Style numberStyle = _workbook!.CreateStyle();
            numberStyle.Custom = ExcelExportConstants.NumberFormatThousandSeparator;

            AddTitle("Cells");

            (int Width, string Label, Func<Worksheet, object?> Value)[] columns =
            [
                (35, "Worksheet", worksheet => worksheet.Name),
                (15, "Data cells", worksheet => worksheet.CellInfo.DataCellCount),
                (15, "Formula cells", worksheet => worksheet.CellInfo.FormulaCellCount),
                (15, null!, _ => null),
                (35, "Worksheet", worksheet => worksheet.Name),
                (15, "Number cells", worksheet => worksheet.CellInfo.NumericCellCount),
                (15, "Text cells", worksheet => worksheet.CellInfo.TextCellCount),
                (15, "Date/time cells", worksheet => worksheet.CellInfo.DateTimeCellCount),
                (15, "Boolean cells", worksheet => worksheet.CellInfo.BooleanCellCount),
                (15, "Error cells", worksheet => worksheet.CellInfo.ErrorCellCount)
            ];

            // Only worksheets that pass the worksheet filter, in Index order. The column array
            // lays out two tables side by side: columns 0 to 2, an unlabelled spacer at 3, then 4
            // to 9, and each table starts with a Worksheet column.
            IEnumerable<Worksheet> worksheets = _result.Worksheets.Values.Where(x => FilterWorksheet(x.Name)).OrderBy(x => x.Index);

            (int rowStart, int rowEnd) = AddTable(null, columns, worksheets);

            // With a worksheet filter, AddTable removed both Worksheet columns, so positions
            // before the spacer move left by one and positions after it by two. Without a filter,
            // TableCells1 spans 0 to 2 and TableCells2 spans 4 to 9. With a filter, Data and
            // Formula cells are at 0 and 1, the spacer is at 2, and TableCells2 spans 3 to 7.
            int shift = WorksheetColumnShift;
            // rowEnd + 1 is the totals row that appears once ShowTotals is set, so the
            // thousand-separator format covers the sums too.
            _worksheet.CellRange(rowStart, 1 - shift, rowEnd + 1, 2 - shift).SetStyle(numberStyle);
            _worksheet.CellRange(rowStart, 5 - 2 * shift, rowEnd + 1, 9 - 2 * shift).SetStyle(numberStyle);
            // AddTable got no table name, so both Excel tables are created here over their own
            // column spans.
            ListObject tableAmount = SetTable("TableCells1", rowStart, 0, rowEnd, 2 - shift);
            tableAmount.ShowTotals = true;
            // ListColumns indexes count from each table's first column, so Data cells is list
            // column 1 without a filter and 0 with one.
            tableAmount.ListColumns[1 - shift].TotalsCalculation = TotalsCalculation.Sum;
            tableAmount.ListColumns[2 - shift].TotalsCalculation = TotalsCalculation.Sum;

            ListObject tableType = SetTable("TableCells2", rowStart, 4 - shift, rowEnd, 9 - 2 * shift);
            tableType.ShowTotals = true;
            // Number cells through Error cells are list columns 1 to 5 of TableCells2, or 0 to 4
            // once its Worksheet column is gone.
            tableType.ListColumns[1 - shift].TotalsCalculation = TotalsCalculation.Sum;
            tableType.ListColumns[2 - shift].TotalsCalculation = TotalsCalculation.Sum;
            tableType.ListColumns[3 - shift].TotalsCalculation = TotalsCalculation.Sum;
            tableType.ListColumns[4 - shift].TotalsCalculation = TotalsCalculation.Sum;
            tableType.ListColumns[5 - shift].TotalsCalculation = TotalsCalculation.Sum;

            // After AddTable, _row sits on the totals row; adding 3 leaves two blank rows before
            // the charts.
            _row += 3;
            // Bar chart anchored over 13 rows in columns 0 to 3.
            int chartIndex = _worksheet.Charts.Add(ChartType.Bar, _row, 0, _row + 12, 3);
            Aspose.Cells.Charts.Chart chart = _worksheet.Charts[chartIndex];

            // The series and categories are structured references to the totals and header rows of
            // TableCells1. They depend on the table name and on the exact labels Data cells and
            // Formula cells, and renaming either breaks the chart.
            int seriesIndex = chart.NSeries.Add("=TableCells1[[#Totals],[Data cells]:[Formula cells]]", false);
            chart.NSeries[seriesIndex].XValues = "=TableCells1[[#Headers],[Data cells]:[Formula cells]]";
            chart.ShowLegend = false;
            chart.CategoryAxis.IsPlotOrderReversed = true;
            chart.CategoryAxis.CrossType = CrossType.Maximum;

            // Pie chart beside the bar chart, on the same rows, in columns 4 to 7.
            int chartIndex2 = _worksheet.Charts.Add(ChartType.Pie, _row, 4, _row + 12, 7);
            Aspose.Cells.Charts.Chart chart2 = _worksheet.Charts[chartIndex2];

            // Same dependency on TableCells2 and on its labels from Number cells to Error cells.
            int seriesIndex2 = chart2.NSeries.Add("=TableCells2[[#Totals],[Number cells]:[Error cells]]", false);
            chart2.NSeries[seriesIndex2].XValues = "=TableCells2[[#Headers],[Number cells]:[Error cells]]";
            chart2.ShowLegend = true;
            chart2.Legend.Position = LegendPositionType.Right;
        }

        /// <summary>
        /// Generates the sheet with all charts.
        /// </summary>
        private void GenerateCharts()
        {
            _worksheet = _workbook!.Worksheets.Add("Charts");
            _row = 0;

            AddTitle("Charts");

            (int Width, string Label, Func<Chart, object?> Value)[] columns =
            [
                (35, "Name", chart => chart.Name),
                (35, "Worksheet", chart => chart.Worksheet),
                (15, "Cell range", chart => chart.CellRange),
                (30, "Type", chart => chart.Subtype),
                (60, "Data source", chart => chart.DataSource)
            ];

            // Charts are filtered by worksheet name but kept in dictionary order.
            IEnumerable<Chart> charts = _result.Charts.Values.Where(x => FilterWorksheet(x.Worksheet));

            // isLocked writes a marker after each row and limits the print area to the table
            // columns; see AddTable and SetPrintSettings.
            AddTable("TableCharts", columns, charts, isLocked: true);
        }

        /// <summary>
        /// Generates the sheet with all conditional format rules.
        /// </summary>
        private void GenerateConditionalFormatRules()
        {
            _worksheet = _workbook!.Worksheets.Add("Conditional Format Rules");
            _row = 0;

            AddTitle("Conditional Format Rules");

            (int Width, string Label, Func<ConditionalFormatRule, object?> Value)[] columns =
            [
                (35, "Worksheet", conditionalFormatRule => conditionalFormatRule.Worksheet),
                (60, "Rule", conditionalFormatRule => conditionalFormatRule.Description),
                (35, "Applies to", conditionalFormatRule => conditionalFormatRule.CellRanges.Replace(", ", ", \n")),
                (15, "Priority", conditionalFormatRule => conditionalFormatRule.Priority),
                (15, "Stop if true", conditionalFormatRule => conditionalFormatRule.StopIfTrue)
            ];

            // Ordered by worksheet name with the natural comparer, then by ascending Priority
            // within a worksheet. The Applies to column puts each range on its own line by adding
            // a line break after every comma and space.
            IEnumerable<ConditionalFormatRule> conditionalFormatRules = _result.ConditionalFormatRules.Values
                .Where(x => FilterWorksheet(x.Worksheet))
                .OrderBy(x => x.Worksheet, NaturalStringComparer.Instance)
                .ThenBy(x => x.Priority);

            // Not locked, so rows get no marker and the print area is left unset.
            AddTable("TableConditionalFormatRules", columns, conditionalFormatRules, isLocked: false);
        }

        /// <summary>
        /// Generates the sheet with all data validation rules.
        /// </summary>
        private void GenerateDataValidationRules()
        {
            _worksheet = _workbook!.Worksheets.Add("Data Validation Rules");
            _row = 0;

            AddTitle("Data Validation Rules");

            (int Width, string Label, Func<DataValidationRule, object?> Value)[] columns =
            [
                (35, "Worksheet", dataValidationRule => dataValidationRule.Worksheet),
                (15, "Type", dataValidationRule => ExcelExportHelpers.ToFormattedText(dataValidationRule.Type)),
                (60, "Rule", dataValidationRule => dataValidationRule.Description),
                (15, "Applies to", dataValidationRule => ExcelExportHelpers.TruncateText(dataValidationRule.CellRanges.Replace(", ", ", \n"), ExcelExportConstants.CellValueMaxLength)),
                (15, "Ignore blank", dataValidationRule => dataValidationRule.IgnoreBlankCells)
            ];

            // Applies to is split into lines as for conditional format rules and then cut to
            // CellValueMaxLength by TruncateText. This sheet keeps dictionary order.
            IEnumerable<DataValidationRule> dataValidationRules = _result.DataValidationRules.Values.Where(x => FilterWorksheet(x.Worksheet));

            AddTable("TableDataValidationRules", columns, dataValidationRules, isLocked: false);
        }

        /// <summary>
        /// Generates the sheet with all defined names.
        /// </summary>
        private void GenerateDefinedNames()
        {
            _worksheet = _workbook!.Worksheets.Add("Defined Names");
            _row = 0;

            // Gray font that marks hidden names. It is later applied by font color only, so the
            // other styling of the row stays.
            Style hiddenFontGray = _workbook!.CreateStyle();
            hiddenFontGray.Font.Color = ExcelExportConstants.ColorGray;

            Style hiddenHorizontalAlignment = _workbook!.CreateStyle();
            hiddenHorizontalAlignment.HorizontalAlignment = TextAlignmentType.Right;

            AddTitle("Defined Names");

            (int Width, string Label, Func<DefinedName, object?> Value)[] columns =
            [
                (35, "Name", definedName => definedName.Name),
                (60, "Formula", definedName => definedName.Formula),
                (60, "Value", definedName => definedName.Value),
                (35, "Worksheet", definedName => definedName.Worksheet),
                (15, "References", definedName => DetermineReferences(definedName))
            ];

            // Visible names come first, since false sorts before true, then names are ordered by
            // name.
            IEnumerable<DefinedName> definedNames = _result.DefinedNames.Values
                .Where(x => FilterWorksheet(x.Worksheet))
                .OrderBy(x => x.IsHidden)
                .ThenBy(x => x.Name);

            // Runs after the row's values are written and before _row advances, so _row still
            // points at this row.
            Action<DefinedName> callback = definedName =>
            {
                // The Value column stays at index 2 with or without a worksheet filter, because
                // the Worksheet column comes after it. SetStyle replaces this cell's style, so it
                // must run before the gray font is merged in.
                _worksheet.Cells[_row, 2].SetStyle(hiddenHorizontalAlignment);

                if (definedName.IsHidden)
                {
                    // The row span ends at the References column: index 4, or 3 when the Worksheet
                    // column was removed.
                    _worksheet.CellRange(_row, 0, _row, 4 - WorksheetColumnShift).ApplyStyle(hiddenFontGray, new StyleFlag { FontColor = true });
                }

                // Reads the count DetermineReferences wrote into the References cell and links it
                // to the matching rows of the References sheet.
                AddReferenceLink(_row, 4 - WorksheetColumnShift);
            };

            (int rowStart, int rowEnd) = AddTable("TableDefinedNames", columns, definedNames, callback);

            // Adds one error-check option that turns off Excel's number-stored-as-text warning for
            // column 2, the Value column, from the header row to the last name.
            ErrorCheckOption options = _worksheet.ErrorCheckOptions[_worksheet.ErrorCheckOptions.Add()];
            options.SetErrorCheck(ErrorCheckType.TextNumber, false);
            options.AddRange(CellArea.CreateCellArea(rowStart, 2, rowEnd, 2));
        }

        /// <summary>
        /// Generates the sheet with all external sources.
        /// </summary>
        private void GenerateExternalSources()
        {
            _worksheet = _workbook!.Worksheets.Add("External Sources");
            _row = 0;

            // Each kind of external source is picked out by type and sorted by its main
            // identifier; the worksheet filter is not applied to any of them.
            IEnumerable<ExternalDatabase> externalDatabases = _result.ExternalSources.Values.OfType<ExternalDatabase>().OrderBy(x => x.Server);
            IEnumerable<ExternalFile> externalFiles = _result.ExternalSources.Values.OfType<ExternalFile>().OrderBy(x => x.FullPath);
            IEnumerable<ExternalFolder> externalFolders = _result.ExternalSources.Values.OfType<ExternalFolder>().OrderBy(x => x.FullPath);
            IEnumerable<ExternalWebsite> externalWebsites = _result.ExternalSources.Values.OfType<ExternalWebsite>().OrderBy(x => x.Url);
            IEnumerable<ExternalWorkbook> externalWorkbooks = _result.ExternalSources.Values.OfType<ExternalWorkbook>().OrderBy(x => x.FileName);

            // Each non-empty kind gets a title and a table stacked below the previous one. The
            // References column is index 2 in all five, because these tables have no Worksheet
            // column to remove.
            if (externalDatabases.Any())
            {
                AddTitle("Databases");

                (int Width, string Label, Func<ExternalDatabase, object?> Value)[] columns =
                [
                    (35, "Type", externalDatabase => externalDatabase.DatabaseType),
                    (100, "Server, database", externalDatabase => externalDatabase.Server + (externalDatabase.Database != null ? ", " + externalDatabase.Database : "")),
                    (15, "References", externalDatabase => DetermineReferences(externalDatabase))
                ];

                // The callback adds the link for each row right after the column values, including
                // the DetermineReferences count in column 2, were written.
                AddTable("TableExternalDatabases", columns, externalDatabases, _ => AddReferenceLink(_row, 2));
                // AddTable leaves _row just below the last row; two more rows leave a gap before
                // the next title.
                _row += 2;
            }

            if (externalFiles.Any())
            {
                AddTitle("Files");

                (int Width, string Label, Func<ExternalFile, object?> Value)[] columns =
                [
                    (35, "Name", externalFile => externalFile.FileName),
                    (100, "Path", externalFile => externalFile.FullPath),
                    (15, "References", externalFile => DetermineReferences(externalFile))
                ];

                AddTable("TableExternalFiles", columns, externalFiles, _ => AddReferenceLink(_row, 2));
                _row += 2;
            }

            if (externalFolders.Any())
            {
                AddTitle("Folders");

                (int Width, string Label, Func<ExternalFolder, object?> Value)[] columns =
                [
                    (35, "Name", externalFolder => externalFolder.FolderName),
                    (100, "Path", externalFolder => externalFolder.FullPath),
                    (15, "References", externalFolder => DetermineReferences(externalFolder))
                ];

                AddTable("TableExternalFolders", columns, externalFolders, _ => AddReferenceLink(_row, 2));
                _row += 2;
            }

            if (externalWebsites.Any())
            {
                AddTitle("Websites");

                (int Width, string Label, Func<ExternalWebsite, object?> Value)[] columns =
                [
                    (35, "Name", externalWebsite => externalWebsite.HostName),
                    (100, "URL", externalWebsite => externalWebsite.Url),
                    (15, "References", externalWebsite => DetermineReferences(externalWebsite))
                ];

                AddTable("TableExternalWebsites", columns, externalWebsites, _ => AddReferenceLink(_row, 2));
                _row += 2;
            }

            if (externalWorkbooks.Any())
            {
                AddTitle("Workbook Links");

                (int Width, string Label, Func<ExternalWorkbook, object?> Value)[] columns =
                [
                    (35, "Workbook", externalWorkbook => externalWorkbook.FileName),
                    (100, "Path", externalWorkbook => externalWorkbook.FullPath),
                    (15, "References", externalWorkbook => DetermineReferences(externalWorkbook))
                ];

                AddTable("TableExternalWorkbooks", columns, externalWorkbooks, _ => AddReferenceLink(_row, 2));
                _row += 2;
            }
        }

        /// <summary>
        /// Generates the sheet with all formulas.
        /// </summary>
        private void GenerateFormulas()
        {
            _worksheet = _workbook!.Worksheets.Add("Formulas");
            _row = 0;

            AddTitle("Formulas");

            (int Width, string Label, Func<UniqueFormula, object?> Value)[] columns =
            [
                (35, "Worksheet", formula => formula.Worksheet),
                (15, "Cell range", formula => formula.CellRange),
                (100, "Formula", formula => formula.Formula),
                (10, "Cells", formula => formula.FormulaCount)
            ];

            // Formulas have no References column, so no references are counted for them here.
            IEnumerable<UniqueFormula> formulas = _result.Formulas.Values.Where(x => FilterWorksheet(x.Worksheet));

            // No callback and no locking: a plain table whose header repeats on printed pages.
            AddTable("TableFormulas", columns, formulas);
        }

        /// <summary>
        /// Generates the sheet with all pictures.
        /// </summary>
        private void GeneratePictures()
        {
            _worksheet = _workbook!.Worksheets.Add("Pictures");
            _row = 0;

            AddTitle("Pictures");

            (int Width, string Label, Func<Picture, object?> Value)[] columns =
            [
                (35, "Name", picture => picture.Name),
                (35, "Worksheet", picture => picture.Worksheet),
                (15, "Cell range", picture => picture.CellRange),
                (10, "Type", picture => picture.ImageType.ToString().ToLower()),
                (15, "Size", picture => $"{picture.WidthCm:F1} × {picture.HeightCm:F1} cm"),
                (60, "Source", picture => picture.Source)
            ];

            // Size shows one decimal per dimension, so 4.0 by 2.54 cm becomes 4.0 × 2.5 cm. Type
            // is the image type's text in lower case.
            IEnumerable<Picture> pictures = _result.Pictures.Values.Where(x => FilterWorksheet(x.Worksheet));

            AddTable("TablePictures", columns, pictures, isLocked: true);
        }

        /// <summary>
        /// Generates the sheet with all pivot tables.
        /// </summary>
        private void GeneratePivotTables()
        {
            _worksheet = _workbook!.Worksheets.Add("Pivot Tables");
            _row = 0;

            // Date number format, applied to each row's Last refreshed cell in the callback.
            Style textStyle = _workbook!.CreateStyle();
            textStyle.Custom = ExcelExportConstants.NumberFormatDate;

            AddTitle("Pivot Tables");

            (int Width, string Label, Func<PivotTable, object?> Value)[] columns =
            [
                (35, "Name", pivotTable => pivotTable.Name),
                (35, "Worksheet", pivotTable => pivotTable.Worksheet),
                (15, "Cell range", pivotTable => pivotTable.CellRange),
                (20, "Last refreshed", pivotTable => pivotTable.LastRefreshed),
                (60, "Data source", pivotTable => pivotTable.ExternalSource ?? pivotTable.DataSource),
                (15, "References", pivotTable => DetermineReferences(pivotTable))
            ];

            IEnumerable<PivotTable> pivotTables = _result.PivotTables.Values.Where(x => FilterWorksheet(x.Worksheet));

            // Last refreshed is column 3 and References is column 5. Both move left by one when
            // the Worksheet column at index 1 is removed. Data source prefers ExternalSource over
            // DataSource.
            Action<PivotTable> callback = _ =>
            {
                _worksheet.Cells[_row, 3 - WorksheetColumnShift].SetStyle(textStyle);
                AddReferenceLink(_row, 5 - WorksheetColumnShift);
            };

            AddTable("TablePivotTables", columns, pivotTables, callback);
        }

        /// <summary>
        /// Generates the sheet with all queries and external connections.
        /// </summary>
        private void GenerateQueriesConnections()
        {
            // The sheet name follows the type filter: a single-type filter names the sheet after
            // that type, otherwise it gets the combined name that the summary link targets.
            _worksheet = _workbook!.Worksheets.Add(_exportRequest.FilterObjectType switch
            {
                "queries" => "Queries",
                "connections" => "Connections",
                _ => "Queries & Connections"
            });

            _row = 0;

            Style connectionFontGray = _workbook!.CreateStyle();
            connectionFontGray.Font.Color = ExcelExportConstants.ColorGray;

            // Both sections are written whenever their list has items, whichever of the two filter
            // values selected this sheet; neither uses the worksheet filter.
            if (_result.Queries.Any())
            {
                AddTitle("Queries");

                (int Width, string Label, Func<Query, object?> Value)[] columns =
                [
                    (35, "Name", query => query.Name),
                    (25, "Type", query => query.QueryType.ToString()),
                    (100, nameof(Query.PowerQuery), query => query.PowerQueryParameterValue ?? query.PowerQuery),
                    (15, "References", query => DetermineReferences(query))
                ];

                IEnumerable<Query> queries = _result.Queries.Values;

                // The third header is the text PowerQuery from nameof, and its value prefers
                // PowerQueryParameterValue over PowerQuery. References sit in column 3.
                Action<Query> callback = _ => AddReferenceLink(_row, 3);

                AddTable("TableQueries", columns, queries, callback);
                _row += 2;
            }

            if (_result.Connections.Any())
            {
                AddTitle("Connections");

                (int Width, string Label, Func<Connection, object?> Value)[] columns =
                [
                    (35, "Name", connection => connection.Name),
                    (25, "Type", connection => connection.ConnectionType),
                    (100, "Connection details", connection => connection.ConnectionString ?? connection.ConnectionFile ?? connection.CommandText),
                    (15, "References", connection => DetermineReferences(connection))
                ];

                // Connection details fall back from ConnectionString to ConnectionFile to
                // CommandText, taking the first one that is not null.
                IEnumerable<Connection> connections = _result.Connections.Values;

                // Hidden connections get gray text over columns 0 to 3 before the References cell
                // is styled as a link or a count.
                Action<Connection> callback = connection =>
                {
                    if (connection.IsHidden)
                    {
                        _worksheet.CellRange(_row, 0, _row, 3).ApplyStyle(connectionFontGray, new StyleFlag { FontColor = true });
                    }

                    AddReferenceLink(_row, 3);
                };

                AddTable("TableConnections", columns, connections, callback);
                _row += 2;
            }
        }

        /// <summary>
        /// Generates the sheet with all tables.
        /// </summary>
        private void GenerateTables()
        {
            _worksheet = _workbook!.Worksheets.Add("Tables");
            _row = 0;

            AddTitle("Tables");

            (int Width, string Label, Func<Table, object?> Value)[] columns =
            [
                (35, "Name", table => table.Name),
                (35, "Worksheet", table => table.Worksheet),
                (15, "Cell range", table => table.CellRange),
                (25, "Size", table => $"{table.RowCount} rows × {table.ColumnCount} columns"),
                (60, "External data", table => table.ExternalSource),
                (15, "References", table => DetermineReferences(table))
            ];

            // Size reads like 10 rows × 3 columns. The References column 5 moves to 4 under a
            // worksheet filter.
            IEnumerable<Table> tables = _result.Tables.Values.Where(x => FilterWorksheet(x.Worksheet));

            AddTable("TableTables", columns, tables, _ => AddReferenceLink(_row, 5 - WorksheetColumnShift));
        }

        /// <summary>
        /// Generates the sheet with all VBA modules.
        /// </summary>
        private void GenerateVbaModules()
        {
            _worksheet = _workbook!.Worksheets.Add("VBA Modules");
            _row = 0;

            AddTitle("VBA Modules");

            (int Width, string Label, Func<VbaModule, object?> Value)[] columns =
            [
                (35, "Name", vbaModule => vbaModule.Name),
                (15, "Type", vbaModule => vbaModule.Type.ToString()),
                (35, "Worksheet", vbaModule => vbaModule.Worksheet),
                (100, "VBA code", vbaModule => ExcelExportHelpers.TruncateText(vbaModule.Code, ExcelExportConstants.CellValueMaxLength))
            ];

            // Filtered by worksheet and ordered by module name with the natural comparer; the code
            // text is cut to CellValueMaxLength.
            IEnumerable<VbaModule> vbaModules = _result.VbaModules.Values.Where(x => FilterWorksheet(x.Worksheet)).OrderBy(x => x.Name, NaturalStringComparer.Instance);

            AddTable("TableVbaModules", columns, vbaModules, isLocked: true);
        }

        /// <summary>
        /// Generates the sheet with all worksheets.
        /// </summary>
        private void GenerateWorksheets()
        {
            // Used only when the type filter is worksheets. The table is not limited by the
            // worksheet filter, and since no References sheet is written, its reference counts
            // stay unlinked.
            _worksheet = _workbook!.Worksheets.Add("Worksheets");
            _row = 0;

            AddTitle("Worksheets");

            int rowStart = 0;
            AddWorksheetsTable(out rowStart);
        }

        /// <summary>
        /// Generates the sheet with all references.
        /// </summary>
        private void GenerateReferences()
        {
            // Column widths are set directly because this table is not built through AddTable.
            _worksheet = _workbook!.Worksheets.Add("References");
            _row = 0;

            _worksheet.Cells.Columns[0].Width = 25;
            _worksheet.Cells.Columns[1].Width = 35;
            _worksheet.Cells.Columns[2].Width = 25;
            _worksheet.Cells.Columns[3].Width = 35;
            _worksheet.Cells.Columns[4].Width = 100;

            AddTitle("References");

            int rowStart = 0;
            // rowStart receives the header row, index 2, which SetPrintSettings repeats on every
            // printed page as Excel row 3.
            AddReferencesTable(out rowStart);
            SetPrintSettings(PaperSizeType.PaperA4, PageOrientationType.Landscape, rowStart, isPrintArea: true);
        }

        /// <summary>
        /// Adds the references table with all references.
        /// </summary>
        /// <param name="rowStart">Index of the start of the references table.</param>
        private void AddReferencesTable(out int rowStart)
        {
            rowStart = _row;

            _worksheet!.Cells[_row, 0].Value = "From type";
            _worksheet.Cells[_row, 1].Value = "From location";
            _worksheet.Cells[_row, 2].Value = "To type";
            _worksheet.Cells[_row, 3].Value = "To location";
            _worksheet.Cells[_row, 4].Value = "Formula";

            _row++;

            // Flattens the per-object lists in insertion order, which is the order
            // AddReferenceLink assigned row ranges. The first data row, index 3, is Excel row 4,
            // where _referenceRow started.
            foreach (IReference reference in _references.Values.Cast<List<IReference>>().SelectMany(x => x))
            {
                _worksheet.Cells[_row, 0].Value = GetReferenceType(reference.From);
                _worksheet.Cells[_row, 1].Value = GetReferenceLocation(reference.From);
                _worksheet.Cells[_row, 2].Value = GetReferenceType(reference.To);
                _worksheet.Cells[_row, 3].Value = GetReferenceLocation(reference.To);
                // Also returns start and end character positions of the referenced name inside the
                // formula text, or null when nothing should be highlighted.
                _worksheet.Cells[_row, 4].Value = GetReferenceFormula(reference, out List<int>? formulaValueIndexes);

                // Marker in column 5, outside the table, so Cells.MaxColumn reaches it and the
                // print area, computed as MaxColumn - 1, ends at column E.
                _worksheet.Cells[_row, 5].Value = '\u200B';

                if (reference is VbaReference vbaReference)
                {
                    _worksheet.Cells[_row, 1].Value += ", line " + vbaReference.LineNumber;
                }

                if (formulaValueIndexes != null)
                {
                    // Indexes come in start and end pairs, so the loop steps by 2; for example,
                    // [5, 11] highlights six characters starting at position 5.
                    for (int i = 0; i < formulaValueIndexes.Count; i += 2)
                    {
                        int start = formulaValueIndexes[i];
                        int end = formulaValueIndexes[i + 1];

                        // Characters takes a start and a length, hence end - start with end
                        // exclusive. Each match in the same cell is colored and bolded separately.
                        FontSetting fontFormulaReference = _worksheet.Cells[_row, 4].Characters(start, end - start);
                        fontFormulaReference.TextOptions.Color = ExcelExportConstants.ColorHighlight;
                        fontFormulaReference.Font.IsBold = true;
                    }
                }

                _row++;
            }

            // The table spans columns 0 to 4; the marker column 5 stays outside it.
            int rowEnd = _row - 1;
            
            // Create Excel table from cell range
            SetTable("TableReferences", rowStart, 0, rowEnd, 4);
        }

        /// <summary>
        /// Gets the name of the Excel object type.
        /// </summary>
        /// <param name="excelObject">Excel object.</param>
        /// <returns>
        /// Name of the Excel object type.
        /// </returns>
        private object? GetReferenceType(IExcelObject excelObject) => excelObject switch
        {
            Chart => "Chart",
            ConditionalFormatRule => "Conditional Format Rule",
            Connection => "Connection",
            DataValidationRule => "Data Validation Rule",
            DefinedName => "Defined Name",
            ExternalDatabase => "External Database",
            ExternalFile => "External File",
            ExternalFolder => "External Folder",
            ExternalWebsite => "External Website",
            ExternalWorkbook => "External Workbook",
            Picture => "Picture",
            PivotTable => "Pivot Table",
            Query => "Query",
            Table => "Table",
            UniqueFormula => "Formula",
            VbaModule => "VBA Module",
            Worksheet => "Worksheet",
            _ => string.Empty
        };

        /// <summary>
        /// Gets the location of the Excel object or its name.
        /// </summary>
        /// <param name="excelObject">Excel object.</param>
        /// <returns>
        /// Location of the Excel object or its name.
        /// </returns>
        private object? GetReferenceLocation(IExcelObject excelObject) => excelObject switch
        {
            Chart chart => chart.Name,
            ConditionalFormatRule conditionalFormatRule => RegexHelper.GetQuotedSheetName(conditionalFormatRule.Worksheet) + "!" + conditionalFormatRule.CellRanges,
            DataValidationRule dataValidationRule => RegexHelper.GetQuotedSheetName(dataValidationRule.Worksheet) + "!" + dataValidationRule.CellRanges,
            DefinedName definedName => definedName.Name,
            Connection connection => connection.Name,
            ExternalDatabase externalDatabase => externalDatabase.Server + (externalDatabase.Database != null ? ", " + externalDatabase.Database : ""),
            ExternalFile externalFile => externalFile.FileName,
            ExternalFolder externalFolder => externalFolder.FolderName,
            ExternalWebsite externalWebsite => externalWebsite.HostName,
            ExternalWorkbook externalWorkbook => externalWorkbook.FileName,
            Query query => query.Name,
            Picture picture => picture.Name,
            PivotTable pivotTable => pivotTable.Name,
            Table table => table.Name,
            UniqueFormula uniqueFormula => RegexHelper.GetQuotedSheetName(uniqueFormula.Worksheet) + "!" + uniqueFormula.CellRange,
            VbaModule vbaModule => vbaModule.Name,
            Worksheet worksheet => worksheet.Name,
            _ => string.Empty
        };

        /// <summary>
        /// Gets the formula of the Excel object, as well as the indexes of the parts of the formula that must be highlighted.
        /// </summary>
        /// <param name="reference">Reference to an Excel object.</param>
        /// <param name="formulaValueIndexes">Indexes of the parts of the formula that must be highlighted.</param>
        /// <returns>
        /// Formula of the Excel object.
        /// </returns>
        private object? GetReferenceFormula(IReference reference, out List<int>? formulaValueIndexes)
        {
            // From holds the reference and supplies the text shown; To is the referenced object
            // whose name is searched for in that text.
            IExcelObject fromExcelObject = reference.From;
            IExcelObject toExcelObject = reference.To;
            
            string? formula = fromExcelObject switch
            {
                Chart chart => chart.DataSource,
                ConditionalFormatRule conditionalFormatRule => conditionalFormatRule.Description,
                Connection connection => connection.ConnectionString ?? connection.ConnectionFile ?? connection.CommandText,
                DataValidationRule dataValidationRule => dataValidationRule.Description,
                DefinedName definedName => definedName.Formula,
                Picture picture => picture.Source,
                PivotTable pivotTable => pivotTable.ExternalSource ?? pivotTable.DataSource,
                Query query => query.PowerQuery,
                Table table => table.ExternalSource,
                UniqueFormula uniqueFormula => uniqueFormula.Formula,
                VbaModule vbaModule when reference is VbaReference vbaReference => vbaModule.Code.Split('\n')[vbaReference.LineNumber - 1],
                _ => null
            };

            // Null means nothing is highlighted in this row.
            formulaValueIndexes = null;

            // A QueryReference carries its own character span, used as one start and end pair
            // without searching.
            if (reference is QueryReference queryReference)
            {
                formulaValueIndexes = [queryReference.StartIndex, queryReference.StopIndex];
            }
            else
            {
                // Otherwise the search target is the referenced object's name, path, server or
                // URL, depending on its type. A defined name with a non-zero SheetIndex is
                // searched with its quoted sheet name and ! in front.
                string? formulaValue = toExcelObject switch
                {
                    DefinedName definedName => (definedName.SheetIndex != 0 ? RegexHelper.GetQuotedSheetName(definedName.Worksheet) + "!" : "") + definedName.Name,
                    Connection connection => connection.Name,
                    ExternalDatabase externalDatabase => externalDatabase.Server,
                    ExternalFile externalFile => externalFile.FullPath,
                    ExternalFolder externalFolder => externalFolder.FullPath,
                    ExternalWebsite externalWebsite => externalWebsite.Url,
                    ExternalWorkbook externalWorkbook => (externalWorkbook.FullPath ?? externalWorkbook.FileName).Replace(externalWorkbook.FileName, "[?" + externalWorkbook.FileName + "]?"),
                    Query query => query.Name,
                    Table table => table.Name,
                    PivotTable pivotTable => pivotTable.Name,
                    Worksheet worksheet => worksheet.Name,
                    _ => null
                };

                // Determine indices of value in formula
                if (!string.IsNullOrEmpty(formula) && !string.IsNullOrEmpty(formulaValue))
                {
                    // Escape makes the value a literal pattern, then each escaped ? becomes a
                    // quantifier again. For an external workbook, a path ending in Book.xlsx
                    // becomes a pattern where the [ before and the ] after the file name are each
                    // optional, so both the bracketed and the plain form match.
                    formulaValue = Regex.Escape(formulaValue).Replace(@"\?", "?");
                    // \b at both ends requires a word boundary, so Table1 does not match inside
                    // Table10. Each match adds its start and end; Table1 in =SUM(Table1[Amount])
                    // gives [5, 11]. No match gives an empty list, which highlights nothing.
                    formulaValueIndexes = [.. Regex.Matches(formula, $@"\b{formulaValue}\b").SelectMany(m => new[] { m.Index, m.Index + m.Length })];
                }
            }

            // The formula is returned whether or not a highlight was found; a null formula is
            // written as a null cell value.
            return formula;
        }

        /// <summary>
        /// Adds a title with a header to the current Excel sheet.
        /// </summary>
        /// <param name="title">Title content.</param>
        private void AddTitle(string title)
        {
            // Under a worksheet filter the title gets the sheet name in front, for example Sheet1:
            // Charts.
            if (_exportRequest.FilterWorksheet != null)
            {
                title = _exportRequest.FilterWorksheet + ": " + title;
            }

            _worksheet!.Cells[_row, 0].Value = title;
            // A new Header1 built-in style is created on each call.
            _worksheet.Cells[_row, 0].SetStyle(_workbook!.CreateBuiltinStyle(BuiltinStyleType.Header1));
            // Leaves one blank row between the title and what follows.
            _row += 2;
        }

        /// <summary>
        /// Adds a table to the current Excel sheet.
        /// </summary>
        /// <typeparam name="T">Datatype of the enumerable.</typeparam>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="columns">The columns whose detailed data is incorporated in the row.</param>
        /// <param name="enumerable">All objects to show in the table.</param>
        /// <param name="callback">Optional callback to execute after row is added.</param>
        /// <param name="isLocked">Indicates whether the deletion and editing of rows in the table must be locked..</param>
        /// <returns>
        /// The row indexes of the table.
        /// </returns>
        private (int RowStart, int RowEnd) AddTable<T>(string? tableName, (int Width, string Label, Func<T, object?> Value)[] columns, IEnumerable<T> enumerable, Action<T>? callback = null, bool isLocked = false)
        {
            // rowStart is the header row, which is returned and also used as the print title row.
            int rowStart = _row;

            if (_exportRequest.FilterWorksheet != null)
            {
                // Drops every column whose label is exactly Worksheet, so all later columns shift
                // left, which callers offset with WorksheetColumnShift. ToArray makes a new array,
                // so the caller's array is unchanged.
                columns = columns.Where(x => x.Label != "Worksheet").ToArray();
            }

            for (int i = 0; i < columns.Length; i++)
            {
                // Widths follow the column positions after any Worksheet column was removed.
                _worksheet!.Cells.Columns[i].Width = columns[i].Width;
            }

            for (int i = 0; i < columns.Length; i++)
            {
                // A null label, as for the spacer column on the Cells sheet, gives an empty header
                // cell.
                _worksheet!.Cells[_row, i].Value = columns[i].Label;
            }

            _row++;

            foreach (T obj in enumerable)
            {
                // i is declared outside the loop, so after it i equals columns.Length, the first
                // column to the right of the row.
                int i = 0;
                for (; i < columns.Length; i++)
                {
                    _worksheet!.Cells[_row, i].Value = columns[i].Value.Invoke(obj);
                }

                if (isLocked)
                {
                    // Zero-width-space marker in the column just right of the table, so
                    // Cells.MaxColumn reaches it and SetPrintSettings, which subtracts one, ends
                    // the print area at the table's last column.
                    _worksheet!.Cells[_row, i].Value = '\u200B';
                }

                // The callback runs after every value of the row is written and before _row
                // advances. Callbacks therefore address the current row through _row and can read
                // back values such as the reference count.
                callback?.Invoke(obj);

                _row++;
            }

            int rowEnd = _row - 1;

            // A null name, as used by the Cells sheet, leaves table creation to the caller.
            if (tableName != null)
            {
                SetTable(tableName, rowStart, 0, rowEnd, columns.Length - 1);
            }

            // The header row repeats on each printed page, and only locked tables also set a print
            // area. An empty enumerable gives rowEnd equal to rowStart.
            SetPrintSettings(PaperSizeType.PaperA4, PageOrientationType.Landscape, rowStart, isPrintArea: isLocked);

            // Header row and last data row, both zero-based.
            return (rowStart, rowEnd);
        }

        /// <summary>
        /// Sets the properties of the reference hyperlink.
        /// </summary>
        /// <param name="row">Hyperlink cell row index.</param>
        /// <param name="column">Hyperlink cell column index.</param>
        private void AddReferenceLink(int row, int column)
        {
            // Do not add hyperlinks when exporting a single sheet
            if (_exportRequest.FilterObjectType != null)
            {
                // Type-filtered exports have no References sheet, so counts stay as plain numbers.
                return;
            }

            // The count is read back from the cell, which the column value function filled through
            // DetermineReferences.
            int amount = _worksheet!.Cells[row, column].IntValue;

            if (amount > 0)
            {
                // Links to the block of rows reserved for this object: with _referenceRow 4 and a
                // count of 3, the link covers A4:E6 and the next object starts at row 7. This
                // holds only while links are added in the order in which DetermineReferences
                // filled _references.
                _worksheet.Hyperlinks.Add(row, column, 1, 1, $"References!A{_referenceRow}:E{_referenceRow + amount - 1}");
                _referenceRow += amount;

                Style tableReferencesStyle = _workbook!.CreateBuiltinStyle(BuiltinStyleType.Hyperlink);
                tableReferencesStyle.Font.Color = ExcelExportConstants.ColorHyperlink;

                _worksheet.Cells[row, column].SetStyle(tableReferencesStyle);
            }
            else
            {
                // Zero references leave _referenceRow unchanged, matching the zero rows this
                // object adds to the References sheet, and the cell gets the NumberOrDash format.
                Style tableReferencesStyle = _workbook!.CreateStyle();
                tableReferencesStyle.Custom = ExcelExportConstants.NumberFormatNumberOrDash;

                _worksheet.Cells[row, column].SetStyle(tableReferencesStyle);
            }
        }

        /// <summary>
        /// Determines the amount of references of an object and updates the reference dictionary.
        /// </summary>
        /// <param name="excelObject">Excel object to get references for.</param>
        /// <returns>
        /// The amount of references of the object.
        /// </returns>
        private int DetermineReferences(IExcelObject excelObject)
        {
            // Get amount of references where specific excel object is referenced by other excel objects
            List<IReference> references = _result.References.Where(reference => reference.To.Id == excelObject.Id).ToList();

            // Scans every reference in the result for ones whose target has this Id, then stores
            // the list under that Id. This throws if the same object was counted before, because
            // OrderedDictionary.Add rejects duplicate keys.
            _references.Add(excelObject.Id, references);

            // The count becomes the cell value that AddReferenceLink reads back.
            return references.Count;
        }

        /// <summary>
        /// Sets the properties of the table in Excel.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="rowStart">Row index of the first row of the table.</param>
        /// <param name="columnStart">Column index of the first column of the table.</param>
        /// <param name="rowEnd">Row index of the last row of the table.</param>
        /// <param name="columnEnd">Column index of the last column of the table.</param>
        /// <returns>
        /// The styled table.
        /// </returns>
        private ListObject SetTable(string tableName, int rowStart, int columnStart, int rowEnd, int columnEnd)
        {
            // The last argument marks the first row as the header row. Excel requires table names
            // to be unique in a workbook, and each caller passes its own literal name.
            int tableIndex = _worksheet!.ListObjects.Add(rowStart, columnStart, rowEnd, columnEnd, true);
            ListObject table = _worksheet!.ListObjects[tableIndex];
            table.DisplayName = tableName;
            table.ShowHeaderRow = true;
            // Tables use Light9 without row stripes.
            table.ShowTableStyleRowStripes = false;
            table.TableStyleType = TableStyleType.TableStyleLight9;

            return table;
        }

        /// <summary>
        /// Sets additional properties for printing the worksheet to PDF.
        /// </summary>
        /// <param name="paperSize">Size of the paper.</param>
        /// <param name="orientation">Orientation of the PDF.</param>
        /// <param name="rowTitle">Row index of the title.</param>
        /// <param name="isPrintArea">Indicates whether the print area should only include the used range of the worksheet.</param>
        private void SetPrintSettings(PaperSizeType paperSize, PageOrientationType orientation, int? rowTitle = null, bool isPrintArea = false)
        {
            _worksheet!.PageSetup.PaperSize = paperSize;
            _worksheet.PageSetup.Orientation = orientation;
            // One page wide and 0 pages tall scales the width to fit one page while the height
            // runs over as many pages as needed.
            _worksheet.PageSetup.FitToPagesWide = 1;
            _worksheet.PageSetup.FitToPagesTall = 0;
            _worksheet.PageSetup.LeftMargin = 1;
            _worksheet.PageSetup.RightMargin = 1;
            _worksheet.PageSetup.TopMargin = 1;
            _worksheet.PageSetup.BottomMargin = 1;

            if (rowTitle != null)
            {
                // rowTitle is zero-based and print titles are one-based, so row index 2 becomes
                // $3:$3.
                _worksheet.PageSetup.PrintTitleRows = $"${rowTitle.Value + 1}:${rowTitle.Value + 1}";
            }

            if (isPrintArea)
            {
                // The print area runs from A1 to the last used row and the column before the last
                // used one, which leaves out the marker column. For example, a five-column locked
                // table with its marker in column 5 and MaxRow 20 gives A1:E21.
                _worksheet.PageSetup.PrintArea = "A1:" + Aspose.Cells.CellsHelper.CellIndexToName(_worksheet.Cells.MaxRow, _worksheet.Cells.MaxColumn - 1);
            }
        }
    }
}
