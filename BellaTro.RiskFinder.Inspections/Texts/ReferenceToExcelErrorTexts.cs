/*
 * Holds the texts for formulas that reference cells or names holding Excel errors. LocationText1
 * is empty. LocationText2 to LocationText4 report {ErrorCount} with wording tokens such as
 * {ThisThese} and {RangeRanges}, ending in nothing, an inline list or a table. Both improvement
 * texts name the first affected cell and the cell or defined name that caused the error.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class ReferenceToExcelErrorTexts
{
    public static string DescriptionText => """
Errors in Excel trickle down to all places that reference them, so even a simple #NAME? or #REF! error can completely break your spreadsheet. Either solve the issue directly by making sure no error triggers, or, if the errors are expected, put mechanisms in place to allow for them.
""";

    public static string LocationText1 => "";

    public static string LocationText2 => """
There are **{ErrorCount}** references to {ErrorTypes} errors in {ThisThese} formula {RangeRanges}.
""";

    public static string LocationText3 => """
There are **{ErrorCount}** references to {ErrorTypes} errors in the formula {RangeRanges} {{FormulaLocations}}.
""";

    public static string LocationText4 => """
There are **{ErrorCount}** references to {ErrorTypes} errors in these formula ranges:

{{FormulaLocationsTable}}
""";

    /// <summary>
    /// {CellOrDefinedName} appears in both single and double braces. The single-brace token is
    /// contained in the double-brace one, so a plain search for {CellOrDefinedName} also matches
    /// inside {{CellOrDefinedName}}. {{FirstCellWithErrorReference}} occurs twice.
    /// </summary>
    public static string ImprovementText1 => """
The error in {{FirstCellWithErrorReference}} was caused by the {CellOrDefinedName} {{CellOrDefinedName}}.

Here's how you would find it in Excel:
 - Select {{FirstCellWithErrorReference}}
 - Go to _Formulas_ > _Error Checking_
 - Click 'Trace Error'
 - Excel points you to the source of the error

Note that expected errors should be wrapped in an IFERROR-function to provide a value to fall back on.
""";

    /// <summary>
    /// Uses the same tokens as ImprovementText1 but in reverse order: the general tracing steps
    /// first, then the starting cell.
    /// </summary>
    public static string ImprovementText2 => """
To find the root of the problem:
 - Select a cell with an Excel error
 - Go to _Formulas_ > _Error Checking_
 - Click 'Trace Error'
 - Excel points you to the source error

To help you get started: the {CellOrDefinedName} {{CellOrDefinedName}} caused the error in {{FirstCellWithErrorReference}}.

Note that expected errors should be wrapped in an IFERROR-function to provide a value to fall back on.
""";

    public static string PromptTaskText => "";

    public static string PromptReportColumns => "";
}
