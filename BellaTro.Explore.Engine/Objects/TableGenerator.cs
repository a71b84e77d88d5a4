/*
 * Builds model Table records for every Excel table (ListObject) in a loaded workbook and adds each
 * one under its worksheet's name. GetObjects walks the worksheets and their tables in order and
 * calls GenerateTable for each. A failure is tagged with the sheet and table name in the
 * exception's Data and rethrown, which ends the whole scan. GenerateTable derives the range,
 * counts, headers, filter and sort flags, a style label and an external source name. Data-model
 * and XML sources are resolved through workbook-level collections held in _workbook.
 */
using Aspose.Cells;
using Aspose.Cells.ExternalConnections;
using Aspose.Cells.Tables;
using BellaTro.Explore.Engine.Utility;
using BellaTro.Explore.Model.Objects;

namespace BellaTro.Explore.Engine.Objects;

public class TableGenerator
{
    /// <summary>
    /// Read for worksheets and also for the data model and data connections in GetExternalSource.
    /// </summary>
    private readonly Aspose.Cells.Workbook _workbook;

    public TableGenerator(Aspose.Cells.Workbook workbook)
    {
        _workbook = workbook;
    }

    /// <summary>
    /// A workbook without tables yields an empty lookup. Add is called once per table, keyed by the
    /// name of the sheet that holds it.
    /// </summary>
    public MultiLookup<string, Table> GetObjects()
    {
        var result = new MultiLookup<string, Table>();

        foreach (var worksheet in _workbook.Worksheets)
        {
            foreach (var listObject in worksheet.ListObjects)
            {
                try
                {
                    result.Add(worksheet.Name, GenerateTable(listObject, worksheet.Name));
                }
                catch (Exception e)
                {
                    // throw; rethrows the same exception with its stack trace intact, now carrying
                    // the sheet!table location under the ErrorMessage key for callers.
                    e.Data["ErrorMessage"] = $"Error at chart {worksheet.Name}!{listObject.DisplayName}";
                    throw;
                }
            }
        }

        return result;
    }

    private Table GenerateTable(ListObject listObject, string worksheetName)
    {
        // IsFiltered is true when any filter column exists, and IsSorted is true when the sorter
        // holds at least one key.
        return new Table
        {
            Worksheet = worksheetName,
            CellRange = CellUtility.GetCellAddress(listObject.StartRow, listObject.StartColumn, listObject.EndRow, listObject.EndColumn),
            Name = listObject.DisplayName,
            RowCount = GetRowCount(listObject),
            ColumnCount = GetColumnCount(listObject),
            ColumnHeaders = listObject.ListColumns.Select(x => x.Name).ToList(),
            StyleName = GetStyleName(listObject),
            IsFiltered = listObject.AutoFilter.FilterColumns.Count > 0,
            IsSorted = listObject.AutoFilter.Sorter.Keys.Any(),
            ExternalSource = GetExternalSource(listObject),
        };
    }

    /// <summary>
    /// EndRow is inclusive, so EndRow minus StartRow already leaves out one row, the header; a
    /// totals row takes one more. Example: StartRow 2 and EndRow 12 give 10, or 9 with totals
    /// shown.
    /// </summary>
    private static int GetRowCount(ListObject listObject) => listObject.EndRow - listObject.StartRow + (listObject.ShowTotals ? -1 : 0);
    /// <summary>
    /// Both ends are inclusive, hence the +1. Example: columns 1 to 4 give 4 - 1 + 1 = 4.
    /// </summary>
    private static int GetColumnCount(ListObject listObject) => listObject.EndColumn - listObject.StartColumn + 1;

    /// <summary>
    /// A query-table connection is checked before an XML map, and null is returned when neither
    /// exists.
    /// </summary>
    private string? GetExternalSource(ListObject listObject)
    {
        if (listObject.QueryTable?.ExternalConnection != null)
        {
            // PowerPivot Source
            if (listObject.QueryTable.ExternalConnection.Name.StartsWith("ModelConnection_ExternalData"))
            {
                // Picks the first data model table whose Name equals the connection's Command
                // text, and reports that table's ConnectionName.
                var dataModelTable = _workbook.DataModel.Tables
                    .FirstOrDefault(x => x.Name == listObject.QueryTable.ExternalConnection.Command);

                // When no data model table matches, control falls through to the connection's own
                // name below.
                if (dataModelTable != null)
                    return dataModelTable.ConnectionName;
            }

            // Regular Source
            return listObject.QueryTable.ExternalConnection.Name;
        }

        // Looks for a web query connection whose Url equals the map's binding Url. It reports that
        // connection's name when found, and otherwise the XML map's name.
        if (listObject.XmlMap != null)
        {
            var dataBinding = _workbook.DataConnections
                .OfType<WebQueryConnection>()
                .FirstOrDefault(x => x.Url == listObject.XmlMap.DataBinding.Url);

            return dataBinding == null ? listObject.XmlMap.Name : dataBinding.Name;
        }

        return null;
    }

