/*
 * Builds an Excel report of a source inspection. Generate copies the inspected workbook into a new
 * one, adds a "Source Overview" sheet at the front, then marks the inspected cell ranges in the
 * copied sheets with colored fills and borders. The overview is written top to bottom through a
 * shared row cursor, _row. Each section helper starts at that row and leaves the cursor on the row
 * after its output. Styles are built once in DefineStyles and reused by both the overview and the
 * highlights, so they must exist before either runs; Save writes the workbook as it stands, so it
 * belongs after Generate.
 */
using Aspose.Cells;
using Aspose.Cells.Tables;
using BellaTro.SourceInspector.API.Helpers;
using BellaTro.SourceInspector.Analysis.Utility;
using BellaTro.SourceInspector.Model;
using BellaTro.SourceInspector.Model.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Workbook = Aspose.Cells.Workbook;
using Worksheet = Aspose.Cells.Worksheet;

namespace BellaTro.SourceInspector.API.Export
{
    /// <summary>
    /// Relies on the result's lists being indexed by id. Objects[0] is the inspection point, and
    /// Objects[n] is the object whose Id is n, since edges are resolved that way. Workbooks[n] is
    /// the workbook with WorkbookId n, with 0 being the inspected workbook itself.
    /// </summary>
    public class ExcelExportGenerator
    {
        private readonly SourceInspectionResult _result;
        private readonly Workbook _workbook;
        /// <summary>
        /// Sheet that the section helpers write to; it is set when the overview sheet is created
        /// and keeps pointing at it.
        /// </summary>
        private Worksheet _worksheet;
        /// <summary>
        /// Zero-based row cursor on _worksheet. Each helper starts writing at _row and moves it
        /// past its own output, blank spacer rows included.
        /// </summary>
        private int _row;

        /// <summary>
        /// Shared styles built by DefineStyles. The three point styles are used both for the legend
        /// on the overview and for the highlights in the copied sheets, so the legend and the marks
        /// look the same.
        /// </summary>
        private Style _styleTitle;
        private Style _styleHyperlink;
        private Style _styleStartingPoint;
        private Style _styleIntermediatePoint;
        private Style _styleEndpoint;

        public ExcelExportGenerator(SourceInspectionResult result)
        {
            _result = result;
            // Starts empty; its content comes from the source workbook copied in Generate.
            _workbook = new Workbook();
        }

        public void Generate(Workbook sourceWorkbook)
        {
            // Order matters. The copy comes first so the sheets the highlights address exist.
            // Styles come next because both later steps apply them.
            InitializeWorkbook(sourceWorkbook);
            DefineStyles();
            GenerateSourceOverview();
            CreateSourceHighlights();
            // The overview sheet was moved to index 0, so these make it the shown sheet and the
            // first visible tab when the file opens.
            _workbook.Worksheets.ActiveSheetIndex = 0;
            _workbook.Settings.FirstVisibleTab = 0;
            _workbook.BuiltInDocumentProperties.CreatedTime = DateTime.Now;
        }

        private void InitializeWorkbook(Workbook sourceWorkbook)
        {
            // Brings the source workbook's sheets and content into the new workbook; every later
            // step writes only to _workbook, never to sourceWorkbook.
            _workbook.Copy(sourceWorkbook);
            var defaultStyle = _workbook.CreateStyle();
            defaultStyle.Font.Name = "Calibri";
            defaultStyle.Font.Size = 11;
            // Cells without their own style render in Calibri 11.
            _workbook.DefaultStyle = defaultStyle;
            foreach (var worksheet in _workbook.Worksheets)
            {
                // Resets the selection of every sheet, the copied ones included, to the top-left
                // cell.
                worksheet.ActiveCell = "A1";
            }
        }

