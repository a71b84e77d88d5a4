/*
 * Holds the texts for formulas that read a cell inside a merged range. A single reference is given
 * inline with its merge range, several are given as a table, and one unmerge instruction follows.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class ReferenceToMergedCellTexts
{
    /// <summary>
    /// The blank line before the closing quotes leaves one newline at the end of this string,
    /// unlike the other descriptions.
    /// </summary>
    public static string DescriptionText => """
When cells are merged, only the top left cell in the merge range retains its value. If you reference any other cell within the merged range, Excel might produce an error or unexpected results.

""";

    public static string LocationText1 => """
This formula refers to {{MergedCellReference}}, which is part of a merged range at {{MergedRangeLocation}}.
""";

    public static string LocationText2 => """
This formula refers to the following merged cells:

{{MergedCellReferenceTable}}
""";

    public static string ImprovementText => """
Unmerge the merged cells and use formatting "Center Across Selection" instead: 
- Select the cells, Right-click and then click Format Cells.
- On the Alignment tab, in the Horizontal list, choose "Center Across Selection".
- Click OK.
""";

    public static string PromptTaskText => "";

    public static string PromptReportColumns => "";
}
