/*
 * Builds an Aspose.Cells workbook that reports one cached inspection result. It has a summary
 * sheet with file details, status counts and a table of counts per inspection, then a details
 * sheet with one table row per finding. The constructor resolves category and inspection ids to
 * names from the ExcelInspector catalogs, and Generate creates and fills the workbook. Each
 * section writes at the shared _row cursor on the current _worksheet and advances it, so the call
 * order fixes the layout. Summary rows link to row ranges on the details sheet, which works only
 * because both sheets walk categories and inspections in the same order.
 */
using Aspose.Cells;
using Aspose.Cells.Tables;
using BellaTro.RiskFinder.API.Export;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.API.Helpers;
using BellaTro.RiskFinder.API.Models;
using BellaTro.RiskFinder.Engine;
using BellaTro.RiskFinder.Model;
using BellaTro.RiskFinder.Model.Categories;
using BellaTro.RiskFinder.Model.Findings;
using BellaTro.RiskFinder.Model.Inspections;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Color = System.Drawing.Color;
using Style = Aspose.Cells.Style;

namespace BellaTro.RiskFinder.API.Export;

public class ExcelExportGenerator
{
	private readonly InspectionResult _result;
	/// <summary>
	/// User input layered on the result: FindingStatuses and FindingNotes are keyed by finding id
	/// as a string, and InspectionNotes by inspection id as a string; absent keys leave the cell
	/// empty.
	/// </summary>
	private readonly ExportRequest _exportRequest;

	// Collections
	private readonly Dictionary<int, string> _categoryNames;
	/// <summary>
	/// Both maps are read through the indexer, so a category or inspection id missing from the
	/// catalog throws KeyNotFoundException and ends the export.
	/// </summary>
	private readonly Dictionary<int, string> _inspectionNames;

	// Excel
	private Workbook _workbook = null!;
	/// <summary>
	/// Holds the sheet currently being written; GenerateSummary and GenerateDetails each reassign
	/// it, and SetTable and SetPrintSettings act on whichever sheet it holds when called. _row is
	/// the zero-based row cursor that every section reads and advances.
	/// </summary>
	private Worksheet _worksheet = null!;

	// Current state
	private int _row;

	/// <summary>
	/// Only the Result of the cache entry is kept; the inspector is created with null just to read
	/// its category and inspection catalogs.
	/// </summary>
	public ExcelExportGenerator(InspectionCacheEntry cachedInspection, ExportRequest exportRequest)
	{
		_result = cachedInspection.Result;
		_exportRequest = exportRequest;

		// Create mappings
		var inspector = new ExcelInspector(null);
		// Duplicate ids in either catalog make ToDictionary throw here, before any sheet is built.
		_categoryNames = inspector.GetCategories()
			.ToDictionary(category => category.Id, category => category.Name);
		_inspectionNames = inspector.GetInspections()
			.ToDictionary(inspection => inspection.Id, inspection => inspection.Name);
	}

	/// <summary>
	/// Each call replaces _workbook, so repeated calls build separate workbooks from the same data.
	/// The summary is added first after the default sheet is cleared, so index 0 below is the
	/// summary sheet.
	/// </summary>
	public Workbook Generate()
	{
		InitializeWorkbook();
		GenerateSummary();
		GenerateDetails();

		// Activate first sheet
		_workbook.Worksheets.ActiveSheetIndex = 0;

		// Final document properties
		_workbook.BuiltInDocumentProperties.CreatedTime = DateTime.Now; // Set last so properties are exactly matching file creation time

		return _workbook;
	}

	private void InitializeWorkbook()
	{
		// Create new workbook
		_workbook = new Workbook();
		// A new Workbook starts with a default sheet; clearing it lets the summary sheet take
		// index 0.
		_workbook.Worksheets.Clear();

		// Default style
		var style = _workbook.CreateStyle();
		style.Font.Name = "Calibri";
		style.Font.Size = 11;
		_workbook.DefaultStyle = style;
	}

	/// <summary>
	/// Generate must run first, because _workbook stays null until InitializeWorkbook assigns it.
	/// </summary>
	public void Save(string path)
	{
		_workbook.Save(path);
	}

	#region Summary

