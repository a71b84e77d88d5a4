/*
 * Holds the texts for calculations that treat text as numbers. The ten location texts form one
 * quoted-number case plus a three-by-three grid: one cell, several cells inline, or a table, each
 * either alone, with one named function, or with several functions. Two improvement texts follow,
 * one for quoted numbers and one for cell values, and the prompts are empty. All members are
 * non-interpolated raw strings, so the brace tokens stay literal.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class NumericTextCalculationTexts
{
    public static string DescriptionText => """
Excel is a wizard with numbers. However, sometimes what appear to be numbers are actually text values that look like numbers. When calculating with numbers stored as text, the correctness of the outcome depends on the functions used. Sometimes it's accurate, at other times it's flat out wrong. It's always worth a look.
""";

    /// <summary>
    /// The only location form with no token; it covers quoted numbers written in the formula itself
    /// rather than in cells.
    /// </summary>
    public static string LocationText1 => """
This formula calculates with quoted numbers, which are treated as text in Excel.
""";

    /// <summary>
    /// LocationText2 to LocationText4 differ only in number and layout: one cell, several cells in
    /// the same inline token, or a table token after a blank line.
    /// </summary>
    public static string LocationText2 => """
The cell value in {{CellRangesWithNumberStoredAsText}} is text, but it's implicitly used as a number in the calculation.
""";

    public static string LocationText3 => """
The cell values in {{CellRangesWithNumberStoredAsText}} are text values, but they are implicitly used as numbers in the calculation.
""";

    public static string LocationText4 => """
The following cells contain text values, even though they are implicitly used as numbers in the calculation:

{{CellRangesWithNumberStoredAsTextTable}}
""";

    /// <summary>
    /// LocationText5 to LocationText7 repeat the previous three forms with a sentence naming one
    /// function through {{Functions}}. LocationText8 to LocationText10 use the plural "functions
    /// ... don't". So a single name such as SUM fits forms 5 to 7, and two names fit forms 8 to 10.
    /// </summary>
    public static string LocationText5 => """
The cell value in {{CellRangesWithNumberStoredAsText}} is text, but it's implicitly used as a number in the calculation. This is problematic since the function {{Functions}} doesn't handle such numbers correctly.
""";

    public static string LocationText6 => """
The cell values in {{CellRangesWithNumberStoredAsText}} are text values, but they are implicitly used as numbers in the calculation. This is problematic since the function {{Functions}} doesn't handle such numbers correctly.
""";

    public static string LocationText7 => """
The following cells contain text values, even though they are implicitly used as numbers in the calculation:

{{CellRangesWithNumberStoredAsTextTable}}

This is problematic since the function {{Functions}} doesn't handle such numbers correctly.
""";

    public static string LocationText8 => """
The cell value in {{CellRangesWithNumberStoredAsText}} is text, but it's implicitly used as a number in the calculation. This is problematic since the functions {{Functions}} don't handle such numbers correctly.
""";

    public static string LocationText9 => """
The cell values in {{CellRangesWithNumberStoredAsText}} are text values, but they are implicitly used as numbers in the calculation. This is problematic since the functions {{Functions}} don't handle such numbers correctly.
""";

    public static string LocationText10 => """
The following cells contain text values, even though they are implicitly used as numbers in the calculation:

{{CellRangesWithNumberStoredAsTextTable}}

This is problematic since the functions {{Functions}} don't handle such numbers correctly.
""";

    /// <summary>
    /// Speaks of quoted numbers, the case LocationText1 describes, while ImprovementText2 covers
    /// numbers held as text in cells.
    /// </summary>
    public static string ImprovementText1 => """
Quoted numbers are treated as text in Excel. Remove the quotes or reconsider the calculation.
""";

    public static string ImprovementText2 => """
Make sure that all numbers—whether entered directly into the formula or through referencing cells—are actually stored as such. Convert cell values to numbers or use the NUMBERVALUE()-function to convert them dynamically.
""";

    public static string PromptTaskText => "";

    public static string PromptReportColumns => "";
}