        private void DefineStyles()
        {
            _styleTitle = _workbook.CreateStyle();
            _styleTitle.Font.Color = ExcelExportConstants.ColorGreen;
            _styleTitle.Font.IsBold = true;
            _styleTitle.Font.Size = 12;

            // Starts from the built-in Hyperlink style so the cells look like links; the link
            // itself is added separately through Hyperlinks.Add.
            _styleHyperlink = _workbook.CreateBuiltinStyle(BuiltinStyleType.Hyperlink);
            _styleHyperlink.Font.Color = ExcelExportConstants.ColorHyperlink;

            _styleStartingPoint = _workbook.CreateStyle();
            // The solid pattern makes ForegroundColor act as the cell fill color.
            _styleStartingPoint.Pattern = BackgroundType.Solid;
            _styleStartingPoint.ForegroundColor = ExcelExportConstants.ColorStartingPoint;
            _styleStartingPoint.Font.Color = Color.Black;

            _styleIntermediatePoint = _workbook.CreateStyle();
            _styleIntermediatePoint.Pattern = BackgroundType.Solid;
            _styleIntermediatePoint.ForegroundColor = ExcelExportConstants.ColorIntermediatePoint;
            _styleIntermediatePoint.Font.Color = Color.Black;

            _styleEndpoint = _workbook.CreateStyle();
            _styleEndpoint.Pattern = BackgroundType.Solid;
            _styleEndpoint.ForegroundColor = ExcelExportConstants.ColorEndPoint;
            _styleEndpoint.Font.Color = Color.Black;
        }

        /// <summary>
        /// Writes the workbook in its current state; the file format follows from the path's
        /// extension.
        /// </summary>
        public void Save(string path)
        {
            _workbook.Save(path);
        }

        private void GenerateSourceOverview()
        {
            // Added at the end of the sheet list, then moved to index 0 so it comes before all
            // copied sheets.
            _worksheet = _workbook.Worksheets.Add("Source Overview");
            _worksheet.MoveTo(0);
            // Row 1 (Excel row 2) leaves a blank top row. Column 0 is kept as a narrow margin, and
            // all content starts in column 1.
            _row = 1;
            _worksheet.Cells.Columns[0].Width = 5;
            _worksheet.Cells.Columns[1].Width = 30;
            _worksheet.Cells.Columns[2].Width = 20;
            _worksheet.Cells.Columns[3].Width = 20;
            _worksheet.Cells.Columns[4].Width = 30;
            _worksheet.Cells.Columns[5].Width = 30;

            AddHeader();
            AddFileInfo();

            // WorkbookId 0 marks objects inside the inspected workbook.
            var internalSources = _result.GetEndpoints().Where((IExcelObject x) => x.WorkbookId == 0).ToList();
            _row++;
            _worksheet.Cells[_row, 1].Value = "Internal Sources";
            _worksheet.Cells[_row, 1].SetStyle(_styleTitle);
            // Skips the title row and one blank row, so the table header sits two rows below the
            // title.
            _row += 2;
            AddInternalSourcesTable(internalSources, out var firstRow, out var lastRow);
            // The table spans columns 1 to 5, matching the five headers written by
            // AddInternalSourcesTable. With no internal sources, lastRow equals firstRow and the
            // table holds only its header.
            SetTable("TableInternalSources", firstRow, 1, lastRow, 5);

            var externalSources = _result.GetEndpoints().Where((IExcelObject x) => x.WorkbookId != 0).ToList();
            if (externalSources.Count > 0)
            {
                _row++;
                _worksheet.Cells[_row, 1].Value = "External Sources";
                _worksheet.Cells[_row, 1].SetStyle(_styleTitle);
                _row += 2;
                // Positive ids index into _result.Workbooks and denote other workbooks; -1 is used
                // below for sources that are not workbooks. An object with any other negative id
                // passes the outer check, so the title is written, but appears in neither table.
                var externalWorkbooks = externalSources.Where((IExcelObject x) => x.WorkbookId > 0).ToList();
                if (externalWorkbooks.Count > 0)
                {
                    AddExternalWorkbooksTable(externalWorkbooks, out firstRow, out lastRow);
                    SetTable("TableExternalWorkbooks", firstRow, 1, lastRow, 4);
                }
                externalSources = externalSources.Where((IExcelObject x) => x.WorkbookId == -1).ToList();
                if (externalSources.Count > 0)
                {
                    AddExternalSourcesTable(externalSources, out firstRow, out lastRow);
                    SetTable("TableExternalSources", firstRow, 1, lastRow, 4);
                }
            }
            // Fits the sheet to one page wide on A4 portrait.
            SetPrintSettings(PaperSizeType.PaperA4, PageOrientationType.Portrait);

            _worksheet.IsGridlinesVisible = false;
        }

