/*
 * Holds the texts for stray spaces in cell values. Location texts 1 and 2 describe one space by
 * its position, and 3 and 4 give a count. Texts 5 to 7 fold the position wording into one token
 * for inline ranges, and 8 to 10 do the same with a table. Within each group, the later forms add
 * a warning about cells referenced by formulas. The three improvement texts target Power Query
 * imports, formula results and stored values.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class UnnecessarySpaceTexts
{
    public static string DescriptionText => """
Extra spaces in cell values can be tricky to spot, especially at the end of a cell value. Often such spaces are unintentional, stemming from unclean data imports or typos. Although such spaces may not cause any visual disturbance, Excel functions can trip over them easily. For example, lookup functions may not find a match for a value that to the naked eye looks identical.
""";

    /// <summary>
    /// {AtIn} and {StartEndMiddle} are separate tokens here, whereas LocationText5 to
    /// LocationText10 combine both into {InOrAtInTheStartEndMiddleOf}.
    /// </summary>
    public static string LocationText1 => """
An extra space was detected {AtIn} the {StartEndMiddle} of {{CellRanges}}.
""";

    public static string LocationText2 => """
An extra space was detected {AtIn} the {StartEndMiddle} of {{CellRanges}}. As this cell is referenced elsewhere in the spreadsheet, take special care to remove unnecessary spaces.
""";

    public static string LocationText3 => """
**{UnnecessarySpaceCount}** extra spaces were found in {{CellRanges}}.
""";

    public static string LocationText4 => """
**{UnnecessarySpaceCount}** extra spaces were found in {{CellRanges}}. As this cell is referenced elsewhere in the spreadsheet, take special care to remove unnecessary spaces.
""";

    /// <summary>
    /// LocationText5 has no warning, LocationText6 says some of the cells are referenced, and
    /// LocationText7 says all are. LocationText8 to LocationText10 follow the same order with a
    /// table.
    /// </summary>
    public static string LocationText5 => """
Extra spaces were found {InOrAtInTheStartEndMiddleOf} {{CellRanges}}.
""";

    public static string LocationText6 => """
Extra spaces were found {InOrAtInTheStartEndMiddleOf} {{CellRanges}}. Since some of these cells are referenced in formulas, take special care to remove unnecessary spaces.
""";

    public static string LocationText7 => """
Extra spaces were found {InOrAtInTheStartEndMiddleOf} {{CellRanges}}. Since these cells are referenced in formulas, take special care to remove unnecessary spaces.
""";

    public static string LocationText8 => """
Extra spaces were found {InOrAtInTheStartEndMiddleOf} these cells:

{{UnnecessarySpaceTable}}
""";

    public static string LocationText9 => """
Extra spaces were found {InOrAtInTheStartEndMiddleOf} these cells:

{{UnnecessarySpaceTable}}

Since some of these cells are referenced in formulas, take special care to remove unnecessary spaces.
""";

    public static string LocationText10 => """
Extra spaces were found {InOrAtInTheStartEndMiddleOf} these cells:

{{UnnecessarySpaceTable}}

Since these cells are referenced in formulas, take special care to remove unnecessary spaces.
""";

    public static string ImprovementText1 => """
Add an extra clean-up step to remove any unwanted spaces (in the Power Query Editor choose _Transform_ > _Format_ > _Trim_).
""";

    public static string ImprovementText2 => """
A quick method to delete unwanted spaces is to use Excel's TRIM-function. Wrap the formula results in a TRIM-function.
""";

    /// <summary>
    /// The temporary TRIM cells are deleted last. Deleting them before the paste-as-value step
    /// would lose the trimmed values.
    /// </summary>
    public static string ImprovementText3 => """
A quick method to delete unwanted spaces is to use Excel's TRIM-function.

 - Temporarily reference existing data cells from a nearby row/column.
 - Wrap the references in a TRIM-function.
 - Select the trimmed values and copy them (Ctrl + C).
 - Select the original data range and paste as value (Alt, H, V, V).
 - Delete the temporary cells.
""";

    public static string PromptTaskText => "";

    public static string PromptReportColumns => "";
}
