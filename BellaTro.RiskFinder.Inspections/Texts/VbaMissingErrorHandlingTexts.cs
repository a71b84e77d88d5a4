/*
 * Supplies the texts for the finding that a workbook's VBA project has no error handling; the
 * location text covers the whole project, and the prompt task asks for a short patch per
 * procedure.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class VbaMissingErrorHandlingTexts
{
    public static string DescriptionText => "It's the dreaded sight of the Excel user: a VBA script that ends in an error. End users don't know what it did and didn't do, how to fix it, or whether they should save or close without saving. Error handling in VBA is essential to decide up front what happens if things go wrong. Are there settings to reset? Cells and formulas to restore? Is an automatic retry in order?";

    /// <summary>
    /// Has no placeholder, so the finding reads the same in every workbook where it is raised.
    /// </summary>
    public static string LocationText => "The VBA Project in this workbook lacks any form of error handling.";

    /// <summary>
    /// {{OpenVbaProjectButton}} is a double-brace token, the same form as the button tokens in the
    /// other text classes.
    /// </summary>
    public static string ImprovementText => "Implement `On Error` statements to catch errors and handle them appropriately. For example, make sure to reset settings like `ScreenUpdating` and `DisplayAlerts`.\n\n{{OpenVbaProjectButton}}";

    /// <summary>
    /// Asks for under 15 lines that use On Error GoTo with a named cleanup label and restore the
    /// application settings to their entry values; PromptReportColumns stays empty.
    /// </summary>
    public static string PromptTaskText => "For every item listed in the task, read the VBA procedure in the module and produce a list under 15 lines that adds basic error handling: it should use On Error GoTo with a named cleanup label placed before the procedure exits, restore settings such as Application.ScreenUpdating, Application.Calculation and Application.DisplayAlerts to the values they had on entry, and avoid changing anything else.";

    public static string PromptReportColumns => "";
}
