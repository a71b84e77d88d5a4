// Replacement for Aspose.Cells (a commercial library that cannot be had here): the cells of a worksheet with
// their rows and columns (0-based indices), over the NPOI sheet.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    public class Cells : IEnumerable<Cell>
    {
        private readonly Worksheet _worksheet;

        internal Cells(Worksheet worksheet)
        {
            _worksheet = worksheet;
        }

        private ISheet Sheet => _worksheet.Npoi;

        /// <summary>The cell at a position; a usable object also for an empty position.</summary>
        public Cell this[int row, int column] => new Cell(_worksheet, row, column);

        /// <summary>Every existing cell (with a value, a formula or a style), row by row.</summary>
        public IEnumerator<Cell> GetEnumerator()
        {
            foreach (var row in NpoiRows())
            {
                foreach (var cell in row.Cells.OrderBy(c => c.ColumnIndex).ToList())
                {
                    yield return new Cell(_worksheet, cell.RowIndex, cell.ColumnIndex);
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal IEnumerable<IRow> NpoiRows()
        {
            var rows = new List<IRow>();
            var enumerator = Sheet.GetRowEnumerator();
            while (enumerator.MoveNext())
            {
                rows.Add((IRow)enumerator.Current);
            }
            return rows.OrderBy(r => r.RowNum);
        }

        private static bool HasData(ICell c) => c.CellType != CellType.Blank
            && !(c.CellType == CellType.String && string.IsNullOrEmpty(c.StringCellValue));

        /// <summary>0-based index of the last row with data (-1 when there is none).</summary>
        public int MaxDataRow => Extent().DataRow;

        /// <summary>0-based index of the last column with data (-1 when there is none).</summary>
        public int MaxDataColumn => Extent().DataColumn;

        /// <summary>0-based index of the last row with data or formatting (-1 when there is none).</summary>
        public int MaxRow => Extent().Row;

        /// <summary>0-based index of the last column with data or formatting (-1 when there is none).</summary>
        public int MaxColumn => Extent().Column;

        /// <summary>The last rows and columns with data and with any cell, kept while the sheet's cells stay the same.</summary>
        private (int DataRow, int DataColumn, int Row, int Column) Extent()
        {
            var rows = new List<IRow>();
            var enumerator = Sheet.GetRowEnumerator();
            var cellCount = 0;
            while (enumerator.MoveNext())
            {
                var row = (IRow)enumerator.Current;
                rows.Add(row);
                cellCount += row.Cells.Count;
            }
            var stamp = (_worksheet.Version, rows.Count, cellCount);
            if (_extentStamp == stamp)
            {
                return _extent;
            }
            var extent = (DataRow: -1, DataColumn: -1, Row: -1, Column: -1);
            foreach (var row in rows)
            {
                foreach (var cell in row.Cells)
                {
                    extent.Row = Math.Max(extent.Row, row.RowNum);
                    extent.Column = Math.Max(extent.Column, cell.ColumnIndex);
                    if (HasData(cell))
                    {
                        extent.DataRow = Math.Max(extent.DataRow, row.RowNum);
                        extent.DataColumn = Math.Max(extent.DataColumn, cell.ColumnIndex);
                    }
                }
            }
            _extentStamp = stamp;
            _extent = extent;
            return extent;
        }
        private (int, int, int) _extentStamp = (-1, -1, -1);
        private (int DataRow, int DataColumn, int Row, int Column) _extent;

        /// <summary>The range from A1 to the last row and column with data or formatting.</summary>
        public Range MaxDisplayRange => new Range(_worksheet, 0, 0, Math.Max(MaxRow, 0) + 1, Math.Max(MaxColumn, 0) + 1);

        /// <summary>The existing rows.</summary>
        public RowCollection Rows => new RowCollection(_worksheet);

        public ColumnCollection Columns => _columns ??= new ColumnCollection(_worksheet);
        private ColumnCollection _columns;

        public Range CreateRange(int firstRow, int firstColumn, int totalRows, int totalColumns) =>
            new Range(_worksheet, firstRow, firstColumn, totalRows, totalColumns);

        /// <summary>A range from an A1 address ("A1", "A1:C5", "A:C", "1:3").</summary>
        public Range CreateRange(string address)
        {
            var area = AreaParser.Parse(address.Substring(address.LastIndexOf('!') + 1));
            return new Range(_worksheet, area.StartRow, area.StartColumn, area.EndRow - area.StartRow + 1, area.EndColumn - area.StartColumn + 1);
        }

        public CellArea[] GetMergedAreas() => Sheet.MergedRegions
            .Select(r => CellArea.CreateCellArea(r.FirstRow, r.FirstColumn, r.LastRow, r.LastColumn)).ToArray();

        public bool IsRowHidden(int row) => Sheet.GetRow(row)?.ZeroHeight ?? false;

        public bool IsColumnHidden(int column) => Sheet.IsColumnHidden(column);

        public void HideRow(int row) => (Sheet.GetRow(row) ?? Sheet.CreateRow(row)).ZeroHeight = true;

        public void HideColumn(int column) => Sheet.SetColumnHidden(column, true);

        /// <summary>Unhides a row; a negative height keeps the row's own height.</summary>
        public void UnhideRow(int row, double height)
        {
            var r = Sheet.GetRow(row);
            if (r == null)
            {
                return;
            }
            r.ZeroHeight = false;
            if (height >= 0)
            {
                r.HeightInPoints = (float)height;
            }
        }

        /// <summary>Unhides a column; a negative width keeps the column's own width.</summary>
        public void UnhideColumn(int column, double width)
        {
            Sheet.SetColumnHidden(column, false);
            if (width >= 0)
            {
                Sheet.SetColumnWidth(column, (int)Math.Round(width * 256));
            }
        }

        /// <summary>Row height (0 for a hidden row) in the given unit.</summary>
        public double GetRowHeight(int row, bool isOriginal, CellsUnitType unitType)
        {
            var r = Sheet.GetRow(row);
            if (!isOriginal && r?.ZeroHeight == true)
            {
                return 0;
            }
            var points = r != null && r.Height >= 0 ? r.HeightInPoints : Sheet.DefaultRowHeightInPoints;
            return Units.FromPoints(points, unitType);
        }

        /// <summary>Column width (0 for a hidden column) in the given unit.</summary>
        public double GetColumnWidth(int column, bool isOriginal, CellsUnitType unitType)
        {
            if (!isOriginal && Sheet.IsColumnHidden(column))
            {
                return 0;
            }
            var pixels = Sheet.GetColumnWidthInPixels(column);
            return Units.FromPoints(pixels * 72.0 / 96.0, unitType);
        }

        /// <summary>Turns text cells whose text is a number into numeric cells.</summary>
        public void ConvertStringToNumericValue()
        {
            _worksheet.Version++;
            foreach (var cell in NpoiRows().SelectMany(r => r.Cells).Where(c => c.CellType == CellType.String).ToList())
            {
                var text = cell.StringCellValue?.Trim();
                if (!string.IsNullOrEmpty(text)
                    && double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var number))
                {
                    cell.SetCellType(CellType.Blank);
                    cell.SetCellValue(number);
                }
            }
        }
    }

    internal static class Units
    {
        internal static double FromPoints(double points, CellsUnitType unitType) => unitType switch
        {
            CellsUnitType.Inch => points / 72.0,
            CellsUnitType.Centimeter => points / 72.0 * 2.54,
            CellsUnitType.Millimeter => points / 72.0 * 25.4,
            CellsUnitType.Pixel => points * 96.0 / 72.0,
            _ => points,
        };
    }

    public class Row
    {
        internal Row(IRow row)
        {
            Index = row.RowNum;
            IsHidden = row.ZeroHeight;
        }

        public int Index { get; }

        public bool IsHidden { get; }
    }

    /// <summary>The existing rows of a sheet.</summary>
    public class RowCollection : IEnumerable<Row>
    {
        private readonly Worksheet _worksheet;

        internal RowCollection(Worksheet worksheet)
        {
            _worksheet = worksheet;
        }

        public int Count => _worksheet.Npoi.PhysicalNumberOfRows;

        public IEnumerator<Row> GetEnumerator() => _worksheet.Cells.NpoiRows().Select(r => new Row(r)).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Column
    {
        private readonly Worksheet _worksheet;

        internal Column(Worksheet worksheet, int index)
        {
            _worksheet = worksheet;
            Index = index;
        }

        public int Index { get; }

        public bool IsHidden
        {
            get => _worksheet.Npoi.IsColumnHidden(Index);
            set => _worksheet.Npoi.SetColumnHidden(Index, value);
        }

        /// <summary>Width in characters.</summary>
        public double Width
        {
            get => _worksheet.Npoi.GetColumnWidth(Index) / 256.0;
            set => _worksheet.Npoi.SetColumnWidth(Index, (int)Math.Round(value * 256));
        }
    }

    /// <summary>The columns of a sheet; enumerates the columns that have their own settings (width, hidden, style).</summary>
    public class ColumnCollection : IEnumerable<Column>
    {
        private readonly Worksheet _worksheet;

        internal ColumnCollection(Worksheet worksheet)
        {
            _worksheet = worksheet;
        }

        public Column this[int columnIndex] => new Column(_worksheet, columnIndex);

        public IEnumerator<Column> GetEnumerator() => Indices().Select(i => new Column(_worksheet, i)).GetEnumerator();

        private IEnumerable<int> Indices()
        {
            var sheet = _worksheet.Npoi;
            if (sheet is XSSFSheet xs)
            {
                return (xs.GetCTWorksheet().cols ?? new())
                    .SelectMany(cols => cols.col)
                    .SelectMany(c => Enumerable.Range((int)c.min - 1, (int)(c.max - c.min + 1)))
                    .Where(i => i < 16384)
                    .Distinct().OrderBy(i => i).ToList();
            }
            var defaultWidth = sheet.DefaultColumnWidth * 256;
            return Enumerable.Range(0, 256)
                .Where(i => sheet.IsColumnHidden(i) || Math.Abs(sheet.GetColumnWidth(i) - defaultWidth) > 1 || sheet.GetColumnStyle(i) != null)
                .ToList();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