        private void AddHeader()
        {
            var style = _workbook.CreateStyle();
            style.Font.Color = ExcelExportConstants.ColorGray;
            style.Custom = ExcelExportConstants.NumberFormatDate;
            style.HorizontalAlignment = TextAlignmentType.Right;
            // Places the logo picture at the current row in column 1; the report title sits beside
            // it in column 2.
            _worksheet.Pictures.Add(_row, 1, FileHelper.GetEmbeddedFile(ExcelExportConstants.ImagePathLogo), 15, 15);
            _worksheet.Cells[_row, 2].Value = "Source Report".ToUpper();
            _worksheet.Cells[_row, 2].SetStyle(_styleTitle);
            _row++;
            // Stored as a date value and shown through the custom date format, gray and right
            // aligned.
            _worksheet.Cells[_row, 2].Value = DateTime.Now;
            _worksheet.Cells[_row, 2].SetStyle(style);
            _row += 2;
        }

        private void AddFileInfo()
        {
            var fileNameStyle = _workbook.CreateStyle();
            fileNameStyle.Font.Color = ExcelExportConstants.ColorOrange;
            fileNameStyle.Font.Size = 12;
            var dateStyle = _workbook.CreateStyle();
            dateStyle.Custom = ExcelExportConstants.NumberFormatDate;
            var boldStyle = _workbook.CreateStyle();
            boldStyle.Font.IsBold = true;
            var rightAlignedStyle = _workbook.CreateStyle();
            rightAlignedStyle.HorizontalAlignment = TextAlignmentType.Right;
            // First row of the file info block; bold labels and right alignment are applied over
            // the whole block at the end.
            var startRow = _row;
            _worksheet.Cells[_row, 1].Value = "File name";
            _worksheet.Cells[_row, 2].Value = _result.Workbooks[0].FileName;
            _worksheet.Cells[_row, 2].SetStyle(fileNameStyle);
            _row++;
            _worksheet.Cells[_row, 1].Value = "File size";
            // The helper formats the size to two decimals, so this cell holds text.
            _worksheet.Cells[_row, 2].Value = ExcelExportHelpers.FormatBytes(_result.Workbooks[0].FileSizeBytes, 2);
            _row++;
            _worksheet.Cells[_row, 1].Value = "Last modified";
            _worksheet.Cells[_row, 2].Value = _result.Workbooks[0].LastModified;
            _worksheet.Cells[_row, 2].SetStyle(dateStyle);
            _row++;
            _worksheet.Cells[_row, 1].Value = "Last modified by";
            _worksheet.Cells[_row, 2].Value = _result.Workbooks[0].LastModifiedBy;
            _row += 2;
            // Hard cast: Objects[0] must be a CellRange, otherwise an InvalidCastException is
            // thrown.
            var cellRange = (CellRange)_result.Objects[0];
            _worksheet.Cells[_row, 1].Value = "Inspection point";
            _worksheet.Cells[_row, 2].Value = cellRange.DisplayName;
            _worksheet.Cells[_row, 2].SetStyle(_styleHyperlink);
            // A one-cell link whose address is the inspection point's display name.
            _worksheet.Hyperlinks.Add(_row, 2, 1, 1, cellRange.DisplayName);
            _row += 2;
            // endRow is the blank row after the block. Tracing from _row 4: file rows 4 to 7,
            // inspection point at 9, _row ends at 11, so the styles cover rows 4 to 10.
            var endRow = _row - 1;
            // StyleFlag limits ApplyStyle to the flagged attribute. Only bold is added here (and
            // only alignment below), so the existing fonts, date format and hyperlink look stay.
            _worksheet.Range(startRow, 1, endRow, 1).ApplyStyle(boldStyle, new StyleFlag
            {
                FontBold = true
            });
            _worksheet.Range(startRow, 2, endRow, 2).ApplyStyle(rightAlignedStyle, new StyleFlag
            {
                HorizontalAlignment = true
            });
            _worksheet.Cells[_row, 1].Value = "Source highlights are added in existing worksheets according to the following scheme:";
            _row += 2;
            startRow = _row;
            _worksheet.Cells[_row, 1].Value = "Inspection point";
            // Each legend swatch is a single cell in column 2, styled with the same Style object
            // as the matching highlights in CreateSourceHighlights.
            AddHighlight(_worksheet.Cells.CreateRange(_row, 2, 1, 1), _styleStartingPoint);
            _row++;
            _worksheet.Cells[_row, 1].Value = "Calculation point";
            AddHighlight(_worksheet.Cells.CreateRange(_row, 2, 1, 1), _styleIntermediatePoint);
            _row++;
            _worksheet.Cells[_row, 1].Value = "Source";
            AddHighlight(_worksheet.Cells.CreateRange(_row, 2, 1, 1), _styleEndpoint);
            _row++;
            endRow = _row - 1;
            _worksheet.Range(startRow, 1, endRow, 1).ApplyStyle(boldStyle, new StyleFlag
            {
                FontBold = true
            });
            _worksheet.Range(startRow, 2, endRow, 2).ApplyStyle(rightAlignedStyle, new StyleFlag
            {
                HorizontalAlignment = true
            });
        }

