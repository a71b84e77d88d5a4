/*
 * Texts for workbooks that use the 1904 date system. ImprovementText1 adds a step to shift every
 * date by 1462 days after the option is unchecked, while ImprovementText2 gives only the step of
 * unchecking the option.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class Date1904SystemEnabledTexts
{
	public static string DescriptionText => "This spreadsheet uses an outdated interpretation for dates, called the _Date 1904 System_. This system is incompatible with Excel's usual date interpretation. To make matters worse, it incorrectly counts leap years and allows 'negative' dates. Copying 1904-system dates into a newer workbook does not give an error, but it does alter the dates.";
	/// <summary>
	/// This single location text carries both an image and the {{OpenAdvancedOptionsButton}} token,
	/// and it is used with either improvement variant.
	/// </summary>
	public static string LocationText => "You can find the option 'Use 1904 date system' under _File_ > _Options_ > _Advanced_.\n\n![](/images/inspections/Date-1904-System-Enabled-EN.png)\n\n{{OpenAdvancedOptionsButton}}";
	public static string ImprovementText1 => "Uncheck 'Use 1904 date system' in settings.\n\nAfter this change, dates in your workbook will be misinterpreted. To fix this:\n - Locate all date cells in your workbook.\n - Add 1462 days to every date to compensate for the discrepancy.";
	public static string ImprovementText2 => "Uncheck 'Use 1904 date system' in settings.";
	public static string PromptTaskText => "";
	public static string PromptReportColumns => "";
}
