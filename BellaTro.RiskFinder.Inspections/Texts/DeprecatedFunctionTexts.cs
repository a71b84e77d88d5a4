/*
 * Texts for formulas that call deprecated Excel functions. The numbered variants pair by function:
 * 1 is for N, 2 is for T, and 3 is for any other function with a named replacement, filled in
 * through the {FunctionName} and {ReplacementFunction} tokens. Each prompt task text follows the
 * same shape of Investigate, Solution routes, Ask the user when and Never. All three share one
 * PromptReportColumns layout, whose Same result column backs the rule that no change may alter a
 * value.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class DeprecatedFunctionTexts
{
	public static string DescriptionText => "Functions marked as deprecated by Microsoft should no longer be used in Excel formulas. Many such functions have been replaced to fix known issues or expand capabilities. Support for deprecated functions may be dropped in the future.";
	/// <summary>
	/// {UsageCount} and {PlaceOrPlaces} are separate tokens, so the number and the word after it
	/// are filled in independently. {{DeprecatedFunctionLocations}} uses double braces like the
	/// other table and button tokens.
	/// </summary>
	public static string LocationText => "This workbook uses the deprecated function **{FunctionName}** in **{UsageCount}** {PlaceOrPlaces}:\n\n{{DeprecatedFunctionLocations}}";
	/// <summary>
	/// N and T get their own texts because they are removed rather than replaced; ImprovementText3
	/// is the only one that names a replacement.
	/// </summary>
	public static string ImprovementText1 => "The N-function is dispensable; values in Excel are automatically converted to numbers when needed. Sometimes the function is used to convert the booleans TRUE and FALSE to 1 and 0 respectively, but note that this conversion happens automatically as well.";
	public static string ImprovementText2 => "The T-function is dispensable; values in Excel are automatically converted to text when needed. A common use case of the T-function is to skip non-text cells. To filter text cells only, either use Excel's AutoFilter or use the ISTEXT-function inside formulas.";
	public static string ImprovementText3 => "In Excel, the function **{FunctionName}** has been replaced with the function **{ReplacementFunction}**. Update your formula to use the modern equivalent.";
	
	/// <summary>
	/// The N prompt spells out what N returns for each input, so the assistant can tell where
	/// removing N keeps the result. For example, with A1 holding text, =N(A1)+1 gives 1 while =A1+1
	/// gives #VALUE!, which is why text inputs are a case where N must stay. The
	/// record-then-compare steps in Investigate and Never work together: values are captured before
	/// any edit so that each changed cell can be checked and restored afterwards.
	/// </summary>
	public static string PromptTaskText1 =>
		"The formulas in {Items} use the deprecated function **N**. Support for deprecated functions may be dropped in the future, and their replacements often fix known issues.\n\n" +
		"**Investigate**\n" +
		"- Read every listed formula and record the value of each of its cells before you change anything.\n" +
		"- For each use, determine what N does there. N returns numbers as they are, TRUE as 1, and FALSE, text and empty cells as 0. Excel usually converts values by itself, so N can often be removed, but not where it turns text or an empty cell into 0, or where it holds a comment such as `N(\"note\")`.\n" +
		"- Look at each formula as a whole: note other deprecated functions in the same formula, and where its construction could be simpler or more robust, for example with LET for a repeated calculation, IFS instead of nested IF functions, or XLOOKUP instead of an INDEX and MATCH combination.\n\n" +
		"**Solution routes**\n" +
		"1. **Remove N** (recommended) wherever the result stays the same. Other deprecated functions in the same formulas are part of the task too. Change nothing else in the formulas.\n" +
		"2. **Refactor the formulas**: also rewrite each formula where its construction can be improved. For each formula, show the proposed formula and explain in one sentence what improves.\n" +
		"Only propose another route if none of these fits, and explain why.\n\n" +
		"**Ask the user when**\n" +
		"- Removing N would change a result, or N holds a comment.\n\n" +
		"**Never**\n" +
		"- Change anything other than the deprecated functions, unless the user chose route 2.\n" +
		"- Keep a change that alters a value. After your changes, compare every changed cell with the value you recorded. If a value differs, restore the original formula of that cell and ask the user.";
	
	/// <summary>
	/// Same shape as PromptTaskText1; only the function and its return rules differ. T returns text
	/// unchanged and an empty text for anything else, so =T(B2) with B2 holding 5 shows nothing
	/// while =B2 shows 5, which is the case where T must stay. Unlike the N prompt, Ask the user
	/// when has no comment case.
	/// </summary>
	public static string PromptTaskText2 =>
		"The formulas in {Items} use the deprecated function **T**. Support for deprecated functions may be dropped in the future, and their replacements often fix known issues.\n\n" +
		"**Investigate**\n" +
		"- Read every listed formula and record the value of each of its cells before you change anything.\n" +
		"- For each use, determine what T does there. T returns text as it is and an empty text for anything else, such as a number. Excel usually converts values by itself, so T can often be removed, but not where it turns a number into an empty text.\n" +
		"- Look at each formula as a whole: note other deprecated functions in the same formula, and where its construction could be simpler or more robust, for example with LET for a repeated calculation, IFS instead of nested IF functions, or XLOOKUP instead of an INDEX and MATCH combination.\n\n" +
		"**Solution routes**\n" +
		"1. **Remove T** (recommended) wherever the result stays the same. Other deprecated functions in the same formulas are part of the task too. Change nothing else in the formulas.\n" +
		"2. **Refactor the formulas**: also rewrite each formula where its construction can be improved. For each formula, show the proposed formula and explain in one sentence what improves.\n" +
		"Only propose another route if none of these fits, and explain why.\n\n" +
		"**Ask the user when**\n" +
		"- Removing T would change a result.\n\n" +
		"**Never**\n" +
		"- Change anything other than the deprecated functions, unless the user chose route 2.\n" +
		"- Keep a change that alters a value. After your changes, compare every changed cell with the value you recorded. If a value differs, restore the original formula of that cell and ask the user.";
	
	/// <summary>
	/// Unlike the N and T prompts, this one asks the assistant to verify that {ReplacementFunction}
	/// exists and matches {FunctionName}, and to check for differences in arguments and results,
	/// because this is a swap to another function rather than a removal. Both tokens appear several
	/// times throughout the text.
	/// </summary>
	public static string PromptTaskText3 =>
		"The formulas in {Items} use the deprecated function **{FunctionName}**, which Microsoft replaced with **{ReplacementFunction}**. Support for deprecated functions may be dropped in the future, and their replacements often fix known issues.\n\n" +
		"**Investigate**\n" +
		"- Read every listed formula and record the value of each of its cells before you change anything.\n" +
		"- Check that **{ReplacementFunction}** exists in Excel and matches **{FunctionName}**. If it does not, use the correct replacement and tell the user.\n" +
		"- Check whether the replacement needs different or extra arguments, and whether it can give a different result, for example for negative numbers or for another unit.\n" +
		"- Look at each formula as a whole: note other deprecated functions in the same formula, and where its construction could be simpler or more robust, for example with LET for a repeated calculation, IFS instead of nested IF functions, or XLOOKUP instead of an INDEX and MATCH combination.\n\n" +
		"**Solution routes**\n" +
		"1. **Replace only the deprecated functions** (recommended): replace **{FunctionName}** and adjust its arguments where needed. Other deprecated functions in the same formulas are part of the task too. Change nothing else in the formulas.\n" +
		"2. **Refactor the formulas**: also rewrite each formula where its construction can be improved. For each formula, show the proposed formula and explain in one sentence what improves.\n" +
		"Only propose another route if none of these fits, and explain why.\n\n" +
		"**Ask the user when**\n" +
		"- A replacement could give a different result in any cell.\n\n" +
		"**Never**\n" +
		"- Change anything other than the deprecated functions, unless the user chose route 2.\n" +
		"- Keep a change that alters a value. After your changes, compare every changed cell with the value you recorded. If a value differs, restore the original formula of that cell and ask the user.";
	
	/// <summary>
	/// Shared by all three prompt task texts. Same result is Yes only when every cell of the
	/// location keeps its value; otherwise the column lists the old and the new value, which pairs
	/// with the Never rule to restore any formula whose value changed. The descriptions of
	/// Location, Old formula, New formula and Reason match those in CurrentSheetReferenceTexts word
	/// for word.
	/// </summary>
	public static string PromptReportColumns =>
		"**Location** | **Old formula** | **New formula** | **Same result** | **Reason**\n\n" +
		"- **Location** is a clickable cell citation that takes the user to the cell or range in the workbook. For a defined name or rule, give its name and cite the cells it applies to.\n" +
		"- **Old formula** is the formula before your change, or (new) for a cell that was empty.\n" +
		"- **New formula** is the formula after your change, (deleted) for a cell you cleared, or \"Kept as is\" when you left it unchanged.\n" +
		"- **Same result** is \"Yes\" when every cell in the location shows the same value as before your change. Otherwise give the old and the new value.\n" +
		"- **Reason** explains the decision in one short sentence. Start it with \"Chosen by user:\" when the user's answer decided it.";
}
