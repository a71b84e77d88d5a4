namespace BellaTro.RiskFinder.Inspections.Texts
{
    /// <summary>
    /// SECTION: ManualTexts
    /// SECTION END: ManualTexts
    /// </summary>
    internal static class FormulaInterruptedByOtherFormulaTexts
    {
		/// <summary>
		/// DescriptionText for FormulaInterruptedByOtherFormula
        /// SECTION: Descriptions
		/// </summary>
        public static string DescriptionText => "Formulas should generally be consistent throughout the cell range they cover. When interrupted by different formulas, it's time to investigate; some formulas might have been misplaced.";
		/// SECTION END: Descriptions

		/// <summary>
		/// LocationText1 for FormulaInterruptedByOtherFormula
        /// SECTION: Locations
		/// </summary>
        public static string LocationText1 => "The formula range {{FormulaRange}} is interrupted by a different formula at {{InterruptionLocations}}.";
		/// SECTION END: Locations
		/// <summary>
		/// LocationText2 for FormulaInterruptedByOtherFormula
        /// SECTION: Locations
		/// </summary>
        public static string LocationText2 => "The formula range {{FormulaRange}} is interrupted by different formulas at {{InterruptionLocations}}.";
		/// SECTION END: Locations
		/// <summary>
		/// LocationText3 for FormulaInterruptedByOtherFormula
        /// SECTION: Locations
		/// </summary>
        public static string LocationText3 => "The following formulas are interrupted by different formulas:\n\n{{InterruptionsTable}}";
		/// SECTION END: Locations

		/// <summary>
		/// ImprovementText for FormulaInterruptedByOtherFormula
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText => "Make sure the inconsistent formulas aren't needed elsewhere. Next, fix the interruptions by simply extending the correct formula to cover the whole range.";
		/// SECTION END: Improvements

        /// <summary>
        /// PromptTaskText for FormulaInterruptedByOtherFormula
        /// SECTION: PromptTaskTexts
        /// </summary>
        public static string PromptTaskText => "";
        /// SECTION END: PromptTaskTexts

        /// <summary>
        /// PromptReportColumns for FormulaInterruptedByOtherFormula
        /// SECTION: PromptReportColumns
        /// </summary>
        public static string PromptReportColumns => "";
        /// SECTION END: PromptReportColumns
    }
}