        private void AddInternalSourcesTable(List<IExcelObject> endpoints, out int firstRow, out int lastRow)
        {
            // firstRow is the header row and lastRow the last data row; the caller passes both to
            // SetTable.
            firstRow = _row;
            var style = _workbook.CreateStyle();
            style.HorizontalAlignment = TextAlignmentType.Right;
            _worksheet.Cells[_row, 1].Value = "Source type";
            _worksheet.Cells[_row, 2].Value = "Worksheet";
            _worksheet.Cells[_row, 3].Value = "Location";
            _worksheet.Cells[_row, 4].Value = "Value";
            _worksheet.Cells[_row, 5].Value = "Formula";
            _row++;
            foreach (var endpoint in endpoints)
            {
                _worksheet.Cells[_row, 1].Value = GetSourceType(endpoint);
                _worksheet.Cells[_row, 2].Value = GetWorksheet(endpoint);
                _worksheet.Cells[_row, 3].Value = GetLocation(endpoint);
                _worksheet.Cells[_row, 4].Value = GetValue(endpoint);
                _worksheet.Cells[_row, 5].Value = GetFormula(endpoint);
                // Writes a zero-width space character into column 6, one column right of the table
                // range set by the caller.
                _worksheet.Cells[_row, 6].Value = '\u200b';
                _worksheet.Cells[_row, 4].SetStyle(style);
                if (endpoint is CellRange)
                {
                    // One link spans two columns of this row, worksheet and location; only cell
                    // ranges get it.
                    _worksheet.Hyperlinks.Add(_row, 2, 1, 2, endpoint.DisplayName);
                    _worksheet.Cells[_row, 2].SetStyle(_styleHyperlink);
                    _worksheet.Cells[_row, 3].SetStyle(_styleHyperlink);
                }
                _row++;
            }
            // Runs over every cell of the sheet, not only this table, turning text that parses as
            // a number into a numeric value; for example, a Value of "12.5" becomes 12.5. It runs
            // before the external tables are written, so those are not converted.
            _worksheet.Cells.ConvertStringToNumericValue();
            lastRow = _row - 1;
        }

        private void AddExternalWorkbooksTable(List<IExcelObject> endpoints, out int firstRow, out int lastRow)
        {
            firstRow = _row;
            _worksheet.Cells[_row, 1].Value = "External workbook";
            _worksheet.Cells[_row, 2].Value = "Worksheet";
            _worksheet.Cells[_row, 3].Value = "Location";
            _worksheet.Cells[_row, 4].Value = "Connection point";
            _row++;
            foreach (var endpoint in endpoints)
            {
                // WorkbookId doubles as the index into _result.Workbooks; the link below points at
                // that file's full path.
                _worksheet.Cells[_row, 1].Value = _result.Workbooks[endpoint.WorkbookId].FileName;
                _worksheet.Cells[_row, 2].Value = GetWorksheet(endpoint);
                _worksheet.Cells[_row, 3].Value = GetLocation(endpoint);
                _worksheet.Cells[_row, 4].Value = GetConnectionPoints(endpoint);
                _worksheet.Cells[_row, 5].Value = '\u200b';
                _worksheet.Hyperlinks.Add(_row, 1, 1, 1, _result.Workbooks[endpoint.WorkbookId].FullPath);
                _worksheet.Cells[_row, 1].SetStyle(_styleHyperlink);
                _row++;
            }
            lastRow = _row - 1;
        }

        private void AddExternalSourcesTable(List<IExcelObject> endpoints, out int firstRow, out int lastRow)
        {
            firstRow = _row;
            _worksheet.Cells[_row, 1].Value = "Source type";
            _worksheet.Cells[_row, 2].Value = "Name";
            _worksheet.Cells[_row, 3].Value = "Details";
            _worksheet.Cells[_row, 4].Value = "Connection point";
            _row++;
            foreach (var endpoint in endpoints)
            {
                _worksheet.Cells[_row, 1].Value = GetSourceType(endpoint);
                _worksheet.Cells[_row, 2].Value = GetExternalSourceName(endpoint);
                _worksheet.Cells[_row, 3].Value = GetExternalSourceDetails(endpoint);
                _worksheet.Cells[_row, 4].Value = GetConnectionPoints(endpoint);
                _worksheet.Cells[_row, 5].Value = '\u200b';
                _row++;
            }
            lastRow = _row - 1;
        }

