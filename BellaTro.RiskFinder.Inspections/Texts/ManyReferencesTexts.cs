/*
 * Holds the texts for a formula with many references: a description, a location sentence with and
 * without the {{AdditionalCharacteristics}} token, and an improvement text. That improvement text
 * is worded the same as in the other formula-complexity classes but stored separately.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class ManyReferencesTexts
{
    public static string DescriptionText => """
Too many references in a formula are an indicator of complexity, which is often a sign of a formula trying to do too much.
""";

    public static string LocationText1 => """
This formula contains **{ReferenceCount}** references.
""";

    public static string LocationText2 => """
This formula contains **{ReferenceCount}** references. {{AdditionalCharacteristics}}
""";

    public static string ImprovementText => """
You can shorten a formula by using different functions or by combining multiple cell references into one. In other cases, the best option is to split the formula across multiple cells; each cell should calculate a logical part of the formula and present a clear intermediate result.
""";

    /// <summary>
    /// Both prompt properties here return empty text, unlike the filled prompts in
    /// LongerCellReferenceExpectedTexts and ManyConditionalFormatRulesTexts.
    /// </summary>
    public static string PromptTaskText => "";

    public static string PromptReportColumns => "";
}
