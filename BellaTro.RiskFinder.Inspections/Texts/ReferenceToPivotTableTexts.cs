/*
 * Holds the texts for formulas that read cells of a pivot table: a description, one inline and one
 * table location form, and advice to use GETPIVOTDATA instead.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class ReferenceToPivotTableTexts
{
    public static string DescriptionText => """
The layout of a Pivot Table is often dynamic: rows and columns shift as the source data changes. When you move a formula, Excel automatically updates its references, but when a Pivot Table changes, references to this table are not updated accordingly. Also consider that Pivot Table cells contain derived values which may be out of date. As such, it is better to avoid directly referencing Pivot Tables.
""";

    /// <summary>
    /// Two double-brace tokens: the referenced cell and the location of the pivot table holding it.
    /// LocationText2 puts several such pairs into one table token.
    /// </summary>
    public static string LocationText1 => """
This formula refers to {{PivotTableReference}}, which is part of a Pivot Table at {{PivotTableLocation}}.
""";

    public static string LocationText2 => """
This formula refers to the following Pivot Tables:

{{PivotTableReferencesTable}}
""";

    public static string ImprovementText => """
It's best not to refer to Pivot Tables at all, but if you must, use the GETPIVOTDATA-function. Simply edit the formula and reselect the desired cells in the Pivot Table; Excel will generate and populate the GETPIVOTDATA() function automatically.
""";

    public static string PromptTaskText => "";

    public static string PromptReportColumns => "";
}
