/*
 * Holds the markdown texts of the approximate-lookup inspection: a description, two location texts
 * and two improvement texts, with {FunctionName} and {LastArgument} as placeholders, plus empty
 * prompt task and report column texts.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class ApproximateLookupTexts
{
    public static string DescriptionText => """
Lookup functions such as VLOOKUP, HLOOKUP and MATCH search for an approximate match unless told otherwise. An approximate lookup assumes that the search range is sorted; when it is not, the function silently returns a value from the wrong row or column instead of an error.
""";

    /// <summary>
    /// Case where the match argument is given; the text names it through {LastArgument}.
    /// </summary>
    public static string LocationText1 => """
This formula uses **{FunctionName}** with **{LastArgument}** as its match argument, which makes it an approximate lookup.
""";

    /// <summary>
    /// Case where the match argument is left out, so only {FunctionName} is needed.
    /// </summary>
    public static string LocationText2 => """
This formula uses **{FunctionName}** without its match argument, which makes it an approximate lookup by default.
""";

    public static string ImprovementText1 => """
If you are looking for an exact value, set the last argument of {FunctionName} to FALSE (or 0). Better still, replace {FunctionName} with XLOOKUP, which looks for an exact match by default and keeps the lookup range apart from the return range. Only keep an approximate lookup when the search range is sorted and a nearest match is really what you need.
""";

    /// <summary>
    /// Variant for MATCH, where a match type of 0 means an exact match.
    /// </summary>
    public static string ImprovementText2 => """
If you are looking for an exact value, set the match type of MATCH to 0, or use XMATCH, which looks for an exact match by default. Only keep an approximate lookup when the search range is sorted and a nearest match is really what you need.
""";

    /// <summary>
    /// Both prompt texts are empty, unlike the other texts here.
    /// </summary>
    public static string PromptTaskText => "";

    public static string PromptReportColumns => "";
}
