// Replacement for Aspose.Cells (a commercial library that cannot be had here): workbook settings (date system,
// protection, calculation, link updates) and the built-in document properties, read through NPOI.
using System;
using System.Linq;
using NPOI.HSSF.Record;
using NPOI.HSSF.UserModel;
using NPOI.OpenXmlFormats.Spreadsheet;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    public class WorkbookSettings
    {
        private readonly Workbook _workbook;

        internal WorkbookSettings(Workbook workbook)
        {
            _workbook = workbook;
            FormulaSettings = new FormulaSettings(workbook);
        }

        /// <summary>True when the workbook uses the 1904 date system.</summary>
        public bool Date1904 => _workbook.Npoi switch
        {
            XSSFWorkbook x => x.IsDate1904(),
            HSSFWorkbook h => h.IsDate1904(),
            _ => false,
        };

        public int FirstVisibleTab
        {
            get => _workbook.Npoi.FirstVisibleTab;
            set => _workbook.Npoi.FirstVisibleTab = value;
        }

        public FormulaSettings FormulaSettings { get; }

        /// <summary>True for an .xls whose content was encrypted (read with the default password).</summary>
        public bool IsEncrypted => _workbook.Npoi is HSSFWorkbook h && h.InternalWorkbook.Records.OfType<FilePassRecord>().Any();

        /// <summary>True when the workbook structure is protected.</summary>
        public bool IsProtected => _workbook.Npoi switch
        {
            XSSFWorkbook x => x.IsStructureLocked(),
            HSSFWorkbook h => h.InternalWorkbook.Records.OfType<ProtectRecord>().Any(r => r.Protect),
            _ => false,
        };

        /// <summary>Kept for the exporters; texts are always written as texts.</summary>
        public bool QuotePrefixToStyle { get; set; } = true;

        /// <summary>How external links are updated when the workbook is opened (xlsx workbook property).</summary>
        public UpdateLinksType UpdateLinksType => _workbook.Npoi is XSSFWorkbook x && x.GetCTWorkbook().workbookPr is { } pr
            ? pr.updateLinks switch
            {
                ST_UpdateLinks.never => UpdateLinksType.Never,
                ST_UpdateLinks.always => UpdateLinksType.Always,
                _ => UpdateLinksType.UserSet,
            }
            : UpdateLinksType.UserSet;
    }

    public class FormulaSettings
    {
        private readonly Workbook _workbook;

        internal FormulaSettings(Workbook workbook)
        {
            _workbook = workbook;
        }

        private CT_CalcPr CalcPr => (_workbook.Npoi as XSSFWorkbook)?.GetCTWorkbook().calcPr;

        /// <summary>The records of the first sheet of an .xls (where BIFF keeps the calculation settings).</summary>
        private System.Collections.Generic.IEnumerable<object> SheetRecords =>
            _workbook.Npoi is HSSFWorkbook h && h.NumberOfSheets > 0
                ? ((HSSFSheet)h.GetSheetAt(0)).Sheet.Records.Cast<object>()
                : Enumerable.Empty<object>();

        /// <summary>
        /// This property, CalculateOnSave and EnableIterativeCalculation are read-only in this
        /// stub, whereas Aspose.Cells lets all three be set.
        /// </summary>
        public CalcModeType CalculationMode
        {
            get
            {
                if (_workbook.Npoi is XSSFWorkbook)
                {
                    return CalcPr is { } pr
                        ? pr.calcMode switch
                        {
                            ST_CalcMode.manual => CalcModeType.Manual,
                            ST_CalcMode.autoNoTable => CalcModeType.AutomaticExceptTable,
                            _ => CalcModeType.Automatic,
                        }
                        : CalcModeType.Automatic;
                }
                return SheetRecords.OfType<CalcModeRecord>().FirstOrDefault()?.GetCalcMode() switch
                {
                    0 => CalcModeType.Manual,
                    -1 => CalcModeType.AutomaticExceptTable,
                    _ => CalcModeType.Automatic,
                };
            }
        }

        public bool CalculateOnSave => _workbook.Npoi is XSSFWorkbook
            ? CalcPr?.calcOnSave ?? true
            : SheetRecords.OfType<SaveRecalcRecord>().FirstOrDefault()?.Recalc ?? true;

        public bool EnableIterativeCalculation => _workbook.Npoi is XSSFWorkbook
            ? CalcPr is { } pr && pr.iterate
            : SheetRecords.OfType<IterationRecord>().FirstOrDefault()?.Iteration ?? false;
    }

    public class BuiltInDocumentPropertyCollection
    {
        /// <summary>
        /// The values are read once, when the collection is built. Aspose.Cells's collection also
        /// gives each property by name through an indexer, which this stub lacks.
        /// </summary>
        internal BuiltInDocumentPropertyCollection(Workbook workbook)
        {
            switch (workbook.Npoi)
            {
                case XSSFWorkbook x:
                    var core = x.GetProperties().CoreProperties;
                    Author = core.Creator;
                    Title = core.Title;
                    Category = core.Category;
                    Keywords = core.Keywords;
                    LastSavedBy = core.LastModifiedByUser;
                    CreatedTime = core.Created ?? DateTime.MinValue;
                    LastSavedTime = core.Modified ?? DateTime.MinValue;
                    Company = x.GetProperties().ExtendedProperties?.Company;
                    break;
                case HSSFWorkbook h:
                    var summary = h.SummaryInformation;
                    Author = summary?.Author;
                    Title = summary?.Title;
                    Keywords = summary?.Keywords;
                    LastSavedBy = summary?.LastAuthor;
                    CreatedTime = summary?.CreateDateTime ?? DateTime.MinValue;
                    LastSavedTime = summary?.LastSaveDateTime ?? DateTime.MinValue;
                    Category = h.DocumentSummaryInformation?.Category;
                    Company = h.DocumentSummaryInformation?.Company;
                    break;
            }
        }

        public string Author { get; set; }

        public string Title { get; set; }

        public string Category { get; set; }

        public string Company { get; set; }

        public string Keywords { get; set; }

        public string LastSavedBy { get; set; }

        public DateTime CreatedTime { get; set; }

        public DateTime LastSavedTime { get; set; }

        internal void CopyFrom(BuiltInDocumentPropertyCollection other)
        {
            Author = other.Author;
            Title = other.Title;
            Category = other.Category;
            Company = other.Company;
            Keywords = other.Keywords;
            LastSavedBy = other.LastSavedBy;
            CreatedTime = other.CreatedTime;
            LastSavedTime = other.LastSavedTime;
        }

        /// <summary>Writes the properties into an xlsx package before it is saved.</summary>
        internal void WriteTo(IWorkbook workbook)
        {
            // Nothing is written for an .xls. For an xlsx only Author, Title and CreatedTime are
            // copied, so changes to Category, Company, Keywords and LastSavedBy are not saved.
            // Aspose.Cells saves the built-in properties it holds with the workbook.
            if (workbook is not XSSFWorkbook x)
            {
                return;
            }
            var core = x.GetProperties().CoreProperties;
            if (Author != null)
            {
                core.Creator = Author;
            }
            if (Title != null)
            {
                core.Title = Title;
            }
            if (CreatedTime != DateTime.MinValue)
            {
                core.Created = CreatedTime;
            }
            core.Modified = DateTime.Now;
        }
    }
}
