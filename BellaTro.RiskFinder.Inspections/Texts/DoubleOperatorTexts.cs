/*
 * Texts for operators placed next to each other in a formula. The three improvement texts cover
 * three cases: exactly two minus signs, more than two minus signs, and any other run of operators.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class DoubleOperatorTexts
{
	public static string DescriptionText => "Double Operators occur when two or more operators are next to each other in a formula. This is usually an error and can lead to unexpected results, for example \"--\" is actually treated as a \"+\" in Excel.";
	public static string LocationText => "";
	/// <summary>
	/// Excel reads -- as a double negation, so =5--3 gives 8. The text suggests writing =5-(-3)
	/// when subtracting a negative number was meant, which states that intent explicitly.
	/// </summary>
	public static string ImprovementText1 => "The operator \"-\" occurs twice in succession resulting in \"+\" in the calculation. If the intention was to subtract a negative number then consider placing brackets around the negative value with one \"-\" operator inside the bracket.";
	public static string ImprovementText2 => "The operator \"-\" occurs multiple times in succession making the formula difficult to read. Each set of two \"-\" will result in a \"+\" making it difficult to know if the result will be positive or negative. If this was an accident remove the excess \"-\" operators from the formula.";
	public static string ImprovementText3 => "Several operators occur in succession in the formula making it difficult to read. The resulting value can also be unexpected. If this was an accident remove excess operators.";
	public static string PromptTaskText => "";
	public static string PromptReportColumns => "";
}
