/*
 * Holds the fixed user-facing texts for the inspection that flags Excel's calculation option set
 * to manual: one description, three location texts and three improvement texts, each a static
 * property whose getter returns a string literal. Which numbered variant is shown is not decided
 * here. The numbers pair up by topic, so LocationText1 and ImprovementText1 both concern Data
 * Tables being skipped on recalculation.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class CalculationSetToManualTexts
{
	public static string DescriptionText => "By default, formula results are recalculated automatically when needed. This behaviour is disabled when Excel's calculation option is set to \"Manual.\" Those who fail to notice might wrongly assume formulas show up-to-date values, when in truth a recalculation is required.";
	/// <summary>
	/// The Markdown image paths are relative site paths; LocationText2 and LocationText3 share one
	/// image, while this text has its own Data Tables image.
	/// </summary>
	public static string LocationText1 => "When formulas in this workbook are recalculated, Data Tables are ignored. To view or change the calculation option, see _Formulas_ > _Calculation Options_ in Excel.\n\n![](/images/inspections/Calculation-Set-to-Manual-Data-Tables-EN.png)";
	public static string LocationText2 => "For this workbook formulas are only recalculated just before the spreadsheet is saved in Excel. To view or change the calculation option, see _Formulas_ > _Calculation Options_ in Excel.\n\n![](/images/inspections/Calculation-Set-to-Manual-EN.png)";
	public static string LocationText3 => "For this workbook formulas are never calculated automatically. To view or change the calculation option, see _Formulas_ > _Calculation Options_ in Excel.\n\n![](/images/inspections/Calculation-Set-to-Manual-EN.png)";
	public static string ImprovementText1 => "If ignoring Data Tables on recalculation wasn't intentional, set the calculation option to 'Automatic'.\n\n{{OpenFormulaOptionsButton}}";
	public static string ImprovementText2 => "To always keep formula results up to date, set the calculation option to 'Automatic'.\n\n{{OpenFormulaOptionsButton}}";
	/// <summary>
	/// Only this improvement text adds the 'Recalculate workbook before saving' step, which fits
	/// LocationText3, where formulas are never recalculated automatically.
	/// </summary>
	public static string ImprovementText3 => "To always keep formula results up to date, set the calculation option to 'Automatic'. If that is really no option, you can at least enable recalculation before save operations. Go to _File_ > _Options_ > _Formulas_, then enable 'Recalculate workbook before saving'.\n\n{{OpenFormulaOptionsButton}}";
	public static string PromptTaskText => "";
	public static string PromptReportColumns => "";
}
