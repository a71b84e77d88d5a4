// Replacement for Aspose.Cells (a commercial library that cannot be had here): page setup, hyperlinks and
// error-check options of a worksheet, written into the NPOI sheet.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    public class PageSetup
    {
        private readonly Worksheet _worksheet;

        internal PageSetup(Worksheet worksheet)
        {
            _worksheet = worksheet;
        }

        private ISheet Sheet => _worksheet.Npoi;

        /// <summary>The print area ("A1:J20", "$A$1:$C$5" or "Sheet1!$A$1:$C$5"); empty removes it.</summary>
        public string PrintArea
        {
            get => _worksheet.Workbook.Npoi.GetPrintArea(_worksheet.Index);
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _worksheet.Workbook.Npoi.RemovePrintArea(_worksheet.Index);
                    return;
                }
                _worksheet.Workbook.Npoi.SetPrintArea(_worksheet.Index, value.Substring(value.LastIndexOf('!') + 1));
            }
        }

        /// <summary>Rows repeated at the top of each page ("$3:$3"); empty removes them.</summary>
        public string PrintTitleRows
        {
            get => Sheet.RepeatingRows?.FormatAsString();
            set => Sheet.RepeatingRows = string.IsNullOrEmpty(value) ? null : CellRangeAddress.ValueOf(value.Substring(value.LastIndexOf('!') + 1));
        }

        /// <summary>Columns repeated at the left of each page ("$A:$B"); empty removes them.</summary>
        public string PrintTitleColumns
        {
            get => Sheet.RepeatingColumns?.FormatAsString();
            set => Sheet.RepeatingColumns = string.IsNullOrEmpty(value) ? null : CellRangeAddress.ValueOf(value.Substring(value.LastIndexOf('!') + 1));
        }

        public bool PrintGridlines
        {
            get => Sheet.IsPrintGridlines;
            set => Sheet.IsPrintGridlines = value;
        }

        public bool PrintHeadings
        {
            get => Sheet.IsPrintRowAndColumnHeadings;
            set => Sheet.IsPrintRowAndColumnHeadings = value;
        }

        /// <summary>Margins in centimetres (NPOI keeps inches).</summary>
        public double LeftMargin { get => Margin(MarginType.LeftMargin); set => SetMargin(MarginType.LeftMargin, value); }

        public double RightMargin { get => Margin(MarginType.RightMargin); set => SetMargin(MarginType.RightMargin, value); }

        public double TopMargin { get => Margin(MarginType.TopMargin); set => SetMargin(MarginType.TopMargin, value); }

        public double BottomMargin { get => Margin(MarginType.BottomMargin); set => SetMargin(MarginType.BottomMargin, value); }

        private double Margin(MarginType type) => Sheet.GetMargin(type) * 2.54;

        private void SetMargin(MarginType type, double centimetres) => Sheet.SetMargin(type, centimetres / 2.54);

        public PageOrientationType Orientation
        {
            get => Sheet.PrintSetup.Landscape ? PageOrientationType.Landscape : PageOrientationType.Portrait;
            set => Sheet.PrintSetup.Landscape = value == PageOrientationType.Landscape;
        }

        public PaperSizeType PaperSize
        {
            // A paper size in the NPOI sheet other than 1, 8 or 9 comes back as a number that has
            // no member in this enum, where Aspose.Cells returns a named size.
            get => (PaperSizeType)Sheet.PrintSetup.PaperSize;
            set => Sheet.PrintSetup.PaperSize = (short)value;
        }

        /// <summary>Pages wide to fit the print on (0 = automatic).</summary>
        public int FitToPagesWide
        {
            get => Sheet.PrintSetup.FitWidth;
            set
            {
                Sheet.FitToPage = true;
                Sheet.PrintSetup.FitWidth = (short)value;
            }
        }

        /// <summary>Pages tall to fit the print on (0 = automatic).</summary>
        public int FitToPagesTall
        {
            get => Sheet.PrintSetup.FitHeight;
            set
            {
                Sheet.FitToPage = true;
                Sheet.PrintSetup.FitHeight = (short)value;
            }
        }
    }

    public class HyperlinkCollection
    {
        private readonly Worksheet _worksheet;

        internal HyperlinkCollection(Worksheet worksheet)
        {
            _worksheet = worksheet;
        }

        public int Count => _worksheet.Npoi.GetHyperlinkList().Count;

        /// <summary>
        /// Adds a hyperlink over a range: a sheet-qualified place ("'Details'!A2:J40", "Result!B2") links into this
        /// workbook, a URL or mailto: address is a URL or e-mail link, and any other address (a path) links to that file.
        /// </summary>
        public int Add(int firstRow, int firstColumn, int totalRows, int totalColumns, string address)
        {
            var type = AreaParser.IsSheetQualified(address)
                ? HyperlinkType.Document
                : address.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase) ? HyperlinkType.Email
                : Regex.IsMatch(address, "^(?!file:)[A-Za-z][A-Za-z0-9+.-]+:", RegexOptions.IgnoreCase) ? HyperlinkType.Url
                : HyperlinkType.File;
            var link = _worksheet.Workbook.Npoi.GetCreationHelper().CreateHyperlink(type);
            link.Address = address;
            var cell = _worksheet.Cells[firstRow, firstColumn].NpoiOrCreate();
            cell.Hyperlink = link;
            var lastRow = firstRow + Math.Max(totalRows, 1) - 1;
            var lastColumn = firstColumn + Math.Max(totalColumns, 1) - 1;
            if (link is XSSFHyperlink x)
            {
                x.SetCellReference(new CellRangeAddress(firstRow, lastRow, firstColumn, lastColumn).FormatAsString());
            }
            else
            {
                link.FirstRow = firstRow;
                link.FirstColumn = firstColumn;
                link.LastRow = lastRow;
                link.LastColumn = lastColumn;
            }
            return Count - 1;
        }
    }

    public class ErrorCheckOption
    {
        private readonly Worksheet _worksheet;
        private readonly HashSet<ErrorCheckType> _ignored = new();

        internal ErrorCheckOption(Worksheet worksheet)
        {
            _worksheet = worksheet;
        }

        /// <summary>Turns a check on or off for the areas of this option.</summary>
        public void SetErrorCheck(ErrorCheckType errorCheckType, bool isCheck)
        {
            if (isCheck)
            {
                _ignored.Remove(errorCheckType);
            }
            else
            {
                _ignored.Add(errorCheckType);
            }
        }

        /// <summary>Adds an area where the checks turned off are ignored (xlsx ignoredErrors).</summary>
        public void AddRange(CellArea ca)
        {
            // Only the checks turned off before this call are written, and only to an xlsx sheet.
            // A later SetErrorCheck call leaves areas already added as they are. In Aspose.Cells
            // an option's settings hold for all of its areas, whenever they are set.
            if (_worksheet.Npoi is not XSSFSheet sheet || _ignored.Count == 0)
            {
                return;
            }
            var types = _ignored.Select(t => t switch
            {
                ErrorCheckType.TextNumber => IgnoredErrorType.NumberStoredAsText,
                ErrorCheckType.TextDate => IgnoredErrorType.TwoDigitTextYear,
                ErrorCheckType.InconsistFormula => IgnoredErrorType.Formula,
                ErrorCheckType.InconsistRange => IgnoredErrorType.FormulaRange,
                ErrorCheckType.EmptyCellRef => IgnoredErrorType.EmptyCellReference,
                ErrorCheckType.UnproctedFormula => IgnoredErrorType.UnlockedFormula,
                ErrorCheckType.TableDataValidation => IgnoredErrorType.ListDataValidation,
                _ => IgnoredErrorType.EvaluationError,
            }).ToArray();
            sheet.AddIgnoredErrors(new CellRangeAddress(ca.StartRow, ca.EndRow, ca.StartColumn, ca.EndColumn), types);
        }
    }

    public class ErrorCheckOptionCollection : Drawing.ObjectCollection<ErrorCheckOption>
    {
        private readonly Worksheet _worksheet;

        internal ErrorCheckOptionCollection(Worksheet worksheet)
        {
            _worksheet = worksheet;
        }

        public int Add()
        {
            Items.Add(new ErrorCheckOption(_worksheet));
            return Items.Count - 1;
        }
    }
}