        /// <summary>
        /// Arms are tried in order and the first match wins. An all-empty range is reported as
        /// empty before the formula checks. Single and multi-cell all-formula ranges both become
        /// "Formula constant", and a mix of data and formulas falls through to "Data cell" or "Data
        /// range". A CellRange with CellCount 0 matches no CellRange arm and yields null, as does
        /// any type not listed.
        /// </summary>
        private string GetSourceType(IExcelObject excelObject)
        {
            return excelObject switch
            {
                CellRange cellRange when cellRange.CellCount == 1 && cellRange.EmptyCellCount == cellRange.CellCount => "Empty cell",
                CellRange cellRange when cellRange.CellCount > 1 && cellRange.EmptyCellCount == cellRange.CellCount => "Empty range",
                CellRange cellRange when cellRange.CellCount == 1 && cellRange.FormulaCellCount == cellRange.CellCount => "Formula constant",
                CellRange cellRange when cellRange.CellCount > 1 && cellRange.FormulaCellCount == cellRange.CellCount => "Formula constant",
                CellRange cellRange when cellRange.CellCount == 1 => "Data cell",
                CellRange cellRange when cellRange.CellCount > 1 => "Data range",
                Connection => "Connection",
                DefinedName => "Defined name",
                ExternalDatabase => "External database",
                ExternalFile => "External file",
                ExternalFolder => "External folder",
                ExternalWebsite => "External website",
                PivotTable => "Pivot table",
                Query => "Query",
                _ => null,
            };
        }

        private string GetWorksheet(IExcelObject excelObject)
        {
            if (excelObject is CellRange cellRange)
            {
                return cellRange.Worksheet;
            }
            return null;
        }

        private string GetLocation(IExcelObject excelObject)
        {
            return excelObject switch
            {
                CellRange cellRange => cellRange.Address,
                DefinedName definedName => definedName.DisplayName,
                Query query => query.DisplayName,
                _ => null,
            };
        }

        /// <summary>
        /// A cell range made only of formula cells gives null, so its Value column stays blank. A
        /// query gives its parameter value, which is null for a query that is not a parameter.
        /// </summary>
        private object GetValue(IExcelObject excelObject)
        {
            return excelObject switch
            {
                CellRange cellRange when cellRange.DataCellCount > 0 || cellRange.EmptyCellCount > 0 => cellRange.Value,
                DefinedName definedName => definedName.Value,
                Query query => query.PowerQueryParameterValue,
                _ => null,
            };
        }

        /// <summary>
        /// For a query, the Power Query text is shown only when there is no parameter value, so a
        /// parameter shows its value and no formula.
        /// </summary>
        private string GetFormula(IExcelObject excelObject)
        {
            return excelObject switch
            {
                CellRange cellRange => cellRange.Formula,
                DefinedName definedName => definedName.Formula,
                Query query => query.PowerQueryParameterValue == null ? query.PowerQuery : null,
                _ => null,
            };
        }

        private string GetExternalSourceName(IExcelObject excelObject)
        {
            return excelObject switch
            {
                ExternalDatabase externalDatabase => externalDatabase.DatabaseType,
                ExternalFile externalFile => externalFile.FileName,
                ExternalFolder externalFolder => externalFolder.FolderName,
                ExternalWebsite externalWebsite => externalWebsite.HostName,
                _ => null,
            };
        }

        /// <summary>
        /// The database part is appended after a comma only when set. Server "db1" with Database
        /// "sales" gives "db1, sales"; with no database, the result is just "db1".
        /// </summary>
        private string GetExternalSourceDetails(IExcelObject excelObject)
        {
            return excelObject switch
            {
                ExternalDatabase externalDatabase => externalDatabase.Server + (externalDatabase.Database != null ? ", " + externalDatabase.Database : ""),
                ExternalFile externalFile => externalFile.FullPath,
                ExternalFolder externalFolder => externalFolder.FullPath,
                ExternalWebsite externalWebsite => externalWebsite.Url,
                _ => null,
            };
        }