	/// <summary>
	/// Column 0 is a narrow spacer and content uses columns 1–7. _row starts at 1, so the first
	/// sheet row stays blank. With the current spacing the sections stack so that the summary table
	/// header lands on row 18.
	/// </summary>
	private void GenerateSummary()
	{
		_worksheet = _workbook.Worksheets.Add(ExcelExportConstants.WorksheetNameSummary);
		_row = 1;

		// Set column widths
		_worksheet.Cells.Columns[0].Width = 5;
		_worksheet.Cells.Columns[1].Width = 35;
		_worksheet.Cells.Columns[2].Width = 20;
		_worksheet.Cells.Columns[3].Width = 13;
		_worksheet.Cells.Columns[4].Width = 13;
		_worksheet.Cells.Columns[5].Width = 13;
		_worksheet.Cells.Columns[6].Width = 13;
		_worksheet.Cells.Columns[7].Width = 30;

		// Header ==============================================================
		AddHeader();

		// File info  ==========================================================
		AddFileInfo();

		// Statistics  =========================================================
		AddStatistics();

		// Summary table =======================================================
		AddSummaryTable(out var startRow, out var lastRow);
		// The table covers columns 1–7, so the filler in column 8 stays outside it.
		var table = SetTable("TableSummary", startRow, 1, lastRow, 7);
		table.ShowTotals = true;
		// ListColumns is indexed from the table's first column, so 2, 3 and 4 are Risk, Weakness
		// and Observation, 5 is Total and 6 is Notes; of these, only Total gets a sum in the
		// totals row.
		table.ListColumns[2].TotalsCalculation = TotalsCalculation.None;
		table.ListColumns[3].TotalsCalculation = TotalsCalculation.None;
		table.ListColumns[4].TotalsCalculation = TotalsCalculation.None;
		table.ListColumns[5].TotalsCalculation = TotalsCalculation.Sum;
		table.ListColumns[6].TotalsCalculation = TotalsCalculation.None;

		// Set print settings
		SetPrintSettings(PaperSizeType.PaperA4, PageOrientationType.Portrait, startRow);
		_worksheet.IsGridlinesVisible = false;
		// When findings exist, the last used column is the filler column 8, so MaxColumn - 1 ends
		// the print area at H and keeps the filler off the page.
		_worksheet.PageSetup.PrintArea = "B1:" + CellsHelper.CellIndexToName(_worksheet.Cells.MaxRow, _worksheet.Cells.MaxColumn - 1);
	}

	/// <summary>
	/// Places the logo and title on the current row and the export time on the next, then leaves
	/// one blank row.
	/// </summary>
	private void AddHeader()
	{
		// Title
		var titleStyle = _workbook.CreateStyle();
		titleStyle.Font.Color = ExcelExportConstants.ColorGreen;
		titleStyle.Font.IsBold = true;
		titleStyle.Font.Size = 12;

		// Value
		var dateTimeStyle = _workbook.CreateStyle();
		dateTimeStyle.Font.Color = ExcelExportConstants.ColorGray;
		dateTimeStyle.Custom = ExcelExportConstants.NumberFormatDate;
		dateTimeStyle.HorizontalAlignment = TextAlignmentType.Left;

		// Add logo
		var stream = FileHelper.GetEmbeddedFile(ExcelExportConstants.ImagePathLogo);
		_worksheet.Pictures.Add(_row, 1, stream, 25, 25);

		// Title: Analysis result
		_worksheet.Cells[_row, 2].Value = "Analysis Result".ToUpper();
		_worksheet.Cells[_row, 2].SetStyle(titleStyle);

		// Datetime
		_row++;
		// This is the export time, not the inspected file's timestamp.
		_worksheet.Cells[_row, 2].Value = DateTime.Now;
		_worksheet.Cells[_row, 2].SetStyle(dateTimeStyle);

		_row += 2;
	}

