/*
 * Builds a text table of the sensitive data and keyword matches found in a region, taking each
 * shown value from the workbook.
 */
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Helpers;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public partial class SensitiveData
{
    private static readonly string[] SensitiveDataTableHeaders = ["Location", "Value", "Type"];

    /// <summary>
    /// Creates the table of all sensitive data and keywords found in a region, in the order of their rows.
    /// </summary>
    private string GetSensitiveDataTable(List<SensitiveDataResult> foundData, List<SensitiveDataResult> foundKeywords)
    {
        // Keyword rows get the description wrapped as "Keyword `…`"; sorting by start row, then
        // start column, interleaves both lists, so a keyword at B2 comes after data at A2 and
        // before data at C2.
        var rows = foundData
            .Select(x => (x.Location, GetSensitiveDataValue(x.Location), x.Description))
            .Concat(foundKeywords.Select(x => (x.Location, GetSensitiveDataValue(x.Location), $"Keyword `{x.Description}`")))
            .OrderBy(x => x.Location.StartRow)
            .ThenBy(x => x.Location.StartColumn);

        return FindingTextHelper.CreateTable(rows, SensitiveDataTableHeaders, GetSensitiveDataRowCells);
    }

    private string GetSensitiveDataValue(CellRange location)
    {
        var value = _workbook.GetValue(location);
        // A location of more than one cell gets the value returned for it plus a trailing
        // ellipsis, marking that more cells belong to it.
        return location.CellCount == 1 ? value : value + " …";
    }
}
