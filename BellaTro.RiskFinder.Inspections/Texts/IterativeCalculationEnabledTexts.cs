namespace BellaTro.RiskFinder.Inspections.Texts
{
    /// <summary>
    /// SECTION: ManualTexts
    /// SECTION END: ManualTexts
    /// </summary>
    internal static class IterativeCalculationEnabledTexts
    {
		/// <summary>
		/// DescriptionText for IterativeCalculationEnabled
        /// SECTION: Descriptions
		/// </summary>
        public static string DescriptionText => "Iterative calculation enables Excel to compute models with circular dependencies. Once enabled, this setting masks any unintentional circular references and may increase calculation time.";
		/// SECTION END: Descriptions

		/// <summary>
		/// LocationText for IterativeCalculationEnabled
        /// SECTION: Locations
		/// </summary>
        public static string LocationText => "You can find the option 'Enable iterative calculation' under _File_ > _Options_ > _Formulas_.\n\n![](/images/inspections/Iterative-Calculation-Enabled-EN.png)\n\n{{OpenFormulaOptionsButton}}";
		/// SECTION END: Locations

		/// <summary>
		/// ImprovementText for IterativeCalculationEnabled
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText => "Most calculations can be resolved without resorting to circular references. In those cases it's best not to enable iterative calculation.\n\nIs iterative calculation truly necessary? Make sure this is clearly documented and regularly check the spreadsheet for unintended circular references.";
		/// SECTION END: Improvements

        /// <summary>
        /// PromptTaskText for IterativeCalculationEnabled
        /// SECTION: PromptTaskTexts
        /// </summary>
        public static string PromptTaskText => "";
        /// SECTION END: PromptTaskTexts

        /// <summary>
        /// PromptReportColumns for IterativeCalculationEnabled
        /// SECTION: PromptReportColumns
        /// </summary>
        public static string PromptReportColumns => "";
        /// SECTION END: PromptReportColumns
    }
}