	/// <summary>
	/// Writes five label/value rows, with labels in column 1 and values in column 2, followed by
	/// one blank row.
	/// </summary>
	private void AddFileInfo()
	{
		// FileName
		var valueStyle = _workbook.CreateStyle();
		valueStyle.Font.Color = ExcelExportConstants.ColorOrange;
		valueStyle.Font.Size = 12;

		// DateTime
		var dateTimeStyle = _workbook.CreateStyle();
		dateTimeStyle.Custom = ExcelExportConstants.NumberFormatDate;

		// Title
		var titleStyle = _workbook.CreateStyle();
		titleStyle.Font.IsBold = true;

		// Total
		var totalStyle = _workbook.CreateStyle();
		totalStyle.HorizontalAlignment = TextAlignmentType.Left;

		var start = _row;

		// File name
		_worksheet.Cells[_row, 1].Value = "File name";
		_worksheet.Cells[_row, 2].Value = _result.Workbook.FileName;
		_worksheet.Cells[_row, 2].SetStyle(valueStyle);
		_row++;

		// File size
		_worksheet.Cells[_row, 1].Value = "File size";
		// Uses two decimals, so 1536 bytes becomes "1.50 KB".
		_worksheet.Cells[_row, 2].Value = ExcelExportHelpers.FormatBytes(_result.Workbook.FileSizeBytes, 2);
		_row++;

		// File modified
		_worksheet.Cells[_row, 1].Value = "Last modified";
		_worksheet.Cells[_row, 2].Value = _result.Workbook.LastModified;
		_worksheet.Cells[_row, 2].SetStyle(dateTimeStyle);
		_row++;

		// Last modified by
		_worksheet.Cells[_row, 1].Value = "Last modified by";
		_worksheet.Cells[_row, 2].Value = _result.Workbook.LastModifiedBy;
		_row++;

		// No. of worksheets
		_worksheet.Cells[_row, 1].Value = "Number of worksheets";
		_worksheet.Cells[_row, 2].Value = _result.Worksheets.Count;
		_row++;

		var end = _row - 1;

		// ApplyStyle with a StyleFlag changes only the flagged property, so the orange file name
		// and the per-cell date format survive; SetStyle would replace them.
		_worksheet
			.Range(start, 1, end, 1)
			.ApplyStyle(titleStyle, new StyleFlag() { FontBold = true });
		_worksheet
			.Range(start, 2, end, 2)
			.ApplyStyle(totalStyle, new StyleFlag() { HorizontalAlignment = true });

		_row++;
	}

	/// <summary>
	/// Counts come from the request's status values, matched to the same lowercase keys that
	/// FindingHelpers uses; any other value falls in none of the four status rows.
	/// </summary>
	private void AddStatistics()
	{
		// Title
		var titleStyle = _workbook.CreateStyle();
		titleStyle.Font.Color = ExcelExportConstants.ColorGreen;
		titleStyle.Font.IsBold = true;

		// Value
		var valueStyle = _workbook.CreateStyle();
		valueStyle.HorizontalAlignment = TextAlignmentType.Left;
		valueStyle.Custom = ExcelExportConstants.NumberFormatNumberOrDash;

		// Total
		var totalStyle = _workbook.CreateStyle();
		totalStyle.HorizontalAlignment = TextAlignmentType.Left;
		totalStyle.Custom = ExcelExportConstants.NumberFormatNumberOrDash;
		totalStyle.Font.IsBold = true;

		var start = _row;

		_worksheet.Cells[_row, 1].Value = "No status";
		// Every finding without a status entry counts as having no status: 12 findings with 5
		// entries give 7.
		_worksheet.Cells[_row, 2].Value = _result.FindingSummary.TotalCount - _exportRequest.FindingStatuses.Values.Count;
		_row++;

		_worksheet.Cells[_row, 1].Value = "Unacceptable";
		_worksheet.Cells[_row, 2].Value = _exportRequest.FindingStatuses.Values.Count(x => x == "unacceptable");
		_row++;
		_worksheet.Cells[_row, 1].Value = "Up for discussion";
		_worksheet.Cells[_row, 2].Value = _exportRequest.FindingStatuses.Values.Count(x => x == "discussion");
		_row++;
		_worksheet.Cells[_row, 1].Value = "Acceptable";
		_worksheet.Cells[_row, 2].Value = _exportRequest.FindingStatuses.Values.Count(x => x == "acceptable");
		_row++;
		_worksheet.Cells[_row, 1].Value = "Irrelevant";
		_worksheet.Cells[_row, 2].Value = _exportRequest.FindingStatuses.Values.Count(x => x == "irrelevant");
		_row++;

		_worksheet.Cells[_row, 1].Value = "Total";
		_worksheet.Cells[_row, 2].Value = _result.FindingSummary.TotalCount;
		_row++;

		var end = _row - 1;

		// SetStyle replaces the whole style, so the Total row's bold style has to come after the
		// column-wide value style, or it would be overwritten.
		_worksheet.Range(start, 1, end, 1).SetStyle(titleStyle);
		_worksheet.Range(start, 2, end, 2).SetStyle(valueStyle);
		_worksheet.Range(end, 2, end, 2).SetStyle(totalStyle);

		_row += 2;
	}

