namespace BellaTro.RiskFinder.Inspections.Texts
{
    /// <summary>
    /// SECTION: ManualTexts
    /// SECTION END: ManualTexts
    /// </summary>
    internal static class FormulaWithExternalReferenceTexts
    {
		/// <summary>
		/// DescriptionText for FormulaWithExternalReference
        /// SECTION: Descriptions
		/// </summary>
        public static string DescriptionText => "Links to external workbooks are commonplace in Excel, but they have to be used with care. Transparency and maintainability are key when it comes to using external sources in formulas.";
		/// SECTION END: Descriptions

		/// <summary>
		/// LocationText for FormulaWithExternalReference
        /// SECTION: Locations
		/// </summary>
        public static string LocationText => "";
		/// SECTION END: Locations

		/// <summary>
		/// ImprovementText1 for FormulaWithExternalReference
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText1 => "When external workbooks are a necessary input source, try to keep the number of external references to a minimum. Also ensure to clearly document all of the spreadsheet's dependencies.";
		/// SECTION END: Improvements
		/// <summary>
		/// ImprovementText2 for FormulaWithExternalReference
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText2 => "When external workbooks are a necessary input source, it's best to make clean references first. Either make single cell references in an extended formula or point to a whole range using a dynamic array formula. Don't make multiple references to external sources in a single formula. Instead, reserve calculations and data modifications for a later step to keep a spreadsheet's dependencies clean and maintainable.";
		/// SECTION END: Improvements

        /// <summary>
        /// PromptTaskText for FormulaWithExternalReference
        /// SECTION: PromptTaskTexts
        /// </summary>
        public static string PromptTaskText => "";
        /// SECTION END: PromptTaskTexts

        /// <summary>
        /// PromptReportColumns for FormulaWithExternalReference
        /// SECTION: PromptReportColumns
        /// </summary>
        public static string PromptReportColumns => "";
        /// SECTION END: PromptReportColumns
    }
}
