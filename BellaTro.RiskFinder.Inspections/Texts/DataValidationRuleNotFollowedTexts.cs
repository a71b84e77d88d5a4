/*
 * Texts for cells that break their data validation rule. The description, location and improvement
 * texts guide a person through Excel's dialogue boxes. PromptTaskText and PromptReportColumns form
 * an instruction set for an assistant: investigate why each cell fails, choose between changing
 * the rule and changing the values, ask the user before deciding, and report the outcome in a
 * five-column table. The longer texts are built by concatenating literals with +, and each piece
 * ends in its own \n so the Markdown lines and the blank lines between sections stay intact.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class DataValidationRuleNotFollowedTexts
{
	public static string DescriptionText =>
		"Data validation rules ask the contents of a cell to follow certain guidelines. Not following these rules is certainly not best practice.";

	public static string LocationText =>
		"Open the **Data Validation** dialogue box to view the rule that has not been followed.\n\n{{OpenDataValidationRuleButton}}";

	/// <summary>
	/// The closing tip about applying changes to all cells with the same settings matches the
	/// prompt's rule that a rule change reaches every cell sharing that rule.
	/// </summary>
	public static string ImprovementText =>
		"Go to *Data* > *Data Validation* > *Circle Invalid Data* to see every cell that is not following the given data validation rule. Either update these values to match the applied rule or change the rule to accommodate the contents of the {CellOrCells}. If you change the rule, make sure to tick the box \"Apply these changes to all other cells with the same settings\".";

	/// <summary>
	/// Each section is a bold heading followed by bullet lines. The \n\n before each heading keeps
	/// it a separate Markdown paragraph; dropping one would merge the heading into the previous
	/// list.
	/// </summary>
	public static string PromptTaskText =>
		"The cells {Items} do not follow the data validation rule that applies to them.\n\n" +
		"**Investigate**\n" +
		"- Read the data validation rule of these cells: its type, its condition or list, whether blank cells are allowed (_Ignore blank_) and its error message. If you cannot read the rule, tell the user and ask them to describe it from _Data_ > _Data Validation_.\n" +
		"- For each cell, determine why it fails. An empty cell fails when the rule does not allow blank cells (_Ignore blank_ is turned off). A cell with a value fails when the value breaks the condition, for example a value outside the bounds, text in a number rule, or an item that is not in the list.\n" +
		"- Look for a pattern: do many cells fail in the same way (for example an item that is missing from a list, or values just outside the bounds), or are there a few outliers?\n\n" +
		"**Solution route**\n" +
		"Resolve the failing cells by adjusting the rule, by correcting the values, or by a combination of both:\n" +
		"- Adjust the rule when many cells fail in the same way, for example allow blank cells (turn on _Ignore blank_), add a missing item to the list, or widen the bounds. A rule change applies to all cells with the same rule.\n" +
		"- Correct the values when a few cells are outliers.\n\n" +
		"Recommend one of the two for each group of failing cells.\n" +
		"Only propose another route if this one does not fit, and explain why.\n\n" +
		"**Ask the user when**\n" +
		"- For each group of failing cells: whether to adjust the rule or to correct the values. Put your recommendation first, and name in the question why the cells fail.\n" +
		"- A value has to change: the user provides or confirms every new value. Group cells that need the same value into one question.\n\n" +
		"**Never**\n" +
		"- Invent a value for a cell.\n" +
		"- Change the rule without telling the user which other cells it applies to.";

	/// <summary>
	/// The examples in the Issue column mirror the two failure causes named in the task text: a
	/// blank cell that is not allowed, and a value beyond a bound.
	/// </summary>
	public static string PromptReportColumns =>
		"**Location** | **Validation rule** | **Issue** | **Decision** | **Reason**\n\n" +
		"- **Location** is a clickable cell citation that takes the user to the cell or range in the workbook. For a defined name or rule, give its name and cite the cells it applies to.\n" +
		"- **Validation rule** describes the data validation rule that applies to the cell in words, for example: whole number between 1 and 10. If you changed the rule, give the old and the new rule.\n" +
		"- **Issue** is why the cell did not follow the rule, for example: empty while blank cells are not allowed, or the value 12 is above the maximum of 10.\n" +
		"- **Decision** states concretely what you did: the old and the new formula or value, (new), (deleted), or \"Kept as is\".\n" +
		"- **Reason** explains the decision in one short sentence. Start it with \"Chosen by user:\" when the user's answer decided it.";
}
