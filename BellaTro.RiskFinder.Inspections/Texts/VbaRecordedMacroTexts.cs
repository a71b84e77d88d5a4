/*
 * Supplies the texts for the finding about recorded macros; none of them has a placeholder, and
 * the location text and both prompt texts are empty strings.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class VbaRecordedMacroTexts
{
    /// <summary>
    /// Three literals joined with + form one paragraph; each piece except the last ends in a space,
    /// so the sentences do not run together.
    /// </summary>
    public static string DescriptionText =>
    "Macros are pieces of generated VBA-code based on a recording of user interaction with Excel. " +
                   "Compared to manually written VBA code, macros tend to be overly contextual, relying on very specific cells and worksheet names. " +
                   "This can make them unpredictable and hard to maintain.";

    public static string LocationText => "";

    public static string ImprovementText => "Macros should not be used. In a modern Excel environment, VBA can often be avoided by using dynamic array formulas and Power Query. If Excel does not suffice, consider whether Excel is the right solution for the job at hand. If VBA is unavoidable, produce well-written code without resorting to recorded macros.";

    public static string PromptTaskText => "";

    public static string PromptReportColumns => "";
}
