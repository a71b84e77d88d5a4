// Replacement for Aspose.Cells (a commercial library that cannot be had here): a worksheet over an NPOI sheet.
using System;
using System.Drawing;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.Formula;
using NPOI.SS.Formula.Eval;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    public partial class Worksheet
    {
        internal Worksheet(Workbook workbook, ISheet sheet)
        {
            Workbook = workbook;
            Npoi = sheet;
            Cells = new Cells(this);
        }

        /// <summary>The NPOI sheet behind this worksheet.</summary>
        internal NPOI.SS.UserModel.ISheet Npoi { get; set; }

        public Workbook Workbook { get; internal set; }

        /// <summary>Counts the writes made through this replacement (cached extents are renewed after a write).</summary>
        internal int Version { get; set; }

        public Cells Cells { get; }

        /// <summary>0-based position in the tab order.</summary>
        public int Index => Workbook.Npoi.GetSheetIndex(Npoi);

        public string Name
        {
            get => Npoi.SheetName;
            set => Workbook.Npoi.SetSheetName(Index, value);
        }

        public SheetType Type => Npoi switch
        {
            XSSFChartSheet => SheetType.Chart,
            XSSFDialogsheet => SheetType.Dialog,
            HSSFSheet hs => hs.Sheet.Records.OfType<NPOI.HSSF.Record.BOFRecord>().FirstOrDefault()?.Type switch
            {
                NPOI.HSSF.Record.BOFRecordType.Chart => SheetType.Chart,
                NPOI.HSSF.Record.BOFRecordType.VBModule => SheetType.VB,
                NPOI.HSSF.Record.BOFRecordType.Excel4Macro => SheetType.BIFF4Macro,
                _ => SheetType.Worksheet,
            },
            _ => SheetType.Worksheet,
        };

        public VisibilityType VisibilityType
        {
            get => Workbook.Npoi.IsSheetVeryHidden(Index) ? VisibilityType.VeryHidden
                : Workbook.Npoi.IsSheetHidden(Index) ? VisibilityType.Hidden : VisibilityType.Visible;
            set => Workbook.Npoi.SetSheetHidden(Index, value switch
            {
                VisibilityType.Hidden => SheetState.Hidden,
                VisibilityType.VeryHidden => SheetState.VeryHidden,
                _ => SheetState.Visible,
            });
        }

        public bool IsVisible
        {
            get => VisibilityType == VisibilityType.Visible;
            set => SetVisible(value, true);
        }

        /// <summary>Shows or hides the sheet (hiding the active sheet is allowed when <paramref name="ignoreError"/>).</summary>
        public void SetVisible(bool isVisible, bool ignoreError)
        {
            if (!isVisible && !ignoreError && Workbook.Worksheets.Count(w => w.IsVisible) <= 1)
            {
                throw new CellsException(ExceptionType.InvalidData, "A workbook must contain at least one visible worksheet.");
            }
            VisibilityType = isVisible ? VisibilityType.Visible : VisibilityType.Hidden;
        }

        public bool IsProtected => Npoi.Protect;

        public Protection Protection => new Protection(this);

        /// <summary>The tab colour; <see cref="Color.Empty"/> when none is set.</summary>
        public Color TabColor
        {
            // Only a getter here; Aspose.Cells also lets the tab colour be set.
            get
            {
                if (Npoi is XSSFSheet xs)
                {
                    var color = xs.GetCTWorksheet().sheetPr?.tabColor;
                    return color == null ? Color.Empty : ColorConverter.FromCTColor(Workbook, color);
                }
                if (Npoi is HSSFSheet hs && !hs.Sheet.IsAutoTabColor && hs.TabColorIndex > 0)
                {
                    return ColorConverter.FromIndex(Workbook, hs.TabColorIndex);
                }
                return Color.Empty;
            }
        }

        /// <summary>The VBA code name of the sheet, or null.</summary>
        public string CodeName => Npoi switch
        {
            XSSFSheet xs => xs.GetCTWorksheet().sheetPr?.codeName,
            HSSFSheet hs => BiffRecords.CodeName(hs),
            _ => null,
        };

        public string ActiveCell
        {
            get => Npoi.ActiveCell?.FormatAsString();
            set => Npoi.ActiveCell = new CellAddress(new CellReference(value));
        }

        public bool IsGridlinesVisible
        {
            get => Npoi.DisplayGridlines;
            set => Npoi.DisplayGridlines = value;
        }

        public PageSetup PageSetup => _pageSetup ??= new PageSetup(this);
        private PageSetup _pageSetup;

        public HyperlinkCollection Hyperlinks => _hyperlinks ??= new HyperlinkCollection(this);
        private HyperlinkCollection _hyperlinks;

        public ValidationCollection Validations => _validations ??= new ValidationCollection(this);
        private ValidationCollection _validations;

        public ConditionalFormattingCollection ConditionalFormattings => _conditionalFormattings ??= new ConditionalFormattingCollection(this);
        private ConditionalFormattingCollection _conditionalFormattings;

        /// <summary>The conditional-format rules with their ranges, for evaluating them per cell.</summary>
        internal System.Collections.Generic.List<ConditionalFormattingRule> ConditionalFormattingRules =>
            _conditionalFormattingRules ??= ConditionalFormattingRule.Read(Npoi);
        private System.Collections.Generic.List<ConditionalFormattingRule> _conditionalFormattingRules;

        public ErrorCheckOptionCollection ErrorCheckOptions => _errorCheckOptions ??= new ErrorCheckOptionCollection(this);
        private ErrorCheckOptionCollection _errorCheckOptions;

        /// <summary>Freeze panes: the top-left visible cell and the number of frozen rows and columns.</summary>
        public bool GetFreezedPanes(out int row, out int column, out int freezedRows, out int freezedColumns)
        {
            var pane = Npoi.PaneInformation;
            if (pane == null || !pane.IsFreezePane())
            {
                row = column = freezedRows = freezedColumns = 0;
                return false;
            }
            freezedRows = pane.HorizontalSplitPosition;
            freezedColumns = pane.VerticalSplitPosition;
            row = pane.HorizontalSplitTopRow;
            column = pane.VerticalSplitLeftColumn;
            return true;
        }

        /// <summary>The XML of a cell of an xlsx sheet (for what NPOI's cell API does not show), or null.</summary>
        internal NPOI.OpenXmlFormats.Spreadsheet.CT_Cell CTCell(int row, int column)
        {
            if (Npoi is not XSSFSheet xs)
            {
                return null;
            }
            if (_ctRows == null || _ctRows.Count != xs.GetCTWorksheet().sheetData.row.Count)
            {
                _ctRows = new System.Collections.Generic.Dictionary<uint, NPOI.OpenXmlFormats.Spreadsheet.CT_Row>();
                foreach (var r in xs.GetCTWorksheet().sheetData.row)
                {
                    _ctRows[r.r] = r;
                }
            }
            var name = CellsHelper.CellIndexToName(row, column);
            return _ctRows.TryGetValue((uint)row + 1, out var ctRow) ? ctRow.c?.FirstOrDefault(c => c.r == name) : null;
        }
        private System.Collections.Generic.Dictionary<uint, NPOI.OpenXmlFormats.Spreadsheet.CT_Row> _ctRows;

        /// <summary>Moves the sheet to the given tab position.</summary>
        public void MoveTo(int index)
        {
            Workbook.Npoi.SetSheetOrder(Name, index);
            Workbook.Worksheets.Refresh();
        }

        /// <summary>
        /// Evaluates a formula text in the context of this sheet: a number, DateTime-free raw value, text or bool,
        /// or a <see cref="ReferredArea"/> when the result is a reference.
        /// </summary>
        public object CalculateFormula(string formula)
        {
            var text = formula.TrimStart('=');
            var evaluator = Workbook.Evaluator();
            evaluator.ClearAllCachedResultValues();
            var result = evaluator.Evaluate(text, new CellReference(Name, 0, 0, false, false));
            switch (result)
            {
                case RefEval:
                case AreaEval:
                    return new ReferredArea(result);
                default:
                    return EvalConverter.ToValue(result);
            }
        }
    }

    public class Protection
    {
        private readonly Worksheet _worksheet;

        internal Protection(Worksheet worksheet)
        {
            _worksheet = worksheet;
        }

        /// <summary>True when the sheet protection carries a password.</summary>
        public bool IsProtectedWithPassword => _worksheet.Npoi switch
        {
            XSSFSheet xs => xs.GetCTWorksheet().sheetProtection is { } p && p.sheet
                && (!string.IsNullOrEmpty(p.password) || !string.IsNullOrEmpty(p.hashValue)),
            HSSFSheet hs => hs.Protect && hs.Password != 0,
            _ => false,
        };
    }

    /// <summary>The area a formula referred to (see <see cref="Worksheet.CalculateFormula"/>).</summary>
    public class ReferredArea
    {
        private readonly ValueEval _reference;

        internal ReferredArea(ValueEval reference)
        {
            _reference = reference;
        }

        /// <summary>The value of a cell of the area, by offset from its first cell.</summary>
        public object GetValue(int rowOffset, int colOffset) => _reference switch
        {
            RefEval r => EvalConverter.ToValue(r.GetInnerValueEval(r.FirstSheetIndex)),
            AreaEval a => EvalConverter.ToValue(a.GetRelativeValue(rowOffset, colOffset)),
            _ => null,
        };
    }
}