	/// <summary>
	/// start is the header row and last is the final data row, and both become the table bounds.
	/// Each inspection in each category gets one row, in result order. Column 8 gets a zero-width
	/// space so that long Notes text in column 7 can't overflow into the empty cells to its right.
	/// </summary>
	private void AddSummaryTable(out int start, out int last)
	{
		start = _row;

		// Styles
		var riskStyle = _workbook.CreateStyle();
		riskStyle.Font.Color = ExcelExportConstants.ColorRisk;
		riskStyle.Custom = ExcelExportConstants.NumberFormatNumberOrDash;
		var weaknessStyle = _workbook.CreateStyle();
		weaknessStyle.Font.Color = ExcelExportConstants.ColorWeakness;
		weaknessStyle.Custom = ExcelExportConstants.NumberFormatNumberOrDash;
		var observationStyle = _workbook.CreateStyle();
		observationStyle.Font.Color = ExcelExportConstants.ColorObservation;
		observationStyle.Custom = ExcelExportConstants.NumberFormatNumberOrDash;
		var hyperlinkStyle = _workbook.CreateBuiltinStyle(BuiltinStyleType.Hyperlink);
		hyperlinkStyle.Font.Color = ExcelExportConstants.ColorHyperlink;

		// Headers
		_worksheet.Cells[_row, 1].Value = "Inspection";
		_worksheet.Cells[_row, 2].Value = "Category";
		_worksheet.Cells[_row, 3].Value = "Risk";
		_worksheet.Cells[_row, 4].Value = "Weakness";
		_worksheet.Cells[_row, 5].Value = "Observation";
		_worksheet.Cells[_row, 6].Value = "Total";
		_worksheet.Cells[_row, 7].Value = "Notes";
		_row++;

		if (_result.Findings.Count > 0)
		{
			// Findings on the details sheet start at row 1 and follow this same
			// category-then-inspection order, so a running sum of TotalCount gives each inspection
			// its row span; this relies on TotalCount matching the findings written there for that
			// inspection.
			var findingRow = 1;
			foreach (var categoryInspections in _result.Categories)
			{
				foreach (var inspectionFindings in categoryInspections.Inspections)
				{
					// Static
					_worksheet.Cells[_row, 1].Value = _inspectionNames[inspectionFindings.InspectionId];
					_worksheet.Cells[_row, 2].Value = _categoryNames[categoryInspections.CategoryId];

					// Counts
					_worksheet.Cells[_row, 3].Value = inspectionFindings.FindingSummary.RiskCount;
					_worksheet.Cells[_row, 4].Value = inspectionFindings.FindingSummary.WeaknessCount;
					_worksheet.Cells[_row, 5].Value = inspectionFindings.FindingSummary.ObservationCount;
					_worksheet.Cells[_row, 6].Value = inspectionFindings.FindingSummary.TotalCount;

					// Notes
					_worksheet.Cells[_row, 7].Value = _exportRequest.InspectionNotes.GetValueOrDefault(inspectionFindings.InspectionId.ToString());

					// Force set empty cell texts
					_worksheet.Cells[_row, 8].Value = '\u200B';

					// Styles
					_worksheet.Cells[_row, 3].SetStyle(riskStyle);
					_worksheet.Cells[_row, 4].SetStyle(weaknessStyle);
					_worksheet.Cells[_row, 5].SetStyle(observationStyle);

					// Create link to details sheet filtered by inspection
					var startIndex = findingRow;
					// For example, a first inspection with 3 findings links rows 1–3 (A2:J4), and
					// a next one with 2 links rows 4–5 (A5:J6).
					findingRow += inspectionFindings.FindingSummary.TotalCount;
					var lastIndex = findingRow - 1;
					var lastIndexName = CellsHelper.CellIndexToName(lastIndex, 9); // Always take a column to the end, so the text doesn't change when findings are added
					var startIndexName = CellsHelper.CellIndexToName(startIndex, 0);
					var link = $"'{ExcelExportConstants.WorksheetNameDetails}'!{startIndexName}:{lastIndexName}";
					// The link sits on the Total count cell in column 6.
					_worksheet.Hyperlinks.Add(_row, 6, 1, 1, link);
					_worksheet.Cells[_row, 6].SetStyle(hyperlinkStyle);

					_row++;
				}
			}
		}
		else
		{
			// With no findings, one blank row is left so the table still has a body row under its
			// header.
			_row++;
		}

		last = _row - 1;
	}

