/*
 * Supplies the texts shown for a chart whose data points outside the workbook. LocationText1 names
 * a single external data range inline through the {ExternalDataRange} token and breaks the line
 * with an HTML tag inside Markdown. LocationText2 and LocationText3 differ only in singular versus
 * plural wording around the {{ExternalReferencesTable}} token.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class ChartWithExternalReferenceTexts
{
	public static string DescriptionText => "Charts that point to data sources outside the workbook are prone to give trouble down the road. They're easy to miss; before you know it the spreadsheet is shared without its dependencies.";
	public static string LocationText1 => "The data range of this chart is an external workbook:<br />**{ExternalDataRange}**";
	public static string LocationText2 => "The following external reference is found in this chart:\n\n{{ExternalReferencesTable}}";
	public static string LocationText3 => "The following external references were found in this chart:\n\n{{ExternalReferencesTable}}";
	/// <summary>
	/// One improvement text serves every location variant.
	/// </summary>
	public static string ImprovementText => "Dedicate one place in your workbook for every data import. Next, base any charts on data in those import sheets. This keeps a spreadsheet's external dependencies explicit and transparent.\n\nAnother option is to create a Pivot Chart. This will generate a chart from a Pivot Table, which in turn is based on one or more external sources.";
	public static string PromptTaskText => "";
	public static string PromptReportColumns => "";
}
