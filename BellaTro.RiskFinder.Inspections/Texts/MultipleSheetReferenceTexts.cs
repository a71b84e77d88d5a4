/*
 * Holds the texts for references that span several worksheets at once. Apart from the description
 * and the improvement advice, the location text and both prompt properties return empty text, so
 * this class carries no tokens.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class MultipleSheetReferenceTexts
{
    public static string DescriptionText => """
In Excel, it is possible to refer to cells across multiple worksheets at once. Although seemingly powerful, its need often indicates that data has been unjustifiably split over multiple worksheets. Multiple sheet references are fragile constructs, for they impose a functional role to the order of worksheets. In addition, few people know of these types of references so they're easily overlooked or broken during future updates to the spreadsheet model.
""";

    public static string LocationText => "";

    /// <summary>
    /// The advice is a single paragraph: move the data onto one worksheet with a grouping column,
    /// then point the formulas at that worksheet.
    /// </summary>
    public static string ImprovementText => """
Restructure the data referenced by multiple sheet references so that it fits on a single worksheet. Use an extra column to group together related rows. Next, update your formulas to refer to cells on this one worksheet. You will see that this strategy leads to far more maintainable formula calculations.
""";

    public static string PromptTaskText => "";

    public static string PromptReportColumns => "";
}
