/*
 * Supplies the texts for the finding about volatile worksheet functions; the location and
 * improvement texts each come in two variants and are filled through single-brace tokens such as
 * {FunctionName} and {UsageCount}.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class VolatileFunctionTexts
{
    public static string DescriptionText => "Some functions in Excel are volatile; these cause Excel to recalculate after every formula edit, so be wary not to overuse them. They can negatively influence the performance of your model.";

    /// <summary>
    /// LocationText1 adds a warning that the calculation option is set to Manual, and LocationText2
    /// does not; {PlaceOrPlaces} follows {UsageCount}, so it supplies the noun after the number.
    /// </summary>
    public static string LocationText1 => "Careful: this workbook uses the volatile function **{FunctionName}** in **{UsageCount}** {PlaceOrPlaces}, but because the workbook's Calculation Option is set to 'Manual' they may not be up-to-date.\n\n{{VolatileFunctionLocations}}";

    public static string LocationText2 => "This workbook uses the volatile function **{FunctionName}** in **{UsageCount}** {PlaceOrPlaces}:\n\n{{VolatileFunctionLocations}}";

    /// <summary>
    /// ImprovementText1 suggests entering the day by hand in an input field, and ImprovementText2
    /// gives general steps to replace the function results with pasted values.
    /// </summary>
    public static string ImprovementText1 => "If the {FunctionName}-function is causing you trouble, please consider an input field to enter the day manually as a viable option. This will prevent the constant recalculation of formulas that depend on it.";

    public static string ImprovementText2 => "If {FunctionName}-functions are giving you trouble, please consider replacing them with values. To do so, follow these steps:\n\n - Isolate {FunctionName}-functions so they are in their own cell and not part of a greater formula\n - Make sure the values are up-to-date (_Formulas_ > _Calculate Now_)\n - Select the isolated cells\n - Copy the results (_Home_ > _Copy_)\n - Paste the values in place (_Home_ > _Paste_ > _Values_)";

    public static string PromptTaskText => "";

    public static string PromptReportColumns => "";
}
