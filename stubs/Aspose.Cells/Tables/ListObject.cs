// Replacement for Aspose.Cells (a commercial library that cannot be had here): the tables (list objects) of a worksheet,
// read and written through NPOI's XSSF tables; the query table or XML map behind a table is read from the package.
using System;
using System.Collections.Generic;
using System.Linq;
using Aspose.Cells.Drawing;
using DocumentFormat.OpenXml.Packaging;
using NPOI.OpenXmlFormats.Spreadsheet;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells.Tables
{
    public class ListObject
    {
        private readonly XSSFTable _table;
        private ListColumnCollection _columns;

        internal ListObject(Worksheet worksheet, XSSFTable table)
        {
            Worksheet = worksheet;
            _table = table;
        }

        internal Worksheet Worksheet { get; }

        internal CT_Table Ct => _table.GetCTTable();

        private CellArea Area => AreaParser.Parse(Ct.@ref);

        private int HeaderRows => (int)Ct.headerRowCount;

        private int TotalsRows => (int)Ct.totalsRowCount;

        /// <summary>First row of the table (its header row when it has one).</summary>
        public int StartRow => Area.StartRow;

        public int StartColumn => Area.StartColumn;

        /// <summary>Last row of the table (its totals row when it has one).</summary>
        public int EndRow => Area.EndRow;

        public int EndColumn => Area.EndColumn;

        /// <summary>The data rows only (no header, no totals row).</summary>
        public Range DataRange
        {
            get
            {
                var area = Area;
                var rows = Math.Max(1, area.EndRow - area.StartRow + 1 - HeaderRows - TotalsRows);
                return Worksheet.Cells.CreateRange(area.StartRow + HeaderRows, area.StartColumn, rows, area.EndColumn - area.StartColumn + 1);
            }
        }

        public string DisplayName
        {
            get => Ct.displayName ?? Ct.name;
            set
            {
                Ct.displayName = value;
                Ct.name = value;
            }
        }

        public ListColumnCollection ListColumns => _columns ??= new ListColumnCollection(this);

        public bool ShowHeaderRow
        {
            get => HeaderRows > 0;
            set => Ct.headerRowCount = value ? 1u : 0u;
        }

        /// <summary>Setting it adds (or removes) the totals row below the last data row.</summary>
        public bool ShowTotals
        {
            get => TotalsRows > 0;
            set
            {
                if (value == ShowTotals)
                {
                    return;
                }
                var area = Area;
                area.EndRow += value ? 1 : -1;
                Ct.@ref = Reference(area);
                Ct.totalsRowCount = value ? 1u : 0u;
                Ct.totalsRowShown = value;
                if (value && ListColumns.Count > 0 && ListColumns[0].Ct.totalsRowLabel == null
                    && ListColumns[0].Ct.totalsRowFunction == ST_TotalsRowFunction.none)
                {
                    ListColumns[0].Ct.totalsRowLabel = "Total";
                }
                foreach (var column in ListColumns)
                {
                    column.WriteTotalsCell(value ? area.EndRow : area.EndRow + 1, value);
                }
            }
        }

        public bool ShowTableStyleFirstColumn
        {
            get => Ct.tableStyleInfo?.showFirstColumn ?? false;
            set => StyleInfo.showFirstColumn = value;
        }

        public bool ShowTableStyleLastColumn
        {
            get => Ct.tableStyleInfo?.showLastColumn ?? false;
            set => StyleInfo.showLastColumn = value;
        }

        public bool ShowTableStyleRowStripes
        {
            get => Ct.tableStyleInfo?.showRowStripes ?? false;
            set => StyleInfo.showRowStripes = value;
        }

        /// <summary>The style's name as stored (e.g. "TableStyleLight9" or a custom style's name).</summary>
        public string TableStyleName
        {
            get => Ct.tableStyleInfo?.name;
            set => StyleInfo.name = value;
        }

        public TableStyleType TableStyleType
        {
            get => string.IsNullOrEmpty(TableStyleName) ? TableStyleType.None
                : Enum.TryParse<TableStyleType>(TableStyleName, out var type) && type != TableStyleType.Custom && type != TableStyleType.None
                    ? type : TableStyleType.Custom;
            set => StyleInfo.name = value is TableStyleType.None or TableStyleType.Custom ? null : value.ToString();
        }

        private CT_TableStyleInfo StyleInfo => Ct.tableStyleInfo ??= new CT_TableStyleInfo();

        public AutoFilter AutoFilter
        {
            get
            {
                // A new AutoFilter is built on every get, holding only the number of filtered
                // columns and one empty key per sort condition, so changes made to it never reach
                // the table. In Aspose.Cells, ListObject.AutoFilter is the table's own filter, and
                // edits to it apply to the table.
                var filter = new AutoFilter();
                filter.FilterColumns.Count = Ct.autoFilter?.filterColumn?.Count ?? 0;
                var sort = Ct.sortState ?? Ct.autoFilter?.sortState;
                foreach (var _ in sort?.sortCondition ?? new List<CT_SortCondition>())
                {
                    filter.Sorter.Keys.Items.Add(new DataSorterKey());
                }
                return filter;
            }
        }

        /// <summary>The query table that fills the table (tables of type queryTable), else null.</summary>
        public QueryTable QueryTable
        {
            get
            {
                if (Ct.tableType != ST_TableType.queryTable)
                {
                    return null;
                }
                var tablePart = PackagePart();
                return tablePart?.QueryTableParts.Select(q => QueryTables.QueryTableReader.FromPart(Worksheet, q, DataRange)).FirstOrDefault();
            }
        }

        /// <summary>The XML map of an XML table, else null.</summary>
        public XmlMap XmlMap
        {
            get
            {
                if (Ct.tableType != ST_TableType.xml)
                {
                    return null;
                }
                var mapId = Ct.tableColumns?.tableColumn?.Select(c => c.xmlColumnPr).FirstOrDefault(p => p != null)?.mapId;
                return mapId == null ? null : QueryTables.QueryTableReader.XmlMap(Worksheet.Workbook, (int)mapId.Value);
            }
        }

        private TableDefinitionPart PackagePart() =>
            (Worksheet.SheetPackagePart as WorksheetPart)?.TableDefinitionParts
            .FirstOrDefault(p => PartXml.Load(p).Root.Attr("name") == Ct.name);

        internal static string Reference(CellArea area) =>
            CellsHelper.CellIndexToName(area.StartRow, area.StartColumn) + ":" + CellsHelper.CellIndexToName(area.EndRow, area.EndColumn);
    }

    public class ListObjectCollection : ObjectCollection<ListObject>
    {
        private readonly Worksheet _worksheet;

        internal ListObjectCollection(Worksheet worksheet)
            : base(() => (worksheet.Npoi as XSSFSheet)?.GetTables().Select(t => new ListObject(worksheet, t)).ToList()
                         ?? new List<ListObject>())
        {
            _worksheet = worksheet;
        }

        /// <summary>The table with the name (null when there is none).</summary>
        public ListObject this[string tableName] =>
            Items.FirstOrDefault(t => string.Equals(t.DisplayName, tableName, StringComparison.OrdinalIgnoreCase));

        /// <summary>Makes the cells a table; the first row holds the column names. Returns the table's index.</summary>
        public int Add(int startRow, int startColumn, int endRow, int endColumn, bool hasHeaders)
        {
            if (_worksheet.Npoi is not XSSFSheet sheet)
            {
                throw new CellsException(ExceptionType.InvalidData, "Tables can be added to xlsx workbooks only.");
            }
            var table = sheet.CreateTable();
            var ct = table.GetCTTable();
            var area = CellArea.CreateCellArea(startRow, startColumn, endRow, endColumn);
            var reference = ListObject.Reference(area);
            var name = UniqueName();
            ct.id = 1 + _worksheet.Workbook.Worksheets.SelectMany(w => (w.Npoi as XSSFSheet)?.GetTables() ?? new List<XSSFTable>())
                .Where(t => t != table).Select(t => t.GetCTTable().id).DefaultIfEmpty(0u).Max();
            ct.name = name;
            ct.displayName = name;
            ct.@ref = reference;
            ct.headerRowCount = 1;
            ct.totalsRowCount = 0;
            ct.autoFilter = new CT_AutoFilter { @ref = reference };
            ct.tableColumns = new CT_TableColumns { tableColumn = new List<CT_TableColumn>() };
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var headerRow = sheet.GetRow(startRow) ?? sheet.CreateRow(startRow);
            for (var column = startColumn; column <= endColumn; column++)
            {
                var cell = headerRow.GetCell(column);
                var text = hasHeaders && cell != null ? cell.ToString()?.Trim() : null;
                if (string.IsNullOrEmpty(text))
                {
                    text = "Column" + (column - startColumn + 1);
                }
                var unique = text;
                for (var n = 2; !names.Add(unique); n++)
                {
                    unique = text + n;
                }
                cell ??= headerRow.CreateCell(column);
                if (cell.CellType != CellType.String || cell.StringCellValue != unique)
                {
                    cell.SetCellValue(unique);
                }
                ct.tableColumns.tableColumn.Add(new CT_TableColumn { id = (uint)(column - startColumn + 1), name = unique });
            }
            ct.tableColumns.count = (uint)ct.tableColumns.tableColumn.Count;
            ct.tableStyleInfo = new CT_TableStyleInfo { name = "TableStyleMedium2", showRowStripes = true };
            Items.Add(new ListObject(_worksheet, table));
            return Items.Count - 1;
        }

        private string UniqueName()
        {
            var used = new HashSet<string>(_worksheet.Workbook.Worksheets.SelectMany(w => w.ListObjects).Select(t => t.DisplayName),
                StringComparer.OrdinalIgnoreCase);
            var number = used.Count + 1;
            while (used.Contains("Table" + number))
            {
                number++;
            }
            return "Table" + number;
        }
    }

    public class ListColumn
    {
        private readonly ListObject _table;

        internal ListColumn(ListObject table, CT_TableColumn column, int offset)
        {
            _table = table;
            Ct = column;
            Offset = offset;
        }

        internal CT_TableColumn Ct { get; }

        internal int Offset { get; }

        public string Name
        {
            get => Ct.name;
            set => Ct.name = value;
        }

        /// <summary>The column's cells from the table's first to its last row.</summary>
        public Range Range => _table.Worksheet.Cells.CreateRange(_table.StartRow, _table.StartColumn + Offset, _table.EndRow - _table.StartRow + 1, 1);

        public TotalsCalculation TotalsCalculation
        {
            get => Ct.totalsRowFunction switch
            {
                ST_TotalsRowFunction.sum => TotalsCalculation.Sum,
                ST_TotalsRowFunction.count => TotalsCalculation.Count,
                ST_TotalsRowFunction.average => TotalsCalculation.Average,
                ST_TotalsRowFunction.max => TotalsCalculation.Max,
                ST_TotalsRowFunction.min => TotalsCalculation.Min,
                ST_TotalsRowFunction.var => TotalsCalculation.Var,
                ST_TotalsRowFunction.countNums => TotalsCalculation.CountNums,
                ST_TotalsRowFunction.stdDev => TotalsCalculation.StdDev,
                ST_TotalsRowFunction.custom => TotalsCalculation.Custom,
                _ => TotalsCalculation.None,
            };
            set
            {
                Ct.totalsRowFunction = value switch
                {
                    TotalsCalculation.Sum => ST_TotalsRowFunction.sum,
                    TotalsCalculation.Count => ST_TotalsRowFunction.count,
                    TotalsCalculation.Average => ST_TotalsRowFunction.average,
                    TotalsCalculation.Max => ST_TotalsRowFunction.max,
                    TotalsCalculation.Min => ST_TotalsRowFunction.min,
                    TotalsCalculation.Var => ST_TotalsRowFunction.var,
                    TotalsCalculation.CountNums => ST_TotalsRowFunction.countNums,
                    TotalsCalculation.StdDev => ST_TotalsRowFunction.stdDev,
                    TotalsCalculation.Custom => ST_TotalsRowFunction.custom,
                    _ => ST_TotalsRowFunction.none,
                };
                if (value != TotalsCalculation.None)
                {
                    Ct.totalsRowLabel = null;
                }
                if (_table.ShowTotals)
                {
                    WriteTotalsCell(_table.EndRow, true);
                }
            }
        }

        /// <summary>Writes (or clears) this column's cell in the totals row: its label or its SUBTOTAL formula.</summary>
        internal void WriteTotalsCell(int row, bool show)
        {
            var sheet = _table.Worksheet.Npoi;
            var column = _table.StartColumn + Offset;
            var cell = (sheet.GetRow(row) ?? sheet.CreateRow(row)).GetCell(column, MissingCellPolicy.CREATE_NULL_AS_BLANK);
            var code = Ct.totalsRowFunction switch
            {
                ST_TotalsRowFunction.average => 101,
                ST_TotalsRowFunction.countNums => 102,
                ST_TotalsRowFunction.count => 103,
                ST_TotalsRowFunction.max => 104,
                ST_TotalsRowFunction.min => 105,
                ST_TotalsRowFunction.stdDev => 107,
                ST_TotalsRowFunction.sum => 109,
                ST_TotalsRowFunction.var => 110,
                _ => 0,
            };
            if (!show)
            {
                cell.SetBlank();
            }
            else if (code != 0)
            {
                var data = _table.DataRange;
                var first = CellsHelper.CellIndexToName(data.FirstRow, column);
                var last = CellsHelper.CellIndexToName(data.FirstRow + data.RowCount - 1, column);
                var formula = $"SUBTOTAL({code},{first}:{last})";
                double? result = null;
                try
                {
                    // NPOI evaluates the 1-11 codes only; the 10x code differs from them for hidden rows alone.
                    cell.SetCellFormula($"SUBTOTAL({code - 100},{first}:{last})");
                    var evaluated = sheet.Workbook.GetCreationHelper().CreateFormulaEvaluator().Evaluate(cell);
                    result = evaluated?.CellType == CellType.Numeric ? evaluated.NumberValue : null;
                }
                catch (Exception)
                {
                    // A formula NPOI cannot evaluate keeps no cached result.
                }
                cell.SetCellFormula(formula);
                if (result != null)
                {
                    // The value of a formula cell is its cached result: kept with the formula, as a saved workbook does.
                    cell.SetCellValue(result.Value);
                }
            }
            else if (Ct.totalsRowLabel != null)
            {
                cell.SetCellValue(Ct.totalsRowLabel);
            }
            else
            {
                cell.SetBlank();
            }
        }
    }

    public class ListColumnCollection : ObjectCollection<ListColumn>
    {
        internal ListColumnCollection(ListObject table)
            : base(() => (table.Ct.tableColumns?.tableColumn ?? new List<CT_TableColumn>()).Select((c, i) => new ListColumn(table, c, i)).ToList())
        {
        }

        /// <summary>The column with the name (null when there is none).</summary>
        public ListColumn this[string name] => Items.FirstOrDefault(c => c.Name == name);
    }
}
