// Replacement for Aspose.Cells (a commercial library that cannot be had here): the workbook, read and
// written through NPOI; the original file's bytes are kept for the parts NPOI has no API for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    public partial class Workbook
    {
        /// <summary>The NPOI workbook that holds the cells, styles, names and sheets.</summary>
        internal NPOI.SS.UserModel.IWorkbook Npoi { get; set; }

        /// <summary>The bytes of the file the workbook was loaded from (null for a new workbook).</summary>
        internal byte[] SourceBytes { get; set; }

        /// <summary>The path the workbook was loaded from (null for a new workbook or a stream).</summary>
        internal string SourcePath { get; set; }

        /// <summary>A new, empty xlsx workbook with one sheet.</summary>
        public Workbook()
        {
            Npoi = new XSSFWorkbook();
            Npoi.CreateSheet("Sheet1");
            FileFormat = FileFormatType.Xlsx;
            Initialize();
        }

        /// <summary>Loads .xls/.xlt or an xlsx-family file.</summary>
        public Workbook(string file)
        {
            var fullPath = Path.GetFullPath(file);
            SourcePath = fullPath;
            _fileName = file;
            Load(WorkbookLoader.ReadFile(fullPath), Path.GetExtension(fullPath));
        }

        /// <summary>Loads a workbook from a stream.</summary>
        public Workbook(Stream stream)
        {
            using var memory = new MemoryStream();
            stream.CopyTo(memory);
            Load(memory.ToArray(), null);
        }

        private void Load(byte[] bytes, string extension)
        {
            SourceBytes = bytes;
            Npoi = WorkbookLoader.Open(bytes, extension, out var format);
            FileFormat = format;
            Initialize();
        }

        private void Initialize()
        {
            Worksheets = new WorksheetCollection(this);
            Settings = new WorkbookSettings(this);
            BuiltInDocumentProperties = new BuiltInDocumentPropertyCollection(this);
        }

        public WorksheetCollection Worksheets { get; private set; }

        public WorkbookSettings Settings { get; private set; }

        public BuiltInDocumentPropertyCollection BuiltInDocumentProperties { get; private set; }

        /// <summary>The container format the workbook was read from (xlsx for a new workbook).</summary>
        public FileFormatType FileFormat { get; set; }

        /// <summary>The file name the workbook was loaded from (settable, e.g. to the original of a temp copy).</summary>
        public string FileName
        {
            get => _fileName;
            set => _fileName = value;
        }
        private string _fileName;

        /// <summary>The folder of <see cref="FileName"/>; null for a new workbook or one read from a stream.</summary>
        public string AbsolutePath =>
            string.IsNullOrEmpty(_fileName) ? null : Path.GetDirectoryName(Path.GetFullPath(_fileName));

        /// <summary>True when the workbook holds a VBA project.</summary>
        public bool HasMacro => Npoi is XSSFWorkbook x
            ? x.Package.GetParts().Any(p => p.PartName.Name.EndsWith("vbaProject.bin", StringComparison.OrdinalIgnoreCase))
            : Npoi is HSSFWorkbook h && h.Directory.HasEntry("_VBA_PROJECT_CUR");

        public Style CreateStyle() => DefaultStyleValue().Clone();

        public Style CreateBuiltinStyle(BuiltinStyleType type)
        {
            var style = CreateStyle();
            switch (type)
            {
                case BuiltinStyleType.Hyperlink:
                    style.Font.Color = System.Drawing.Color.FromArgb(0x05, 0x63, 0xC1);
                    style.Font.Underline = 1;
                    break;
                case BuiltinStyleType.Header1:
                    style.Font.IsBold = true;
                    style.Font.Size = 15;
                    style.Font.Color = System.Drawing.Color.FromArgb(0x44, 0x54, 0x6A);
                    style.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thick;
                    style.Borders[BorderType.BottomBorder].Color = System.Drawing.Color.FromArgb(0x44, 0x72, 0xC4);
                    break;
                case BuiltinStyleType.Title:
                    style.Font.Size = 18;
                    break;
            }
            return style;
        }

        /// <summary>The workbook's default (Normal) style; setting it changes the default font of the workbook.</summary>
        public Style DefaultStyle
        {
            get => DefaultStyleValue().Clone();
            set
            {
                _defaultStyle = value.Clone();
                var font = Npoi.GetFontAt(0);
                font.FontName = value.Font.Name;
                font.FontHeightInPoints = value.Font.Size;
                font.IsBold = value.Font.IsBold;
            }
        }
        private Style _defaultStyle;

        private Style DefaultStyleValue() => _defaultStyle ??= StyleConverter.Read(this, Npoi.GetCellStyleAt(0));

        /// <summary>The style with the given index in the workbook's style pool (see <see cref="Cell.SharedStyleIndex"/>).</summary>
        public Style GetStyleInPool(int index)
        {
            if (index < 0 || index >= Npoi.NumCellStyles)
            {
                return null;
            }
            if (!_pooledStyles.TryGetValue(index, out var style))
            {
                style = StyleConverter.Read(this, Npoi.GetCellStyleAt(index));
                _pooledStyles[index] = style;
            }
            return style;
        }
        private readonly Dictionary<int, Style> _pooledStyles = new();

        /// <summary>Replaces the content of this workbook with a copy of the source workbook.</summary>
        public void Copy(Workbook source)
        {
            Npoi = WorkbookCopier.CopyToXlsx(source);
            SourceBytes = Npoi is XSSFWorkbook && source.Npoi is XSSFWorkbook ? source.SourceBytes : null;
            FileFormat = FileFormatType.Xlsx;
            _defaultStyle = null;
            _pooledStyles.Clear();
            StyleCache.Clear();
            FontCache.Clear();
            _evaluator = null;
            _openXml = null;
            RichTextRuns.Clear();
            Initialize();
            BuiltInDocumentProperties.CopyFrom(source.BuiltInDocumentProperties);
        }

        /// <summary>Saves the workbook; the format comes from the extension (xlsx family, or xls for an .xls workbook).</summary>
        public void Save(string fileName)
        {
            foreach (var runs in RichTextRuns.Values)
            {
                runs.Apply();
            }
            BuiltInDocumentProperties.WriteTo(Npoi);
            if (Npoi is XSSFWorkbook x && Path.GetExtension(fileName).Equals(".xlsx", StringComparison.OrdinalIgnoreCase))
            {
                x.WorkbookType = XSSFWorkbookType.XLSX;
            }
            using var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            Npoi.Write(stream, true);
        }

        /// <summary>NPOI cell styles made for replacement styles, by style signature.</summary>
        internal Dictionary<string, ICellStyle> StyleCache { get; } = new();

        /// <summary>NPOI fonts made for replacement fonts, by font signature.</summary>
        internal Dictionary<string, IFont> FontCache { get; } = new();

        /// <summary>Rich-text runs set with <see cref="Cell.Characters"/>, written when the workbook is saved.</summary>
        internal Dictionary<(ISheet Sheet, int Row, int Column), RichTextRuns> RichTextRuns { get; } = new();

        /// <summary>The formula evaluator of the workbook (made once; formulas are evaluated on the cells' current values).</summary>
        internal NPOI.SS.Formula.WorkbookEvaluator Evaluator() =>
            _evaluator ??= ((NPOI.SS.Formula.BaseFormulaEvaluator)Npoi.GetCreationHelper().CreateFormulaEvaluator()).GetWorkbookEvaluator();
        private NPOI.SS.Formula.WorkbookEvaluator _evaluator;

        /// <summary>A read-only OpenXml view over the loaded xlsx-family file (null for .xls and new workbooks).</summary>
        internal DocumentFormat.OpenXml.Packaging.SpreadsheetDocument OpenXml()
        {
            if (_openXml == null && SourceBytes != null && Npoi is XSSFWorkbook)
            {
                _openXml = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Open(new MemoryStream(SourceBytes, false), false);
            }
            return _openXml;
        }
        private DocumentFormat.OpenXml.Packaging.SpreadsheetDocument _openXml;
    }
}
