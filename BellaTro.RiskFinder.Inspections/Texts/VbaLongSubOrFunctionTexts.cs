/*
 * Supplies the texts for the finding about a VBA Sub or Function that is too long; only
 * LocationText has placeholders, and both prompt texts are empty.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class VbaLongSubOrFunctionTexts
{
    public static string DescriptionText => "Cramming every last line of VBA code into a single Sub or Function is usually a sign of bad code organisation. To keep code maintainable, write small units of functionality. Ideally, have every Sub and Function handle one responsibility.";

    /// <summary>
    /// Filled in, the template reads, for example, "The Function **Calc** is 120 lines long."
    /// </summary>
    public static string LocationText => "The {SubOrFunction} **{VbaSubName}** is {LineCount} lines long.";

    public static string ImprovementText => "Split long Functions or Subs into smaller, logical parts to keep your VBA code maintainable.";

    public static string PromptTaskText => "";

    public static string PromptReportColumns => "";
}
