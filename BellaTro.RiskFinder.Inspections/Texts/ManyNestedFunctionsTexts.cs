/*
 * Holds the texts for a formula with deeply nested functions: a description, two location forms
 * and one improvement text. All are non-interpolated raw strings with literal brace tokens.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class ManyNestedFunctionsTexts
{
    public static string DescriptionText => """
Nested functions are Excel functions used inside the arguments of other functions. Long chains of nested functions are hard to read and maintain, and often work better split into multiple steps.
""";

    public static string LocationText1 => """
This formula contains functions inside functions up to **{NestingLevel}** levels deep.
""";

    /// <summary>
    /// This is LocationText1 plus the {{AdditionalCharacteristics}} token. With NestingLevel 7 the
    /// first sentence ends "...up to **7** levels deep."
    /// </summary>
    public static string LocationText2 => """
This formula contains functions inside functions up to **{NestingLevel}** levels deep. {{AdditionalCharacteristics}}
""";

    /// <summary>
    /// Same wording as LongFormulaTexts.ImprovementText2, but kept as a separate literal.
    /// </summary>
    public static string ImprovementText => """
You can shorten a formula by using different functions or by combining multiple cell references into one. In other cases, the best option is to split the formula across multiple cells; each cell should calculate a logical part of the formula and present a clear intermediate result.
""";

    public static string PromptTaskText => "";

    public static string PromptReportColumns => "";
}
