using System;
using System.Collections.Generic;
using System.Linq;
using Aspose.Cells;
using Aspose.Cells.ExternalConnections;
using Aspose.Cells.Pivot;
using BellaTro.Explore.Engine.Extensions;
using BellaTro.Explore.Engine.Utility;
using BellaTro.Explore.Model.Objects;
using Workbook = Aspose.Cells.Workbook;
using Worksheet = Aspose.Cells.Worksheet;
using PivotTable = BellaTro.Explore.Model.Objects.PivotTable;

namespace BellaTro.Explore.Engine.Objects;

/// <summary>
/// Builds one PivotTable model for each pivot table, keyed by the name of the sheet it sits on.
/// </summary>
public class PivotTableGenerator
{
    private readonly Workbook                _workbook;
    public PivotTableGenerator(Workbook i) => _workbook = i;
    public MultiLookup<string, PivotTable> GetObjects()
    {
        MultiLookup<string, PivotTable> objects = new MultiLookup<string, PivotTable>();
            
        foreach (Worksheet sheet in _workbook.Worksheets)
        {
            foreach (Aspose.Cells.Pivot.PivotTable pivotTable in sheet.PivotTables)
            {
                try
                {
                    objects.Add(sheet.Name, GeneratePivotTable(pivotTable, sheet.Name));
                }
                catch (Exception e)
                {
                    // Tags the exception with "Sheet!PivotTable" and rethrows it, so one failing
                    // table stops the whole run.
                    e.Data["ErrorMessage"] = $"Error at pivot table {sheet.Name}!{pivotTable.Name}";
                    throw;
                }
            }
        }

        return objects;
    }

    private PivotTable GeneratePivotTable(Aspose.Cells.Pivot.PivotTable i, string p)
    {
        // The field lists are materialised with ToList, so the iterators run now, while the
        // library pivot table is still at hand.
        return new()
               {
                   Worksheet = p,
                   CellRange = CellUtility.GetCellAddress(i.TableRange1),
                   Name = i.Name,
                   DataSource = GetDataSource(i),
                   ExternalSource = GetExternalSource(i),
                   LastRefreshed = i.RefreshDate,
                   LastRefreshedBy = i.RefreshedByWho,
                   Filters = GetPivotFilters(i).ToList(),
                   Columns = GetPivotColumns(i).ToList(),
                   Rows = GetPivotRows(i).ToList(),
                   Values = GetPivotValues(i).ToList()
               };
    }

    private string GetDataSource(Aspose.Cells.Pivot.PivotTable i)
    {
        // A range-based pivot joins its source areas with ';'. For example, areas A and B give
        // "A;B".
        if (i.DataSource != null)
        {
            return string.Join(';', i.GetSource(true));
        }
        
        // Without a range source, only a data model connection yields text, which is its command.
        // Any other connection type, or no connection, gives null.
        return i.GetSourceDataConnections()?.FirstOrDefault() is DataModelConnection d ? d.Command : null;
    }

    private static string GetExternalSource(Aspose.Cells.Pivot.PivotTable i)
    {
        // Only the first connection's name is reported; the result is null when the table has no
        // connections.
        return i.GetSourceDataConnections()?.FirstOrDefault()?.Name;
    }

    /// <summary>
    /// Report filters are the pivot's page fields.
    /// </summary>
    private static IEnumerable<string> GetPivotFilters(Aspose.Cells.Pivot.PivotTable i)
    {
        foreach (PivotField field in i.PageFields)
        {
            yield return field.Name;
        }
    }
    
    private static IEnumerable<string> GetPivotColumns(Aspose.Cells.Pivot.PivotTable i)
    {
        foreach (PivotField field in i.ColumnFields)
        {
            yield return field.Name;
        }
    }
    
    private static IEnumerable<string> GetPivotRows(Aspose.Cells.Pivot.PivotTable i)
    {
        foreach (PivotField field in i.RowFields)
        {
            yield return field.Name;
        }
    }
    
    /// <summary>
    /// Value fields use DisplayName, the caption shown in the table, unlike the other lists, which
    /// use Name.
    /// </summary>
    private static IEnumerable<string> GetPivotValues(Aspose.Cells.Pivot.PivotTable i)
    {
        foreach (PivotField field in i.DataFields)
        {
            yield return field.DisplayName;
        }
    }
}
