/*
 * Texts for formulas that name their own worksheet in same-sheet references. Besides the
 * description and the step-by-step improvement text, the class carries a prompt task and a report
 * column layout. Together they instruct an assistant to strip the sheet name and to report each
 * change in a four-column table.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class CurrentSheetReferenceTexts
{
	public static string DescriptionText => "The name of a worksheet is not required for cell references within the same worksheet. Specifying the current worksheet makes a formula unnecessarily long and harder to read.";
	public static string LocationText => "";
	/// <summary>
	/// The steps rely on {FindWhat} holding the exact sheet prefix to delete, because Replace All
	/// with an empty replacement removes every match on the sheet.
	/// </summary>
	public static string ImprovementText => "- Make sure {{Worksheet}} is the active worksheet.\n- Go to _Home_ > _Find & Select_ > _Replace…_.\n- In 'Find what' enter `{FindWhat}`.\n- Make sure 'Replace with' is empty, 'Within' is set to 'Sheet' and that 'Look in' is set to 'Formulas'.\n- Hit 'Replace All' and the issue should be fixed.";
	public static string PromptTaskText => "The formulas in {Items} unnecessarily include the current worksheet name in references to cells on the same worksheet. Remove the worksheet name from these references without changing the cells they refer to.";
	public static string PromptReportColumns => "**Location** | **Old formula** | **New formula** | **Reason**\n\n- **Location** is a clickable cell citation that takes the user to the cell or range in the workbook. For a defined name or rule, give its name and cite the cells it applies to.\n- **Old formula** is the formula before your change, or (new) for a cell that was empty.\n- **New formula** is the formula after your change, (deleted) for a cell you cleared, or \"Kept as is\" when you left it unchanged.\n- **Reason** explains the decision in one short sentence. Start it with \"Chosen by user:\" when the user's answer decided it.";
}
