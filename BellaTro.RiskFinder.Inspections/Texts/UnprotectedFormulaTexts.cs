/*
 * Holds the texts for formulas in unlocked cells. The four location texts vary on two axes: one
 * formula or several, and a worksheet already protected or not yet protected. None of them takes a
 * token.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class UnprotectedFormulaTexts
{
    public static string DescriptionText => """
Worksheets in Excel can be protected to prevent changes to cells. Certain cells can be excluded from protection so they remain editable. This can be useful for, say, input fields, but formula cells should usually be locked so they are safe from accidental changes.
""";

    /// <summary>
    /// LocationText1 and LocationText2 say the sheet is protected now. LocationText3 and
    /// LocationText4 say the cells will stay editable once it is.
    /// </summary>
    public static string LocationText1 => """
This formula is in an unlocked cell. It is editable even though the worksheet is protected.
""";

    public static string LocationText2 => """
These formulas are in unlocked cells. They are editable even though the worksheet is protected.
""";

    public static string LocationText3 => """
This formula is in an unlocked cell. It will remain editable even when the worksheet is protected.
""";

    public static string LocationText4 => """
These formulas are in unlocked cells. They will remain editable even when the worksheet is protected.
""";

    /// <summary>
    /// The steps set the Locked flag on the selected range. As the description states, that flag
    /// matters only once the worksheet is protected.
    /// </summary>
    public static string ImprovementText => """
Unprotected formulas can be easily protected by locking the cells in which they reside:
 - Right-click the cell range of an unprotected formula
 - Choose 'Format Cells…'
 - Go to the tab 'Protection'
 - Tick the checkbox that says 'Locked'
""";

    public static string PromptTaskText => "";

    public static string PromptReportColumns => "";
}
