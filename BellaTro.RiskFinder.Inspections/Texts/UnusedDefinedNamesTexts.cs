/*
 * Supplies the description, location, improvement and prompt texts for the unused defined names
 * finding. Single-brace tokens such as {UnusedDefinedNameCount} and double-brace tokens such as
 * {{UnusedDefinedNamesTable}} stay in the strings for whatever renders them.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class UnusedDefinedNamesTexts
{
    public static string DescriptionText => "Unused defined names are named ranges that are not referenced anywhere in formulas. They are often relics of the past or get introduced by copying worksheets between workbooks.";

    /// <summary>
    /// LocationText1 states the count in the singular and LocationText2 in the plural; otherwise
    /// the two strings match, so any edit must be made to both.
    /// </summary>
    public static string LocationText1 => "This workbook contains **{UnusedDefinedNameCount}** defined name that is not used in any formula.\n\n{{UnusedDefinedNamesTable}}\n\nNote that some of these defined names may still be used in VBA or in other workbooks through external links.";

    public static string LocationText2 => "This workbook contains **{UnusedDefinedNameCount}** defined names that are not used in any formula.\n\n{{UnusedDefinedNamesTable}}\n\nNote that some of these defined names may still be used in VBA or in other workbooks through external links.";

    public static string ImprovementText => "Consider deleting unused defined names to keep your spreadsheet clean and maintainable. To do so, follow these steps:\n\n- Go to _Formulas_  >  _Name Manager_\n- Select the defined names you wish to delete. You can hold shift to select multiple defined names at once.\n- Click _Delete_ at the top of the Name Manager\n- Click _OK_\n\n{{OpenNameManagerButton}}";

    /// <summary>
    /// The task text is empty, yet the report columns below still ask for names tied to a worksheet
    /// to be written as {worksheetName}!{name}, and for each Decision to say whether and how to
    /// delete the name.
    /// </summary>
    public static string PromptTaskText => "";

    public static string PromptReportColumns => "The Location column shows the defined name (for names tied to a worksheet, write them as {worksheetName}!{name}), the Description column explains how the name is defined, for example =Sheet1!$A$1:$B$9, and the Decision column says whether and how to delete the name, and why.";
}
