/*
 * Provides the texts for the circular reference inspection. LocationText1 covers a formula that
 * refers to its own cell or defined name, and LocationText2 covers a chain of formulas listed in a
 * table, the last of which points back to the first.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class CircularReferenceTexts
{
	public static string DescriptionText => "A circular reference occurs when a formula refers back to itself, either directly or through a series of intermediate formulas. Calculations rarely need to be circular, so it's always a good idea to verify them.";
	public static string LocationText1 => "The following formula refers to its own {CellOrDefinedName}:\n\n{{CircularReferencesTable}}";
	public static string LocationText2 => "A circular reference was found between these formulas:\n\n{{CircularReferencesTable}}\n\nNote that the last formula refers back to first.";
	public static string ImprovementText1 => "A formula that refers to itself only makes sense in very specific situations. Is this circular dependency deliberate? Ensure that _iterative calculation_ is enabled and properly document this behaviour. Also make sure to regularly check for inadvertent circular chains elsewhere.";
	/// <summary>
	/// Unlike ImprovementText1, this variant carries the {CellsAndOrDefinedNames} token, so it
	/// needs a value filled in when used; the rest of the wording is the same.
	/// </summary>
	public static string ImprovementText2 => "Circular references among {CellsAndOrDefinedNames} only make sense in very specific situations. Is this circular dependency deliberate? Ensure that _iterative calculation_ is enabled and properly document this behaviour. Also make sure to regularly check for inadvertent circular chains elsewhere.";
	public static string PromptTaskText => "";
	public static string PromptReportColumns => "";
}
