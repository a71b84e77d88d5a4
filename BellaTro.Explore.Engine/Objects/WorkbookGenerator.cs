/*
 * Assembles the model Workbook summary from a loaded Aspose workbook plus worksheet and VBA module
 * results built beforehand. Per-sheet CellInfo is summed into workbook totals, and the VBA modules
 * supply the line and module counts, so both collections must be complete before GetObject is
 * called. File facts come from the Aspose workbook's FileName. ExcelReader sets that to the
 * original path even when it opened a temporary copy. Unknown file formats or calculation modes
 * throw ArgumentOutOfRangeException and abort the summary.
 */
using Aspose.Cells;
using BellaTro.Explore.Engine.Extensions;
using BellaTro.Explore.Model.Objects;
using Workbook = BellaTro.Explore.Model.Objects.Workbook;
using Worksheet = BellaTro.Explore.Model.Objects.Worksheet;

namespace BellaTro.Explore.Engine.Objects;

public class WorkbookGenerator
{
    private readonly Aspose.Cells.Workbook _workbook;
    private readonly ICollection<Worksheet> _worksheets;
    private readonly ICollection<VbaModule> _vbaModules;

    public WorkbookGenerator(
        Aspose.Cells.Workbook workbook,
        ICollection<Worksheet> worksheets,
        ICollection<VbaModule> vbaModules)
    {
        _workbook = workbook;
        _worksheets = worksheets;
        _vbaModules = vbaModules;
    }

    public Workbook GetObject()
    {
        // FileName holds the full path, and the FileInfo gives the short name and write time. The
        // size falls back to 0 when nothing exists at that path.
        var file = new FileInfo(_workbook.FileName);
        var fileType = GetWorkbookFileType();

        return new Workbook
        {
            FileName = file.Name,
            FullPath = _workbook.FileName,
            FileSizeBytes = file.Exists ? (int) file.Length : 0,
            FileType = fileType,
            LastWriteTime = file.LastWriteTime,
            HasVba = _workbook.HasMacro,
            IsEncrypted = _workbook.Settings.IsEncrypted,
            IsProtected = _workbook.Settings.IsProtected,
            CalculationMode = GetWorkbookCalculationMode(),
            Properties = GetWorkbookProperties(),
            CellInfo = GetWorkbookCellInfo(),
            VbaInfo = _workbook.HasMacro
                ? GetWorkbookVbaInfo()
                : null,
        };
    }

    /// <summary>
    /// Any FileFormat outside these seven throws, which aborts GetObject before the Workbook is
    /// built.
    /// </summary>
    private WorkbookFileType GetWorkbookFileType() => _workbook.FileFormat switch
    {
        FileFormatType.Excel97To2003 => WorkbookFileType.Xls,
        FileFormatType.Xlt => WorkbookFileType.Xlt,
        FileFormatType.Xlsb => WorkbookFileType.Xlsb,
        FileFormatType.Xlsm => WorkbookFileType.Xlsm,
        FileFormatType.Xlsx => WorkbookFileType.Xlsx,
        FileFormatType.Xltm => WorkbookFileType.Xltm,
        FileFormatType.Xltx => WorkbookFileType.Xltx,
        _ => throw new ArgumentOutOfRangeException(nameof(_workbook.FileFormat),
            _workbook.FileFormat, "Unknown file type")
    };

    /// <summary>
    /// Excel's AutomaticExceptTable is renamed to AutomaticExceptDataTables in the model. Any other
    /// mode throws.
    /// </summary>
    private WorkbookCalculationMode GetWorkbookCalculationMode() => _workbook.Settings.FormulaSettings.CalculationMode switch
    {
        CalcModeType.Manual => WorkbookCalculationMode.Manual,
        CalcModeType.Automatic => WorkbookCalculationMode.Automatic,
        CalcModeType.AutomaticExceptTable => WorkbookCalculationMode.AutomaticExceptDataTables,
        _ => throw new ArgumentOutOfRangeException(nameof(_workbook.Settings.FormulaSettings.CalculationMode),
            _workbook.Settings.FormulaSettings.CalculationMode, "Unknown calculation mode")
    };
    
    /// <summary>
    /// Text properties pass through NullIfEmpty, while the created and last-saved times are copied
    /// as they are.
    /// </summary>
    private WorkbookProperties GetWorkbookProperties()
    {
        return new WorkbookProperties
        {
            Created = _workbook.BuiltInDocumentProperties.CreatedTime,
            CreatedBy = _workbook.BuiltInDocumentProperties.Author.NullIfEmpty(),
            LastModified = _workbook.BuiltInDocumentProperties.LastSavedTime,
            LastModifiedBy = _workbook.BuiltInDocumentProperties.LastSavedBy.NullIfEmpty(),
            Title = _workbook.BuiltInDocumentProperties.Title.NullIfEmpty(),
            Category = _workbook.BuiltInDocumentProperties.Category.NullIfEmpty(),
            Company = _workbook.BuiltInDocumentProperties.Company.NullIfEmpty(),
            Keywords = _workbook.BuiltInDocumentProperties.Keywords.NullIfEmpty(),
        };
    }

    /// <summary>
    /// Each counter is the sum of that counter over all worksheets, so an empty collection gives
    /// all zeros. Example: sheets with 120 and 30 total cells give TotalCellCount 150.
    /// </summary>
    private CellInfo GetWorkbookCellInfo()
    {
        return new CellInfo
        {
            TotalCellCount = _worksheets.Sum(x => x.CellInfo.TotalCellCount),
            DataCellCount = _worksheets.Sum(x => x.CellInfo.DataCellCount),
            FormulaCellCount = _worksheets.Sum(x => x.CellInfo.FormulaCellCount),
            BooleanCellCount = _worksheets.Sum(x => x.CellInfo.BooleanCellCount),
            DateTimeCellCount = _worksheets.Sum(x => x.CellInfo.DateTimeCellCount),
            ErrorCellCount = _worksheets.Sum(x => x.CellInfo.ErrorCellCount),
            NumericCellCount = _worksheets.Sum(x => x.CellInfo.NumericCellCount),
            TextCellCount = _worksheets.Sum(x => x.CellInfo.TextCellCount),
        };
    }
    
    /// <summary>
    /// Returns null when HasMacro is true but there is no VbaProject. ModuleCount counts only the
    /// modules VbaModuleGenerator kept, those with non-empty code, so it can be lower than the
    /// project's module count.
    /// </summary>
    private WorkbookVbaInfo? GetWorkbookVbaInfo()
    {
        if (_workbook.VbaProject == null)
            return null;
        
        return new WorkbookVbaInfo
        {
            IsProtected = _workbook.VbaProject.IsProtected,
            TotalLineCount = _vbaModules.Sum(x => x.LineCount),
            ModuleCount = _vbaModules.Count,
        };
    }
}
