// Replacement for Aspose.Cells (a commercial library that cannot be had here): copying a whole workbook into a
// new xlsx workbook (an xlsx-family source is written and read back; an .xls source is carried over sheet by
// sheet: values, formulas, styles, merged cells, row heights, column widths, visibility and names).
using System;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    internal static class WorkbookCopier
    {
        internal static IWorkbook CopyToXlsx(Workbook source)
        {
            if (source.Npoi is XSSFWorkbook)
            {
                foreach (var runs in source.RichTextRuns.Values)
                {
                    runs.Apply();
                }
                using var memory = new MemoryStream();
                try
                {
                    source.Npoi.Write(memory, true);
                }
                catch (Exception) when (source.SourceBytes != null)
                {
                    // Parts NPOI cannot write back: copy the file as it was loaded.
                    memory.SetLength(0);
                    // Edits made to the source since it was loaded are then missing from the copy,
                    // whereas Aspose.Cells copies the workbook's current content.
                    memory.Write(source.SourceBytes);
                }
                memory.Position = 0;
                var copy = new XSSFWorkbook(memory);
                copy.WorkbookType = XSSFWorkbookType.XLSX;
                return copy;
            }
            return FromXls(source);
        }

        /// <summary>
        /// Only the items copied below reach the target, so comments, hyperlinks, pictures, charts,
        /// data validation and conditional formatting of an .xls source are dropped, while
        /// Aspose.Cells' Workbook.Copy carries them over.
        /// </summary>
        private static IWorkbook FromXls(Workbook source)
        {
            var target = new Workbook();
            target.Worksheets.Clear();
            var from = source.Npoi;
            var to = target.Npoi;
            var styles = new System.Collections.Generic.Dictionary<short, ICellStyle>();
            for (var i = 0; i < from.NumberOfSheets; i++)
            {
                var sheet = from.GetSheetAt(i);
                var copy = to.CreateSheet(sheet.SheetName);
                for (var c = 0; c < 256; c++)
                {
                    if (Math.Abs(sheet.GetColumnWidth(c) - sheet.DefaultColumnWidth * 256) > 1)
                    {
                        copy.SetColumnWidth(c, (int)sheet.GetColumnWidth(c));
                    }
                    if (sheet.IsColumnHidden(c))
                    {
                        copy.SetColumnHidden(c, true);
                    }
                }
                var rows = sheet.GetRowEnumerator();
                while (rows.MoveNext())
                {
                    var row = (IRow)rows.Current;
                    var newRow = copy.CreateRow(row.RowNum);
                    if (row.Height >= 0)
                    {
                        newRow.Height = row.Height;
                    }
                    newRow.ZeroHeight = row.ZeroHeight;
                    foreach (var cell in row.Cells)
                    {
                        var newCell = newRow.CreateCell(cell.ColumnIndex);
                        if (!styles.TryGetValue(cell.CellStyle.Index, out var style))
                        {
                            style = StyleConverter.Write(target, StyleConverter.Read(source, cell.CellStyle));
                            styles[cell.CellStyle.Index] = style;
                        }
                        newCell.CellStyle = style;
                        CopyValue(cell, newCell);
                    }
                }
                foreach (var region in sheet.MergedRegions)
                {
                    copy.AddMergedRegion(region);
                }
                to.SetSheetHidden(i, from.IsSheetVeryHidden(i) ? SheetState.VeryHidden : from.IsSheetHidden(i) ? SheetState.Hidden : SheetState.Visible);
            }
            foreach (var name in from.GetAllNames())
            {
                try
                {
                    var newName = to.CreateName();
                    newName.NameName = name.NameName;
                    if (name.SheetIndex >= 0)
                    {
                        newName.SheetIndex = name.SheetIndex;
                    }
                    newName.RefersToFormula = name.RefersToFormula;
                }
                catch (Exception)
                {
                    // Names that xlsx cannot hold (built-in or broken ones) are left out.
                }
            }
            return to;
        }

        private static void CopyValue(ICell cell, ICell target)
        {
            if (cell.CellType != CellType.Formula)
            {
                CopyPlainValue(cell.CellType, cell, target);
                return;
            }
            try
            {
                target.SetCellFormula(cell.CellFormula);
                CopyPlainValue(cell.CachedFormulaResultType, cell, target);
            }
            catch (Exception)
            {
                // A formula NPOI cannot set is kept only as its text in a string cell, where
                // Aspose.Cells copies the formula itself.
                target.SetCellValue(cell.CellFormula);
            }
        }

        /// <summary>Copies a value (or a formula's cached result) of the given type.</summary>
        private static void CopyPlainValue(CellType type, ICell cell, ICell target)
        {
            switch (type)
            {
                case CellType.Numeric: target.SetCellValue(cell.NumericCellValue); break;
                case CellType.String: target.SetCellValue(cell.StringCellValue); break;
                case CellType.Boolean: target.SetCellValue(cell.BooleanCellValue); break;
                case CellType.Error: target.SetCellErrorValue(cell.ErrorCellValue); break;
            }
        }
    }
}