	#endregion

	#region Details

	/// <summary>
	/// _row starts at 0, so the header is the first sheet row and findings begin at row 1, which is
	/// the offset the summary links assume. The table spans columns 0–9, and column 10 holds the
	/// filler.
	/// </summary>
	private void GenerateDetails()
	{
		_worksheet = _workbook.Worksheets.Add(ExcelExportConstants.WorksheetNameDetails);
		_row = 0;

		// Set column widths
		_worksheet.Cells.Columns[0].Width = 5;
		_worksheet.Cells.Columns[1].Width = 30;
		_worksheet.Cells.Columns[2].Width = 15;
		_worksheet.Cells.Columns[3].Width = 25;
		_worksheet.Cells.Columns[4].Width = 15;
		_worksheet.Cells.Columns[5].Width = 60;
		_worksheet.Cells.Columns[6].Width = 50;
		_worksheet.Cells.Columns[7].Width = 50;
		_worksheet.Cells.Columns[8].Width = 30;
		_worksheet.Cells.Columns[9].Width = 30;

		AddFindingTable(out var start, out var last);
		SetTable("TableDetails", start, 0, last, 9);

		// Set print settings
		SetPrintSettings(PaperSizeType.PaperA4, PageOrientationType.Landscape, start);
		// Because the filler sits in column 10, the print area ends at J; header row 0 repeats as
		// "$1:$1".
		_worksheet.PageSetup.PrintArea = "A1:" + CellsHelper.CellIndexToName(_worksheet.Cells.MaxRow, _worksheet.Cells.MaxColumn - 1);
	}

	/// <summary>
	/// findingNumber stays equal to _row, because both count from the header row at 0.
	/// </summary>
	private void AddFindingTable(out int start, out int last)
	{
		start = _row;

		// Styles
		var riskStyle = _workbook.CreateStyle();
		riskStyle.Font.Color = ExcelExportConstants.ColorRisk;
		var weaknessStyle = _workbook.CreateStyle();
		weaknessStyle.Font.Color = ExcelExportConstants.ColorWeakness;
		var observationStyle = _workbook.CreateStyle();
		observationStyle.Font.Color = ExcelExportConstants.ColorObservation;
		var contentStyle = _workbook.CreateStyle();
		contentStyle.Number = 49; // Text, prevents formulas from taking effect (e.g. when CSV export, change index)

		// Headers
		_worksheet.Cells[_row, 0].Value = "#";
		_worksheet.Cells[_row, 1].Value = "Inspection";
		_worksheet.Cells[_row, 2].Value = "Level";
		_worksheet.Cells[_row, 3].Value = "Location";
		_worksheet.Cells[_row, 4].Value = "Place";
		_worksheet.Cells[_row, 5].Value = "Formula";
		_worksheet.Cells[_row, 6].Value = "Find it";
		_worksheet.Cells[_row, 7].Value = "Fix it";
		_worksheet.Cells[_row, 8].Value = "Status";
		_worksheet.Cells[_row, 9].Value = "Notes";
		_row++;

		var findingNumber = 1;
		if (_result.Findings.Count > 0)
		{
			// Flattens categories, then inspections, then finding ids, and resolves each id
			// through _result.Findings; this order must match AddSummaryTable's loop so its
			// hyperlinks hit the right rows.
			var findings = _result.Categories
				.SelectMany(categoryInspections => categoryInspections.Inspections)
				.SelectMany(inspectionFindings => inspectionFindings.Findings)
				.Select(findingId => _result.Findings[findingId]);

			foreach (var finding in findings)
			{
				// HTML tags are removed before the markdown pass, and the result is truncated when
				// written to column 7.
				var improvement = ExcelExportHelpers.StripMarkdown(ExcelExportHelpers.StripHtml(finding.ImprovementText));

				// Static 
				_worksheet.Cells[_row, 0].Value = findingNumber;
				_worksheet.Cells[_row, 1].Value = _inspectionNames[finding.InspectionId];

				// Any level other than Risk, Weakness or Observation makes the style switch below
				// throw ArgumentOutOfRangeException, which ends the whole export.
				_worksheet.Cells[_row, 2].Value = finding.Level.ToString();
				_worksheet.Cells[_row, 3].Value = finding.GetLocation();
				_worksheet.Cells[_row, 4].Value = ExcelExportHelpers.TruncateText(finding.GetPlace(), ExcelExportConstants.CellValueMaxLength);
				// The formula is written untruncated, so the highlight offsets below index the
				// same text.
				_worksheet.Cells[_row, 5].Value = finding.GetFormula();
				_worksheet.Cells[_row, 6].Value = finding.GetFindIt();
				_worksheet.Cells[_row, 7].Value = ExcelExportHelpers.TruncateText(improvement, ExcelExportConstants.CellValueMaxLength);

				// Dynamic
				_worksheet.Cells[_row, 8].Value = FindingHelpers.GetStatusLabel(_exportRequest.FindingStatuses.GetValueOrDefault(finding.Id.ToString()));
				// A finding with no status entry passes null to GetStatusLabel above, which maps
				// it to an empty string.
				_worksheet.Cells[_row, 9].Value = _exportRequest.FindingNotes.GetValueOrDefault(finding.Id.ToString());

				// Force set empty cell texts
				_worksheet.Cells[_row, 10].Value = '\u200B';

				// Styles
				_worksheet.Cells[_row, 2].SetStyle(finding.Level switch
				{
					FindingLevel.Risk => riskStyle,
					FindingLevel.Weakness => weaknessStyle,
					FindingLevel.Observation => observationStyle,
					_ => throw new ArgumentOutOfRangeException(nameof(finding.Level), finding.Level, null)
				});

				// Highlights
				var highlights = finding switch
				{
					FormulaFinding formulaFinding => formulaFinding.FormulaHighlights,
					DefinedNameFinding definedNameFinding => definedNameFinding.FormulaHighlights,
					_ => null
				};
				// Highlights is a flat list of start/end pairs with exclusive ends, so [4, 9, 15,
				// 20] bolds and colours characters 4–8 and 15–19 of the formula cell.
				if (highlights != null)
				{
					for (var i = 0; i < highlights.Count; i += 2)
					{
						int startIndex = highlights[i];
						int length = highlights[i + 1] - startIndex;
						var setting = _worksheet.Cells[_row, 5].Characters(startIndex, length);
						setting.TextOptions.Color = ExcelExportConstants.ColorHighlight;
						setting.Font.IsBold = true;
					}
				}

				_worksheet.Cells[_row, 5].SetStyle(contentStyle);
				_worksheet.Cells[_row, 6].SetStyle(contentStyle);
				_worksheet.Cells[_row, 7].SetStyle(contentStyle);

				findingNumber++;
				_row++;
			}
		}
		else
		{
			_row++;
		}

		last = _row - 1;
	}

