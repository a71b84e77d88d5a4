/*
 * Texts for a cell that is counted more than once within one formula. LocationText1 and
 * ImprovementText1 cover a sum that counts a cell again through an intermediate subtotal, and the
 * second variants cover any other function, which is named by the {Function} token. Only
 * ImprovementText1 suggests SUBTOTAL.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class DoubleCountTexts
{
	public static string DescriptionText => "A double count occurs when a cell is calculated more than once in the same formula, either directly or indirectly. This could mean that the result of the formula is incorrect.";
	public static string LocationText1 => "This formula contains a sum that counts {{UsedCells}} multiple times. This is caused by the intermediate {{Result}} in {{Subtotals}}.";
	public static string LocationText2 => "This formula contains a {Function} that uses {{UsedCells}} multiple times.";
	public static string ImprovementText1 => "Adjust the formula if you didn't intend to count {ThisCell} multiple times. You can also replace every sum with a SUBTOTAL function.";
	public static string ImprovementText2 => "Adjust the formula if you didn't intend to use {ThisCell} more than once.";
	public static string PromptTaskText => "";
	public static string PromptReportColumns => "";
}
