/*
 * Texts for a defined name that is declared more than once at different scopes. The four location
 * texts split two ways. Texts 1 and 3 cover duplicates that include the workbook scope, and texts
 * 2 and 4 cover duplicates on worksheets only. Texts 3 and 4 add that the name is not referenced.
 * ImprovementText1 appends a table of name references to check after renaming, which
 * ImprovementText2 leaves out.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class DefinedNameConflictTexts
{
	public static string DescriptionText => "A defined name conflict can occur when the same name is defined multiple times.";
	public static string LocationText1 => "The name **{Name}** is defined for {CountWorksheetsOrAWorksheet} as well as for the workbook:\n{{DuplicatedDefinedNamesTable}}";
	public static string LocationText2 => "The name **{Name}** is defined for {Count} different worksheets:\n{{DuplicatedDefinedNamesTable}}";
	public static string LocationText3 => "The name **{Name}** is defined for {CountWorksheetsOrAWorksheet} as well as for the workbook, but it is not referenced:\n{{DuplicatedDefinedNamesTable}}";
	public static string LocationText4 => "The name **{Name}** is defined for {Count} different worksheets, but it is not referenced:\n{{DuplicatedDefinedNamesTable}}";
	/// <summary>
	/// Built by concatenation. The step lines keep their exact spacing, including two spaces around
	/// &gt; and a trailing space after 'not unique.', so this text and ImprovementText2 stay
	/// identical up to the button token.
	/// </summary>
	public static string ImprovementText1 => "Rename duplicated names such that each defined name is unique and descriptive. To do so, follow these steps:\n\n" +
			 "- Go to _Formulas_  >  _Name Manager_\n" +
			 "- Select a defined name that is not unique. \n" +
			 "- Click _Edit_ at the top of the Name Manager.\n" +
			 "- Rename it such that it is unique and descriptive. Avoid using names that match built-in Excel functions.\n" +
			 "- Click _OK_\n\n" +
			 "{{OpenNameManagerButton}}\n\n" +
			 "\nCheck that the references will be referring to the correct defined name:\n" +
			 "{{UsedNameReferencesTable}}";
	public static string ImprovementText2 => "Rename duplicated names such that each defined name is unique and descriptive. To do so, follow these steps:\n\n" +
			 "- Go to _Formulas_  >  _Name Manager_\n" +
			 "- Select a defined name that is not unique. \n" +
			 "- Click _Edit_ at the top of the Name Manager.\n" +
			 "- Rename it such that it is unique and descriptive. Avoid using names that match built-in Excel functions.\n" +
			 "- Click _OK_\n\n" +
			 "{{OpenNameManagerButton}}";
	public static string PromptTaskText => "";
	public static string PromptReportColumns => "";
}
