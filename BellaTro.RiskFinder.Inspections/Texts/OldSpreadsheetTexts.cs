/*
 * Holds the texts for a workbook created long ago: a description, a location sentence with three
 * single-brace tokens, and a short improvement line. The prompts are empty.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class OldSpreadsheetTexts
{
    public static string DescriptionText => """
In theory a well-maintained spreadsheet can last forever, but in reality most spreadsheets don't stand the test of time. Models become outdated and weighed down by legacy features. Suspiciously old files commonly indicate that an old version was accidentally opened.
""";

    /// <summary>
    /// {Age}, {CreationDate} and {Author} each appear once in bold. With Age 10 the sentence begins
    /// "This spreadsheet was created more than **10** years ago".
    /// </summary>
    public static string LocationText => """
This spreadsheet was created more than **{Age}** years ago on **{CreationDate}** by **{Author}** (see _File_ > _Info_ in Excel).
""";

    public static string ImprovementText => """
Perform regular evaluations of old Excel models in your organization. Never underestimate the refreshing effect of a model rebuild!
""";

    public static string PromptTaskText => "";

    public static string PromptReportColumns => "";
}
