/*
 * Turns a structured table reference into a cell range. The table is found by name or by the cell
 * holding the reference, and its data-body area forms the starting range. Column names and row
 * specifiers then adjust that range in place. Null is returned when no table is found.
 */
using Aspose.Cells;
using Aspose.Cells.Tables;

namespace BellaTro.RiskFinder.Analysis.Utility
{
	// This helper class resolves references to Excel tables in the form of tableName[[#Specifier1],[#Specifier2]]
	public static class TableReferenceHelper
	{
		public static CellRange TranslateReference(Workbook workbook, string name, string[] tableColumns, string[] tableSpecifiers, CellRange location)
		{
			var (table, sheet) = GetTable(workbook, name, location);
			if (table is null || sheet is null)
				return null;

			// End coordinates are inclusive: a data range starting at row 5 with 5 rows ends at
			// row 9.
			var tableRange = new CellRange(sheet, table.DataRange.FirstRow, table.DataRange.FirstColumn, table.DataRange.FirstRow + table.DataRange.RowCount - 1, table.DataRange.FirstColumn + table.DataRange.ColumnCount - 1);
			if (tableColumns.Length > 0)
				ApplyTableColumns(tableRange, tableColumns, table);
			if (tableSpecifiers.Length > 0)
				ApplyTableSpecifiers(tableRange, tableSpecifiers, table, location);

			return tableRange;
		}

		static (ListObject table, string sheet) GetTable(Workbook workbook, string name, CellRange location)
		{
			ListObject table = null;
			string sheet = null;
			// A name takes precedence over location, and a null named range leaves both table and
			// sheet null.
			if (name != null)
			{
				var range = workbook.Worksheets.GetRangeByName(name);
				table = range?.Worksheet.ListObjects[name];
				sheet = range?.Worksheet.Name;
			}
			else if (location != null)
			{
				var cell = workbook.GetCell(location);
				table = cell.GetTable();
				sheet = location.Worksheet;
			}

			return (table, sheet);
		}

		static void ApplyTableColumns(CellRange tableRange, string[] tableColumns, ListObject table)
		{
			// Two names span from the first column of the first name to the first column of the
			// second. Any other count leaves the columns as they are.
			if (tableColumns.Length == 2)
			{
				var startColumn = table.ListColumns.GetColumn(tableColumns[0]);
				var endColumn = table.ListColumns.GetColumn(tableColumns[1]);
				tableRange.StartColumn = startColumn.Range.FirstColumn;
				tableRange.EndColumn = endColumn.Range.FirstColumn;
			}
			else if (tableColumns.Length == 1)
			{
				var singleColumn = table.ListColumns.GetColumn(tableColumns[0]);
				tableRange.StartColumn = singleColumn.Range.FirstColumn;
				tableRange.EndColumn = singleColumn.Range.FirstColumn;
			}
		}

		static void ApplyTableSpecifiers(CellRange tableRange, string[] tableSpecifiers, ListObject table, CellRange location)
		{
			if (tableSpecifiers.Length == 2)
			{
				// Only #Headers,#Data and #Data,#Totals change rows: the first moves the start up
				// to the table's first row, and the second moves the end down to its last row. Any
				// other pair keeps the data rows.
				switch (tableSpecifiers[0])
				{
					case "#Headers":
						if (tableSpecifiers[1] == "#Data")
						{
							tableRange.StartRow = table.StartRow;
							tableRange.EndRow = tableRange.EndRow;
						}
						break;
					case "#Data":
						if (tableSpecifiers[1] == "#Totals")
						{
							tableRange.StartRow = tableRange.StartRow;
							tableRange.EndRow = table.EndRow;
						}
						break;
				}
			}
			else if (tableSpecifiers.Length == 1)
			{
				// For a table spanning rows 4 to 10, #All gives rows 4–10, #Headers gives 4–4 and
				// #Totals gives 10–10. #Data and unknown specifiers keep the data-body rows.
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
					case "#Data":
						tableRange.StartRow = tableRange.StartRow;
						tableRange.EndRow = tableRange.EndRow;
						break;
					case "#Totals":
						tableRange.StartRow = table.EndRow;
						tableRange.EndRow = table.EndRow;
						break;
					case "#This Row":
					case "@":
						// Without a referencing cell the data-body rows are kept.
						if (location != null)
						{
							tableRange.StartRow = location.StartRow;
							tableRange.EndRow = location.StartRow;
						}
						break;
				}
			}
		}
	}
}
