/*
 * Lists the workbook's defined names that have a RefersTo formula, grouped by worksheet name, with
 * "Global" used for names tied to no sheet. For each name it records the formula, a short value
 * preview, visibility and the external connection of a matching query table. Sheet scope comes
 * from SheetIndex; for workbook-level names it is inferred from a formula that points at one
 * sheet's range.
 */
using System.Text.RegularExpressions;
using Aspose.Cells;
using BellaTro.Explore.Engine.Extensions;
using BellaTro.Explore.Engine.Utility;
using BellaTro.Explore.Model.Objects;
using Workbook = Aspose.Cells.Workbook;
using Name = Aspose.Cells.Name;
using Range = Aspose.Cells.Range;
using Regex = System.Text.RegularExpressions.Regex;

namespace BellaTro.Explore.Engine.Objects;

public class DefinedNameGenerator
{
    private readonly Workbook _workbook;

    public DefinedNameGenerator(Workbook i) { _workbook = i; }

    #region Public Methods

    public MultiLookup<string, DefinedName> GetObjects()
    {
        var result = new MultiLookup<string, DefinedName>();

        // Do not list Print_Area (Old) and Print_Titles (Old)
        foreach (var item in _workbook.Worksheets.Names.Where(x => x.RefersTo != null))
        {
            // SheetIndex 0 means workbook scope, and other values are one-based, so index 2
            // resolves to Worksheets[1].
            var sheetName = item.SheetIndex != 0 ? _workbook.Worksheets[item.SheetIndex - 1].Name : null;
            try
            {
                var generated = GenerateDefinedName(item, sheetName);
                // The grouping key uses the inferred worksheet, so a global name that refers to a
                // single sheet's range is grouped under that sheet rather than under "Global".
                result.Add(generated.Worksheet ?? "Global", generated);
            }
            catch (Exception ex)
            {
                ex.Data["ErrorMessage"] = $"Error at defined name {(sheetName != null ? $"{sheetName}!" : "")}{item.Text}";
                throw;
            }
        }

        return result;
    }

    #endregion

    #region Private Methods

    private DefinedName GenerateDefinedName(Name i, string? p)
    {
        return new DefinedName
               {
                   Worksheet      = GetDefinedNameWorksheet(i, p),
                   Name           = i.Text,
                   Formula        = i.RefersTo,
                   Value          = GetDefinedNameValue(i),
                   IsHidden       = !i.IsVisible,
                   ExternalSource = GetDefinedNameExternalSource(i),
                   SheetIndex     = i.SheetIndex,
               };
    }

    /// <summary>
    /// When there is no scope sheet, a sheet is taken only if the whole formula is one
    /// sheet-qualified reference. For example, "='Sales Data'!$A$1:$B$4" gives Sales Data with the
    /// quotes trimmed, and anything else gives null.
    /// </summary>
    private string? GetDefinedNameWorksheet(Name i, string? p)
    {
        if (p != null) return p;

        const string cellPattern      = @"\$?(?:[A-Z]{1,2}|[A-W][A-Z]{1,2}|X[A-E][A-Z]|XF[A-D])\$?[1-9]{1}[0-9]{0,7}";
        const string rangePattern     = $@"({cellPattern}|{cellPattern}:{cellPattern})";
        const string sheetNamePattern = @"('[^'\[\]]{1,31}'|[A-Za-z0-9_]{1,31})";

        if (RegexHelper.IsMatch(i.RefersTo, $@"^={sheetNamePattern}!{rangePattern}+$", out var m))
            // Remove surrounding ' from sheet name
            return m.Groups[1].Value.Trim('\'');

        return null;
    }

    private static string? GetDefinedNameValue(Name i)
    {
        // Get range if defined name refers to range
        const string cellPattern      = @"\$?(?:[A-Z]{1,2}|[A-W][A-Z]{1,2}|X[A-E][A-Z]|XF[A-D])\$?[1-9]{1}[0-9]{0,7}";
        const string rangePattern     = $@"({cellPattern}|{cellPattern}:{cellPattern})";
        const string sheetNamePattern = @"('[^'\[\]]{1,31}'|[A-Za-z0-9_]{1,31})";

        // The same pattern check as in the worksheet lookup decides whether GetRange is called. A
        // multi-cell range is shown as its values, each quoted and comma-joined inside braces,
        // such as {"a","b"}.
        var range = Regex.IsMatch(i.RefersTo, $@"^={sheetNamePattern}!{rangePattern}+$",
                                  RegexOptions.Compiled)
                   ? i.GetRange()
                   : null;

        // Show as list if range has multiple cells
        if (range != null && range.RowCount * range.ColumnCount > 1)
            return $"{{{string.Join(',', range.GetValues(10).Select(x => $"\"{x}\""))}}}";

        // Show single value if range has only one cell
        if (range != null) return range.GetCellOrNull(0, 0)?.StringValue;

        // Non-range value
        var description = i.RefersTo switch
                          {
                              // REFERSTO includes #REF!
                              _ when i.RefersTo.Contains("#REF!")
                                  => "#REF!",
                              // Value
                              // Also handle number directly because of https://github.com/aspose-cells/Aspose.Cells-for-.NET/issues/260
                              _ when Regex.IsMatch(i.RefersTo, @"^=(TRUE|FALSE|-?\d*\.?\d+|"".*"")$",
                                                   RegexOptions.Compiled)
                                  => i.RefersTo.TrimStart('=').Trim('"'),
                              _   => "{...}" // Other formula
                          };

        // For non-range names, a formula containing "#REF!" gives "#REF!". A literal boolean,
        // number or quoted string is returned without '=' or quotes, so "=\"abc\"" gives abc, and
        // every other formula gives "{...}".
        return description;
    }

    /// <summary>
    /// Only visible, sheet-scoped names are matched. A query table matches when its name, with each
    /// non-word character replaced by '_', equals the defined name with leading and trailing
    /// underscores trimmed; for example, table "Query 1" matches name "Query_1". The first match's
    /// connection name is returned.
    /// </summary>
    private string? GetDefinedNameExternalSource(Name i)
    {
        // Get query table for defined name
        if (i.SheetIndex != 0 && i.IsVisible)
            foreach (QueryTable item in _workbook.Worksheets[i.SheetIndex - 1].QueryTables)
                if (i.Text.Trim('_') == Regex.Replace(item.Name, @"\W", "_")) return item.ExternalConnection.Name;

        return null;
    }

    #endregion
}