        /// <summary>
        /// Lists the target of every edge leaving this object, looked up by id in _result.Objects;
        /// objects other than cell ranges are labelled with their type and quoted name. The targets
        /// are joined with a comma and a newline, so each one starts a new line in the cell. With
        /// no outgoing edges, the result is an empty string.
        /// </summary>
        private string GetConnectionPoints(IExcelObject excelObject)
        {
            var connectionPoints = _result.Edges
                .Where((Edge x) => x.From == excelObject.Id)
                .Select((Edge x) => _result.Objects[x.To])
                .Select(delegate (IExcelObject x)
                {
                    return x switch
                    {
                        CellRange cellRange => cellRange.DisplayName,
                        Connection connection => "Connection '" + connection.DisplayName + "'",
                        DefinedName definedName => "Defined name '" + definedName.DisplayName + "'",
                        Query query => "Query '" + query.DisplayName + "'",
                        PivotTable pivotTable => "Pivot table '" + pivotTable.DisplayName + "'",
                        _ => x.DisplayName,
                    };
                });
            return string.Join(", \n", connectionPoints);
        }

        /// <summary>
        /// Sorts each CellRange of the inspected workbook into the inspection point (Id 0), sources
        /// (ids in _result.Endpoints) and calculation points (the rest). They are styled in the
        /// order intermediate, sources, then inspection point; SetStyle replaces a cell's style, so
        /// where ranges overlap the later category wins. A CellRange with Id 0 must exist,
        /// otherwise cellRange stays null and the last call throws a NullReferenceException.
        /// </summary>
        private void CreateSourceHighlights()
        {
            CellRange cellRange = null;
            var intermediatePoints = new List<CellRange>();
            var endpoints = new List<CellRange>();
            foreach (var item in _result.Objects.OfType<CellRange>().Where((CellRange x) => x.WorkbookId == 0))
            {
                if (item.Id == 0)
                {
                    cellRange = item;
                }
                else if (_result.Endpoints.Contains(item.Id))
                {
                    endpoints.Add(item);
                }
                else
                {
                    intermediatePoints.Add(item);
                }
            }
            foreach (var intermediatePoint in intermediatePoints)
            {
                AddHighlight(_workbook, intermediatePoint, _styleIntermediatePoint);
            }
            foreach (var endpoint in endpoints)
            {
                AddHighlight(_workbook, endpoint, _styleEndpoint);
            }
            AddHighlight(_workbook, cellRange, _styleStartingPoint);
        }

        /// <summary>
        /// Finds the sheet by name in the copied workbook and builds the range from the analysis
        /// address, such as "B2:C4"; the names match because the sheets are copies of the source.
        /// </summary>
        private static void AddHighlight(Workbook workbook, CellRange cellRange, Style style)
        {
            AddHighlight(workbook.Worksheets[cellRange.Worksheet].Cells.CreateRange(cellRange.Address), style);
        }

        private static void AddHighlight(Aspose.Cells.Range range, Style style)
        {
            // Replaces the range's style with the shared style, then draws a medium black border
            // around the outer edge of the range only.
            range.SetStyle(style);
            range.SetOutlineBorders(CellBorderType.Medium, Color.Black);
        }

        private void SetTable(string name, int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            // ListObjects.Add returns the new table's index, and the true argument makes firstRow
            // the header row. Table names must be unique in the workbook; the three fixed names
            // used here differ.
            var listObject = _worksheet.ListObjects[_worksheet.ListObjects.Add(firstRow, firstColumn, lastRow, lastColumn, true)];
            listObject.DisplayName = name;
            listObject.ShowHeaderRow = true;
            listObject.ShowTableStyleRowStripes = false;
            listObject.ShowTableStyleFirstColumn = false;
            listObject.TableStyleType = TableStyleType.TableStyleLight9;
        }

        private void SetPrintSettings(PaperSizeType paperSize, PageOrientationType orientation, int? titleRow = null)
        {
            _worksheet.PageSetup.PaperSize = paperSize;
            _worksheet.PageSetup.Orientation = orientation;
            _worksheet.PageSetup.FitToPagesWide = 1;
            // Zero for height sets no page limit, so the sheet is one page wide and as many pages
            // tall as needed.
            _worksheet.PageSetup.FitToPagesTall = 0;
            _worksheet.PageSetup.LeftMargin = 1.0;
            _worksheet.PageSetup.RightMargin = 1.0;
            _worksheet.PageSetup.TopMargin = 1.0;
            _worksheet.PageSetup.BottomMargin = 1.0;
            // titleRow is zero-based and becomes a one-based repeated print row; for example, 3
            // gives "$4:$4". The overview passes none.
            if (titleRow.HasValue)
            {
                _worksheet.PageSetup.PrintTitleRows = $"${titleRow + 1}:${titleRow + 1}";
            }
        }
    }
}
