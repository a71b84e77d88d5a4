/*
 * Turns each Aspose worksheet into a model Worksheet, in workbook order. For every sheet it first
 * runs CellDetailsGenerator for cell counts and unique formulas, logs them at debug level, and
 * then adds the sheet's own properties. A failure on any sheet gets the sheet name attached under
 * the ErrorMessage key and is rethrown, so one failing sheet ends the whole run.
 */
using System.Drawing;
using Aspose.Cells;
using Microsoft.Extensions.Logging;
using BellaTro.Explore.Engine.DTO;
using BellaTro.Explore.Model.Objects;
using Worksheet = BellaTro.Explore.Model.Objects.Worksheet;

namespace BellaTro.Explore.Engine.Objects;

public class WorksheetGenerator
{
    private readonly Aspose.Cells.Workbook _workbook;
    private readonly ILogger _logger;

    public WorksheetGenerator(Aspose.Cells.Workbook workbook, ILogger logger)
    {
        _workbook = workbook;
        _logger = logger;
    }

    public List<Worksheet> GetObjects()
    {
        var worksheets = new List<Worksheet>();

        foreach (var worksheet in _workbook.Worksheets)
        {
            try
            {
                // Cell details are computed per sheet before the model object, because both the
                // log line and GenerateWorksheet use them.
                var cellDetails = new CellDetailsGenerator(worksheet).GetResult();
                _logger.LogDebug("- {CellCount} cells, {Formulas} unique formulas found in '{Worksheet}'", cellDetails.CellInfo.TotalCellCount, cellDetails.UniqueFormulas.Count, worksheet.Name);

                worksheets.Add(GenerateWorksheet(worksheet, cellDetails));
            }
            catch (Exception e)
            {
                e.Data["ErrorMessage"] = $"Error at worksheet {worksheet.Name}";
                throw;
            }
        }
        
        return worksheets;
    }

    private static Worksheet GenerateWorksheet(Aspose.Cells.Worksheet worksheet, CellDetails cellDetails)
    {
        // ColorTranslator.ToHtml turns the tab colour into an HTML colour string, and the cell
        // counts and formulas come from the precomputed CellDetails.
        return new Worksheet
        {
            Name = worksheet.Name,
            CodeName = worksheet.CodeName,
            TabColor = ColorTranslator.ToHtml(worksheet.TabColor),
            Index = worksheet.Index,
            Type = GetWorksheetType(worksheet),
            Protection = GetWorksheetProtection(worksheet),
            Visibility = GetWorksheetVisibility(worksheet),
            CellInfo = cellDetails.CellInfo,
            Formulas = cellDetails.UniqueFormulas,
        };
    }

    /// <summary>
    /// All three macro sheet kinds (VB, BIFF4Macro and InternationalMacro) become Macro. Any
    /// unlisted type throws and fails the sheet.
    /// </summary>
    private static WorksheetType GetWorksheetType(Aspose.Cells.Worksheet worksheet) => worksheet.Type switch
    {
        SheetType.VB => WorksheetType.Macro,
        SheetType.Worksheet => WorksheetType.Worksheet,
        SheetType.Chart => WorksheetType.Chart,
        SheetType.BIFF4Macro => WorksheetType.Macro,
        SheetType.InternationalMacro => WorksheetType.Macro,
        SheetType.Dialog => WorksheetType.Dialog,
        _ => throw new ArgumentOutOfRangeException(nameof(worksheet.Type), worksheet.Type, "Unknown worksheet type")
    };
    
    /// <summary>
    /// A null worksheet matches neither property pattern and yields NotProtected. A protected sheet
    /// is split by whether its protection has a password.
    /// </summary>
    private static WorksheetProtection GetWorksheetProtection(Aspose.Cells.Worksheet? worksheet)
    {
        if (worksheet is {IsProtected: true, Protection.IsProtectedWithPassword: false})
            return WorksheetProtection.Protected;

        if (worksheet is {IsProtected: true, Protection.IsProtectedWithPassword: true})
            return WorksheetProtection.ProtectedWithPassword;

        return WorksheetProtection.NotProtected;
    }

    /// <summary>
    /// Maps the three visibility states one to one, and any other value throws.
    /// </summary>
    private static WorksheetVisibility GetWorksheetVisibility(Aspose.Cells.Worksheet worksheet) => worksheet.VisibilityType switch
    {
        VisibilityType.Hidden => WorksheetVisibility.Hidden,
        VisibilityType.VeryHidden => WorksheetVisibility.VeryHidden,
        VisibilityType.Visible => WorksheetVisibility.Visible,
        _ => throw new ArgumentOutOfRangeException(nameof(worksheet.VisibilityType), worksheet.VisibilityType, "Unknown worksheet visibility")
    };
}
