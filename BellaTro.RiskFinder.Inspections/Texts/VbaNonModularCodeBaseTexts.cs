/*
 * Supplies the texts for the finding that VBA code is packed into too few modules; LocationText
 * and both prompt texts are empty, so only the description and the improvement carry content.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class VbaNonModularCodeBaseTexts
{
    public static string DescriptionText => "By default, Excel creates a VBA module called \"Module1\" when you first start adding VBA scripts. This is a stub that should be renamed to reflect the functionality contained within it. Use additional modules to separate logical units of functionality. Many lines of code crammed into a single module is usually a sign of bad code organisation.";

    public static string LocationText => "";

    /// <summary>
    /// {ModuleName} names the module to split, such as the default Module1 that the description
    /// mentions.
    /// </summary>
    public static string ImprovementText => "Decide how best to split the functionality of the VBA code in **{ModuleName}**, then choose module names to reflect their responsibilities.";

    public static string PromptTaskText => "";

    public static string PromptReportColumns => "";
}
