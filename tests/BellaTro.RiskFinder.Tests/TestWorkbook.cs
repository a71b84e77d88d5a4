using BellaTro.RiskFinder.Engine;
using BellaTro.RiskFinder.Engine.IO;
using BellaTro.RiskFinder.Model;
using DocumentFormat.OpenXml.Packaging;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace BellaTro.RiskFinder.Tests;

/// <summary>
/// Makes workbooks with NPOI in a temp folder and inspects them as the inspect endpoint does:
/// <see cref="ExcelReader.LoadFile"/>, then <see cref="ExcelInspector.Inspect"/>.
/// </summary>
internal static class TestWorkbook
{
    /// <summary>
    /// All tests in the run share this folder. Save gives each file a new Guid name, so tests
    /// running at the same time never overwrite each other's workbooks.
    /// </summary>
    public static readonly string Folder = Directory.CreateTempSubdirectory("bellatro-riskfinder-tests-").FullName;

    /// <summary>
    /// Builds an xlsx workbook from cells ("A1" or "Sheet2!A1" → number, text or "=formula"), lets the caller
    /// change it further, saves it, lets the caller edit the saved parts that NPOI cannot write (OpenXml) and inspects it.
    /// </summary>
    public static InspectionResult Inspect(object[] cells, Action<XSSFWorkbook>? change = null, Action<WorkbookPart>? edit = null)
    {
        var workbook = new XSSFWorkbook();
        // Cells come in address/value pairs. An odd count throws IndexOutOfRangeException when
        // reading the missing value.
        for (var i = 0; i < cells.Length; i += 2)
        {
            SetCell(workbook, (string)cells[i], cells[i + 1]);
        }
        change?.Invoke(workbook);
        var path = Save(workbook);
        if (edit != null)
        {
            // The using ends with this block, so the OpenXml edits are written back before Inspect
            // reads the file.
            using var document = SpreadsheetDocument.Open(path, true);
            edit(document.WorkbookPart!);
        }
        return Inspect(path);
    }

    public static InspectionResult Inspect(string path)
    {
        return new ExcelInspector().Inspect(ExcelReader.LoadFile(path), CancellationToken.None);
    }

    public static string Save(IWorkbook workbook, string extension = ".xlsx")
    {
        // The spreadsheet format needs at least one sheet, so an empty workbook could not be saved
        // as a valid xlsx.
        if (workbook.NumberOfSheets == 0)
        {
            workbook.CreateSheet("Sheet1");
        }

        // Cached values, as Excel would have saved them.
        var evaluator = workbook.GetCreationHelper().CreateFormulaEvaluator();
        foreach (var cell in Enumerable.Range(0, workbook.NumberOfSheets).Select(workbook.GetSheetAt)
                     .SelectMany(sheet => sheet.Cast<IRow>()).SelectMany(row => row.Cells)
                     .Where(cell => cell.CellType == CellType.Formula))
        {
            try
            {
                evaluator.EvaluateFormulaCell(cell);
            }
            catch (Exception)
            {
                // NPOI cannot compute every function; the cell keeps no cached value then.
            }
        }

        var path = Path.Combine(Folder, Guid.NewGuid() + extension);
        using (var stream = File.Create(path))
        {
            workbook.Write(stream, false);
        }
        return path;
    }

    public static ICell SetCell(IWorkbook workbook, string address, object value)
    {
        // Without '!', IndexOf returns -1, so the slice below starts at 0 and takes the whole
        // address. "Sheet2!A1" gives sheet Sheet2 and A1; "B3" gives Sheet1 and B3.
        var sheetName = address.Contains('!') ? address[..address.IndexOf('!')] : "Sheet1";
        var sheet = workbook.GetSheet(sheetName) ?? workbook.CreateSheet(sheetName);
        var reference = new CellReference(address[(address.IndexOf('!') + 1)..]);
        var row = sheet.GetRow(reference.Row) ?? sheet.CreateRow(reference.Row);
        // An existing cell is reused, so setting the same address twice keeps the last value.
        var cell = row.GetCell(reference.Col) ?? row.CreateCell(reference.Col);
        switch (value)
        {
            // Only a leading '=' makes a formula, and NPOI takes it without the '='. A string such
            // as "5" stays text.
            case string text when text.StartsWith('='):
                cell.SetCellFormula(text[1..]);
                break;
            case string text:
                cell.SetCellValue(text);
                break;
            default:
                cell.SetCellValue(Convert.ToDouble(value));
                break;
        }
        return cell;
    }
}