    /// <summary>
    /// Built-in styles map to a "colour, style name" label, and Custom returns the table's own
    /// style name. Enum values not listed give null.
    /// </summary>
    private static string? GetStyleName(ListObject listObject) => listObject.TableStyleType switch
    {
        TableStyleType.None => "None",
        TableStyleType.TableStyleLight1 => "White, Table Style Light 1",
        TableStyleType.TableStyleLight2 => "Light Blue, Table Style Light 2",
        TableStyleType.TableStyleLight3 => "Light Orange, Table Style Light 3",
        TableStyleType.TableStyleLight4 => "White, Table Style Light 4",
        TableStyleType.TableStyleLight5 => "Light Yellow, Table Style Light 5",
        TableStyleType.TableStyleLight6 => "Light Blue, Table Style Light 6",
        TableStyleType.TableStyleLight7 => "Light Green, Table Style Light 7",
        TableStyleType.TableStyleLight8 => "White, Table Style Light 8",
        TableStyleType.TableStyleLight9 => "Blue, Table Style Light 9",
        TableStyleType.TableStyleLight10 => "Orange, Table Style Light 10",
        TableStyleType.TableStyleLight11 => "White, Table Style Light 11",
        TableStyleType.TableStyleLight12 => "Gold, Table Style Light 12",
        TableStyleType.TableStyleLight13 => "Blue, Table Style Light 13",
        TableStyleType.TableStyleLight14 => "Green, Table Style Light 14",
        TableStyleType.TableStyleLight15 => "White, Table Style Light 15",
        TableStyleType.TableStyleLight16 => "Light Blue, Table Style Light 16",
        TableStyleType.TableStyleLight17 => "Light Orange, Table Style Light 17",
        TableStyleType.TableStyleLight18 => "White, Table Style Light 18",
        TableStyleType.TableStyleLight19 => "Light Yellow, Table Style Light 19",
        TableStyleType.TableStyleLight20 => "Light Blue, Table Style Light 20",
        TableStyleType.TableStyleLight21 => "Light Green, Table Style Light 21",
        TableStyleType.TableStyleMedium1 => "White, Table Style Medium 1",
        TableStyleType.TableStyleMedium2 => "Blue, Table Style Medium 2",
        TableStyleType.TableStyleMedium3 => "Orange, Table Style Medium 3",
        TableStyleType.TableStyleMedium4 => "White, Table Style Medium 4",
        TableStyleType.TableStyleMedium5 => "Gold, Table Style Medium 5",
        TableStyleType.TableStyleMedium6 => "Blue, Table Style Medium 6",
        TableStyleType.TableStyleMedium7 => "Green, Table Style Medium 7",
        TableStyleType.TableStyleMedium8 => "Light Gray, Table Style Medium 8",
        TableStyleType.TableStyleMedium9 => "Blue, Table Style Medium 9",
        TableStyleType.TableStyleMedium10 => "Orange, Table Style Medium 10",
        TableStyleType.TableStyleMedium11 => "Light Gray, Table Style Medium 11",
        TableStyleType.TableStyleMedium12 => "Gold, Table Style Medium 12",
        TableStyleType.TableStyleMedium13 => "Blue, Table Style Medium 13",
        TableStyleType.TableStyleMedium14 => "Green, Table Style Medium 14",
        TableStyleType.TableStyleMedium15 => "White, Table Style Medium 15",
        TableStyleType.TableStyleMedium16 => "Blue, Table Style Medium 16",
        TableStyleType.TableStyleMedium17 => "Orange, Table Style Medium 17",
        TableStyleType.TableStyleMedium18 => "White, Table Style Medium 18",
        TableStyleType.TableStyleMedium19 => "Gold, Table Style Medium 19",
        TableStyleType.TableStyleMedium20 => "Blue, Table Style Medium 20",
        TableStyleType.TableStyleMedium21 => "Green, Table Style Medium 21",
        TableStyleType.TableStyleMedium22 => "Light Gray, Table Style Medium 22",
        TableStyleType.TableStyleMedium23 => "Light Blue, Table Style Medium 23",
        TableStyleType.TableStyleMedium24 => "Light Orange, Table Style Medium 24",
        TableStyleType.TableStyleMedium25 => "Light Gray, Table Style Medium 25",
        TableStyleType.TableStyleMedium26 => "Light Yellow, Table Style Medium 26",
        TableStyleType.TableStyleMedium27 => "Light Blue, Table Style Medium 27",
        TableStyleType.TableStyleMedium28 => "Light Green, Table Style Medium 28",
        TableStyleType.TableStyleDark1 => "Dark Gray, Table Style Dark 1",
        TableStyleType.TableStyleDark2 => "Dark Blue, Table Style Dark 2",
        TableStyleType.TableStyleDark3 => "Brown, Table Style Dark 3",
        TableStyleType.TableStyleDark4 => "Gray, Table Style Dark 4",
        TableStyleType.TableStyleDark5 => "Dark Yellow, Table Style Dark 5",
        TableStyleType.TableStyleDark6 => "Blue, Table Style Dark 6",
        TableStyleType.TableStyleDark7 => "Dark Green, Table Style Dark 7",
        TableStyleType.TableStyleDark8 => "Light Gray, Table Style Dark 8",
        TableStyleType.TableStyleDark9 => "Orange, Table Style Dark 9",
        TableStyleType.TableStyleDark10 => "Gold, Table Style Dark 10",
        TableStyleType.TableStyleDark11 => "Green, Table Style Dark 11",
        TableStyleType.Custom => listObject.TableStyleName,
        _ => null
    };
}
