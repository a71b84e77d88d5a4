/*
 * Represents a rectangular block of cells on a named worksheet as zero-based start and end row and
 * column indices, with whole rows or whole columns stored as ranges that span the full sheet width
 * or height. Text addresses are handled by a chain of Initialize overloads: the sheet name is
 * split off at "!", the cell part is split at ":", each end is converted with the Aspose
 * CellsHelper, the ends are put in order, and the bounds are checked last. ToString reverses this,
 * printing row, column or cell notation and quoting the sheet name when needed. Equality and
 * hashing both compare the sheet name and all four bounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Aspose.Cells;

namespace BellaTro.RiskFinder.Analysis
{
    public class CellRange
    {
        /// <summary>
        /// Largest zero-based column and row indices, so a column index of 16383 is the last column
        /// and a row index of 1048575 is the last row.
        /// </summary>
        public static int MaxColumn = 16384 - 1;
        public static int MaxRow = 1048576 - 1;
        public string Worksheet { get; private set; }
        public int StartRow { get; set; }
        public int StartColumn { get; set; }
        public int EndRow { get; set; }
        public int EndColumn { get; set; }
        public int RowCount => EndRow - StartRow + 1;
        public int ColumnCount => EndColumn - StartColumn + 1;
        public int CellCount => ColumnCount * RowCount;
        /// <summary>
        /// A range that spans every column counts as a whole-row reference, and this test is
        /// checked before IsColumnReference, so a full-sheet range prints as rows.
        /// </summary>
        public bool IsRowReference => StartColumn == 0 && EndColumn == MaxColumn;
        public bool IsColumnReference => StartRow == 0 && EndRow == MaxRow;

        public CellRange(Cell cell)
            : this(cell.Worksheet.Name, cell.Row, cell.Column, cell.Row, cell.Column)
        {
        }

        /// <summary>
        /// The end is the first index plus the count minus one, so FirstRow 2 with RowCount 3 gives
        /// EndRow 4.
        /// </summary>
        public CellRange(Aspose.Cells.Range range)
            : this(range.Worksheet.Name, range.FirstRow, range.FirstColumn, range.FirstRow + range.RowCount - 1, range.FirstColumn + range.ColumnCount - 1)
        {
        }

        public CellRange(string address)
        {
            Initialize(address);
        }

        public CellRange(string worksheet, string address)
        {
            Initialize(worksheet, address);
        }

        public CellRange(string worksheet, string startAddress, string endAddress)
        {
            Initialize(worksheet, startAddress, endAddress);
        }

        public CellRange(string worksheet, int row, int column)
        {
            Initialize(worksheet, row, column, row, column);
        }

        public CellRange(string worksheet, int startRow, int startColumn, int endRow, int endColumn)
        {
            Initialize(worksheet, startRow, startColumn, endRow, endColumn);
        }

        private void Initialize(string address)
        {
            // Splitting at the last "!" leaves any earlier "!" inside the sheet name.
            var separatorPosition = address.LastIndexOf("!", StringComparison.Ordinal);
            if (separatorPosition == -1)
            {
                throw new ArgumentException("Invalid cell range.");
            }

            // Doubled quotes become single quotes here, and the surrounding quotes are trimmed in
            // the final Initialize, so "'It''s'!A1" yields the sheet It's.
            var worksheetName = address[..separatorPosition].Replace("''", "'");
            var cellAddress = address[(separatorPosition + 1)..];
            Initialize(worksheetName, cellAddress);
        }

        private void Initialize(string worksheet, string address)
        {
            var rangeSeparatorIndex = address.IndexOf(":", StringComparison.Ordinal);
            // With no colon, the single address serves as both ends of a one-cell range.
            if (rangeSeparatorIndex == -1)
            {
                Initialize(worksheet, address, address);
                return;
            }

            var startAddress = address[..rangeSeparatorIndex];
            var endAddress = address[(rangeSeparatorIndex + 1)..];
            Initialize(worksheet, startAddress, endAddress);
        }

        private void Initialize(string worksheet, string startAddress, string endAddress)
        {
            ConvertAddress(startAddress, endAddress, out var startRow, out var startColumn, out var endRow, out var endColumn);
            // The ends are put in order, so "B5:A1" gives the same range as "A1:B5".
            if (startRow > endRow)
            {
                (startRow, endRow) = (endRow, startRow);
            }

            if (startColumn > endColumn)
            {
                (startColumn, endColumn) = (endColumn, startColumn);
            }

            Initialize(worksheet, startRow, startColumn, endRow, endColumn);
        }

        private void Initialize(string worksheet, int startRow, int startColumn, int endRow, int endColumn)
        {
            // This is the single point where every constructor's bounds are checked, and any
            // failure throws ArgumentException.
            if (string.IsNullOrEmpty(worksheet) ||
                startRow < 0 || startColumn < 0 || endRow < 0 || endColumn < 0 ||
                endRow > MaxRow || endColumn > MaxColumn ||
                startRow > endRow || startColumn > endColumn)
            {
                throw new ArgumentException("Invalid cell range.");
            }

            // Only the leading and trailing quote characters are removed.
            Worksheet = worksheet.Trim('\'');
            StartRow = startRow;
            StartColumn = startColumn;
            EndRow = endRow;
            EndColumn = endColumn;
        }

        public static void ConvertAddress(string startAddress, string endAddress, out int startRow, out int startColumn, out int endRow, out int endColumn)
        {
            // Any conversion error, including the index error from an empty address, is rethrown
            // as the same ArgumentException.
            try
            {
                // When both parts start with a digit, as in "3:5", they are row names and the
                // range spans all columns.
                if (char.IsDigit(startAddress[0]) && char.IsDigit(endAddress[0]))
                {
                    startRow = CellsHelper.RowNameToIndex(startAddress);
                    startColumn = 0;
                    endRow = CellsHelper.RowNameToIndex(endAddress);
                    endColumn = MaxColumn;
                }
                else if (char.IsLetter(startAddress[^1]) && char.IsLetter(endAddress[^1]))
                {
                    startRow = 0;
                    startColumn = CellsHelper.ColumnNameToIndex(startAddress);
                    endRow = MaxRow;
                    endColumn = CellsHelper.ColumnNameToIndex(endAddress);
                }
                else
                {
                    // Mixed forms such as "A1:3" fall through to cell-name parsing.
                    CellsHelper.CellNameToIndex(startAddress, out startRow, out startColumn);
                    CellsHelper.CellNameToIndex(endAddress, out endRow, out endColumn);
                }
            }
            catch
            {
                throw new ArgumentException("Invalid cell range.");
            }
        }

        public CellRange GetFirstCell()
        {
            return new CellRange(Worksheet, StartRow, StartColumn);
        }

        public CellRange GetLastCell()
        {
            return new CellRange(Worksheet, EndRow, EndColumn);
        }

        public IEnumerable<(int Row, int Column)> GetCells(int? maxRow = null, int? maxColumn = null)
        {
            // The optional limits only shrink the end bounds, so a limit below the start yields
            // nothing.
            var endRow = maxRow != null ? Math.Min(maxRow.Value, EndRow) : EndRow;
            var endColumn = maxColumn != null ? Math.Min(maxColumn.Value, EndColumn) : EndColumn;
            // Cells are yielded lazily in row-major order: every column of a row is yielded before
            // the next row starts.
            for (var r = StartRow; r <= endRow; r++)
            {
                for (var c = StartColumn; c <= endColumn; c++)
                {
                    yield return (r, c);
                }
            }
        }

        public IEnumerable<CellRange> GetAllCells()
        {
            // Each cell becomes its own one-cell range on the same sheet.
            return GetCells().Select(cell => new CellRange(Worksheet, cell.Row, cell.Column));
        }

        public string ToString(bool includeWorksheet)
        {
            var prefix = includeWorksheet ? GetQuotedSheetName() + "!" : "";
            string address;
            if (IsRowReference)
            {
                address = $"{CellsHelper.RowIndexToName(StartRow)}:{CellsHelper.RowIndexToName(EndRow)}";
            }
            else if (IsColumnReference)
            {
                address = $"{CellsHelper.ColumnIndexToName(StartColumn)}:{CellsHelper.ColumnIndexToName(EndColumn)}";
            }
            else
            {
                var startAddress = CellsHelper.CellIndexToName(StartRow, StartColumn);
                var endAddress = CellsHelper.CellIndexToName(EndRow, EndColumn);
                // A one-cell range prints as just its cell name, such as "B2" and not "B2:B2".
                address = startAddress == endAddress ? startAddress : $"{startAddress}:{endAddress}";
            }

            return prefix + address;
        }

        public override string ToString()
        {
            return ToString(true);
        }

        private string GetQuotedSheetName()
        {
            // If the name contains any character in this class, such as a space, comma or operator
            // sign, it is wrapped in single quotes.
            const string charsNeedingQuote = @"[\(\);\{\}#""=<>&\+\-\*/\\\^%, !]";
            return Regex.IsMatch(Worksheet, charsNeedingQuote, RegexOptions.Compiled)
                ? $"'{Worksheet}'"
                : Worksheet ?? "";
        }

        protected bool Equals(CellRange other)
        {
            // The string == operator compares sheet names ordinally and with case, so "Sheet1" and
            // "sheet1" are not equal.
            return Worksheet == other.Worksheet && StartRow == other.StartRow && StartColumn == other.StartColumn &&
                   EndRow == other.EndRow && EndColumn == other.EndColumn;
        }

        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Types must match exactly, so an instance of a derived class never equals a base
            // CellRange.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((CellRange)obj);
        }

        public override int GetHashCode()
        {
            // The hash uses the same five values as Equals, so equal ranges produce equal hashes.
            return HashCode.Combine(Worksheet, StartRow, StartColumn, EndRow, EndColumn);
        }
    }
}