	#endregion

	#region Helpers

	/// <summary>
	/// Adds a table over zero-based bounds with its first row as headers and returns it for further
	/// settings; Excel requires each table name in a workbook to be unique.
	/// </summary>
	private ListObject SetTable(string name, int firstRow, int firstCol, int lastRow, int lastCol)
	{
		var index = _worksheet.ListObjects.Add(firstRow, firstCol, lastRow, lastCol, true);
		var table = _worksheet.ListObjects[index];
		table.DisplayName = name;
		table.ShowHeaderRow = true;
		table.ShowTableStyleRowStripes = false;
		table.ShowTableStyleFirstColumn = true;
		table.TableStyleType = TableStyleType.TableStyleLight9;

		return table;
	}

	/// <summary>
	/// FitToPagesWide 1 with FitToPagesTall 0 scales the sheet to one page wide and lets its height
	/// run over as many pages as needed. repeatHeader is a zero-based row; null leaves print titles
	/// unset.
	/// </summary>
	private void SetPrintSettings(PaperSizeType paperSize, PageOrientationType orientation, int? repeatHeader = default)
	{
		_worksheet.PageSetup.PaperSize = paperSize;
		_worksheet.PageSetup.Orientation = orientation;
		_worksheet.PageSetup.FitToPagesWide = 1;
		_worksheet.PageSetup.FitToPagesTall = 0;
		_worksheet.PageSetup.LeftMargin = 1.0;
		_worksheet.PageSetup.RightMargin = 1.0;
		_worksheet.PageSetup.TopMargin = 1.0;
		_worksheet.PageSetup.BottomMargin = 1.0;

		if (repeatHeader != null)
		{
			_worksheet.PageSetup.PrintTitleRows = $"${repeatHeader.Value + 1}:${repeatHeader.Value + 1}"; // +1 for header
		}
	}

	#endregion
}
