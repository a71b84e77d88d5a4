/*
 * Resolves an Excel structured table reference, such as Table1[[#Headers],[Column1]:[Column3]], to
 * a cell range. TranslateReference finds the table by name or by the cell given as location and
 * starts from the table's data range. It then narrows the columns with ApplyTableColumns and the
 * rows with ApplyTableSpecifiers, and both change that one range in place. A table that cannot be
 * found gives null.
 */
using System.Diagnostics.CodeAnalysis;
using Aspose.Cells;
using Aspose.Cells.Tables;

namespace BellaTro.SourceInspector.Analysis.Utility;

/// <summary>
/// Helper class for extracting and translating table references.
/// </summary>
public static class TableReferenceHelper
{
    public static CellRange? TranslateReference(
        Workbook workbook,
        string? name,
        string[] tableColumns,
        string[] tableSpecifiers,
        CellRange? location
    )
    {
        var (table, sheetName) = GetTable(workbook, name, location);
        
        if (table == null || sheetName == null)
        {
            return null;
        }

        // Turns first index plus count into an inclusive end: FirstRow 1 with RowCount 5 gives
        // rows 1 to 5.
        var tableRange = new CellRange(
            sheetName,
            table.DataRange.FirstRow,
            table.DataRange.FirstColumn,
            table.DataRange.FirstRow + table.DataRange.RowCount - 1,
            table.DataRange.FirstColumn + table.DataRange.ColumnCount - 1
        );

        // Columns are applied before rows. An empty array skips its step, keeping all table
        // columns or the data rows.
        if (tableColumns.Length != 0)
        {
            ApplyTableColumns(tableRange, tableColumns, table);
        }
        
        if (tableSpecifiers.Length != 0)
        {
            ApplyTableSpecifiers(tableRange, tableSpecifiers, table, location);
        }
        
        return tableRange;
    }

    /// <summary>
    /// Returns the table and the sheet name.
    /// </summary>
    private static (ListObject? Table, string? SheetName) GetTable(Workbook workbook, string? name, CellRange? location)
    {
        ListObject? table = null;
        string? sheetName = null;
            
        // create cell range from "Table1" syntax
        if (name != null)
        {
            // A name wins over location when both are given. If the name resolves to no range,
            // both results stay null and TranslateReference returns null.
            var range = workbook.Worksheets.GetRangeByName(name, -1, true);
            table = range?.Worksheet.ListObjects[name];
            sheetName = range?.Worksheet.Name;
        }
        // create cell range from @ syntax
        else if (location != null)
        {
            // Here the sheet name comes from location itself, not from the table found.
            table = workbook.GetCell(location).GetTable();
            sheetName = location.Worksheet;
        }

        return (table, sheetName);
    }

    private static void ApplyTableColumns(
        CellRange tableRange,
        string[] tableColumns,
        ListObject table
    )
    {
        // Any count other than 1 or 2 leaves every column of the table.
        switch (tableColumns.Length)
        {
            // Example: Table1[[#All],[Column1]:[Column3]]
            // SpecifiersX = Column1
            // SpecifiersY = Column3
            case 2:
            {
                var startColumn = table.ListColumns.GetColumn(tableColumns[0]);
                var endColumn = table.ListColumns.GetColumn(tableColumns[1]);
                // Each named column is placed by its range's FirstColumn; the span runs from the
                // first name's column to the second's.
                tableRange.StartColumn = startColumn.Range.FirstColumn;
                tableRange.EndColumn = endColumn.Range.FirstColumn;
                break;
            }
            // Example: Table1[[#All],[Column5]]
            // Specifiers = Column5
            case 1:
            {
                var column = table.ListColumns.GetColumn(tableColumns[0]);
                tableRange.StartColumn = column.Range.FirstColumn;
                tableRange.EndColumn = column.Range.FirstColumn;
                break;
            }
        }
    }
    
    private static void ApplyTableSpecifiers(
        CellRange tableRange,
        string[] tableSpecifiers,
        ListObject table,
        CellRange? location
    )
    {
        // Rows default to the data rows. For the other specifiers the code takes table.StartRow as
        // the header row and table.EndRow as the totals row.
        switch (tableSpecifiers.Length)
        {
            // Example: Table1[[#Headers],[#Data]]
            //      Table1[[#Data],[#Totals]]
            case 2:
            {
                switch (tableSpecifiers[0])
                {
                    // Headers plus data move the start up to table.StartRow and keep the data end;
                    // data plus totals keep the data start and extend to table.EndRow. Any other
                    // pair leaves the data rows.
                    case "#Headers" when tableSpecifiers[1] == "#Data":
                        tableRange.StartRow = table.StartRow;
                        tableRange.EndRow = tableRange.EndRow;
                        break;
                    case "#Data" when tableSpecifiers[1] == "#Totals":
                        tableRange.StartRow = tableRange.StartRow;
                        tableRange.EndRow = table.EndRow;
                        break;
                }

                break;
            }
            // Example: Table1[[#All]]
            //      Table1[[#Headers]]
            //      Table1[[#Data]]
            //      Table1[[#Totals]]
            //      Table1[[#This Row]]
            //      Table1[@]
            case 1:
            {
                switch (tableSpecifiers[0])
                {
                    case "#All":
                        tableRange.StartRow = table.StartRow;
                        tableRange.EndRow = table.EndRow;
                        break;
                    case "#Headers":
                        tableRange.StartRow = table.StartRow;
                        tableRange.EndRow = table.StartRow;
                        break;
                    // The rows already come from the data range, so this case keeps them.
                    case "#Data":
                        tableRange.StartRow = tableRange.StartRow;
                        tableRange.EndRow = tableRange.EndRow;
                        break;
                    case "#Totals":
                        tableRange.StartRow = table.EndRow;
                        tableRange.EndRow = table.EndRow;
                        break;
                    // The guard covers both patterns: without a location, #This Row and @ fall
                    // through and the range keeps every data row. Example: a location starting at
                    // row 7 gives rows 7 to 7.
                    case "#This Row" or "@" when location != null:
                        tableRange.StartRow = location.StartRow;
                        tableRange.EndRow = location.StartRow;
                        break;
                }

                break;
            }
        }
    }
}
