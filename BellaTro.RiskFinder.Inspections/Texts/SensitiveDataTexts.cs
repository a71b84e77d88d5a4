/*
 * Holds the texts for content that may be sensitive: a keyword hit, a cell value with its
 * suspected type, or a table of findings. One improvement text follows.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class SensitiveDataTexts
{
    public static string DescriptionText => """
Spreadsheets are easily shared, so it's important to know what's in them. Especially when spreadsheet models must conform to compliancy regulations such as GDPR, knowing whether or not sensitive data is present is critical.
""";

    /// <summary>
    /// Backticks mark {Keyword} here, and {DataValue} in LocationText2, as inline code, so the
    /// found text is shown as written rather than as Markdown.
    /// </summary>
    public static string LocationText1 => """
The keyword `{Keyword}` hints at the presence of sensitive data.
""";

    public static string LocationText2 => """
The cell value `{DataValue}` was found that looks like {SensitiveDataType}.
""";

    /// <summary>
    /// Consists only of the table token, with no sentence around it.
    /// </summary>
    public static string LocationText3 => """
{{SensitiveDataTable}}
""";

    public static string ImprovementText => """
Confirm that any sensitive data is there by choice. Also ensure that all users of this model are aware that such data is present. Good formatting and good documentation are crucial.
""";

    public static string PromptTaskText => "";

    public static string PromptReportColumns => "";
}
