/*
 * Supplies the fixed Markdown texts for a long-formula finding through expression-bodied
 * properties that return non-interpolated raw strings. Because the strings are not interpolated,
 * tokens such as {FormulaLength} and {{AdditionalCharacteristics}} stay in the text literally,
 * braces included.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class LongFormulaTexts
{
    public static string DescriptionText => """
You know the type: formulas that aren't even visible in Excel unless you extend the formula bar down a few lines. Long formulas are hard to read and maintain, and often work better split into multiple steps.
""";

    public static string LocationText1 => """
This formula is really long at **{FormulaLength}** characters.
""";

    /// <summary>
    /// Identical to LocationText1 except for the {{AdditionalCharacteristics}} token appended after
    /// a space.
    /// </summary>
    public static string LocationText2 => """
This formula is really long at **{FormulaLength}** characters. {{AdditionalCharacteristics}}
""";

    public static string ImprovementText1 => """
One of the quickest way to reduce the length of your formula is by putting external links in separate cells. You can also shorten a formula by using different functions or by combining multiple cell references into one. In other cases, the best option is to split the formula across multiple cells; each cell should calculate a logical part of the formula and present a clear intermediate result.
""";

    /// <summary>
    /// This is ImprovementText1 without its opening sentence on external links. The same wording is
    /// stored as a separate literal in other text classes, so an edit here changes only this class.
    /// </summary>
    public static string ImprovementText2 => """
You can shorten a formula by using different functions or by combining multiple cell references into one. In other cases, the best option is to split the formula across multiple cells; each cell should calculate a logical part of the formula and present a clear intermediate result.
""";

    public static string PromptTaskText => "";

    public static string PromptReportColumns => "";
}
