/*
 * Texts for defined names that link to external workbooks. The description reuses the wording of
 * the chart inspection, and the one improvement text advises pointing each name at a cell in a
 * dedicated import area of the workbook.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class DefinedNameWithExternalReferenceTexts
{
	public static string DescriptionText => "Defined names that link to external workbooks are prone to give trouble down the road. They're easy to miss; before you know it the spreadsheet is shared without its dependencies.";
	public static string LocationText => "";
	public static string ImprovementText => "Dedicate one place in your workbook for every data import. This keeps a spreadsheet's external dependencies explicit and transparent. To make a value available as a defined name, it's best to create a defined name that points to the cell containing the value in question.";
	public static string PromptTaskText => "";
	public static string PromptReportColumns => "";
}
