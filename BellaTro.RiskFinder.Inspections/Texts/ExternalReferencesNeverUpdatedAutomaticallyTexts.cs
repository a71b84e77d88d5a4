/*
 * Holds the description, location and improvement texts for a workbook setting that stops Excel
 * from asking to refresh external links, each one a trimmed verbatim literal on a static class.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class ExternalReferencesNeverUpdatedAutomaticallyTexts
{
    public static string DescriptionText { get; } = @"
Usually, when a spreadsheet contains links to external workbooks, Excel asks to update these references. However, there is a setting which disables this question and prevents Excel from automatically updating external references. Users unaware of this setting may unknowingly work with outdated data.
".Trim();

    /// <summary>
    /// The sentence and the Markdown screenshot stay separate blocks, because Trim keeps the inner
    /// blank line and removes only the outer line breaks.
    /// </summary>
    public static string LocationText { get; } = @"
The setting for automatically updating external links can be found in the _Data_ tab under _Workbook Links_ > _Refresh settings_.

![](/images/inspections/External-References-Never-Updated-Automatically-EN.png)
".Trim();

    public static string ImprovementText { get; } = @"
In the Refresh settings, make sure to select 'Ask to refresh'.
".Trim();

    /************* PROMPT TEXTS *************************/

    public static string PromptTaskText { get; } = @"".Trim();

    public static string PromptReportColumns { get; } = @"".Trim();
}
