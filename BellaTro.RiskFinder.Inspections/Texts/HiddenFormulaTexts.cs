namespace BellaTro.RiskFinder.Inspections.Texts
{
    /// <summary>
    /// SECTION: ManualTexts
    /// SECTION END: ManualTexts
    /// </summary>
    internal static class HiddenFormulaTexts
    {
		/// <summary>
		/// DescriptionText for HiddenFormula
        /// SECTION: Descriptions
		/// </summary>
        public static string DescriptionText => "Formula cells that have been marked as \"Hidden\" in cell formatting aren't visible when the worksheet is protected. Such hidden formulas are easy to overlook when updating the calculation model.";
		/// SECTION END: Descriptions

		/// <summary>
		/// LocationText1 for HiddenFormula
        /// SECTION: Locations
		/// </summary>
        public static string LocationText1 => "The worksheet {{Worksheet}} contains a formula in {{HiddenFormulaRange}}, which is formatted as \"Hidden\". This formula will become invisible when this worksheet is protected.";
		/// SECTION END: Locations
		/// <summary>
		/// LocationText2 for HiddenFormula
        /// SECTION: Locations
		/// </summary>
        public static string LocationText2 => "The worksheet {{Worksheet}} contains **{HiddenFormulaCount}** formula cells formatted as \"Hidden\". These formulas will become invisible when this worksheet is protected.";
		/// SECTION END: Locations
		/// <summary>
		/// LocationText3 for HiddenFormula
        /// SECTION: Locations
		/// </summary>
        public static string LocationText3 => "The worksheet {{Worksheet}} contains a hidden formula in {{HiddenFormulaRange}} because the cell {Range} is formatted as \"Hidden\" and the worksheet is protected.";
		/// SECTION END: Locations
		/// <summary>
		/// LocationText4 for HiddenFormula
        /// SECTION: Locations
		/// </summary>
        public static string LocationText4 => "The worksheet {{Worksheet}} contains **{HiddenFormulaCount}** hidden formulas because they are in cells formatted as \"Hidden\" and the worksheet is protected.";
		/// SECTION END: Locations

		/// <summary>
		/// ImprovementText1 for HiddenFormula
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText1 => "To unhide the formula:\n\n - Select and right-click {{FirstCellRange}}\n - Choose \"Format Cells\"\n - Go to the \"Protection\" tab\n - Clear the \"Hidden\" checkbox\n\n![](/images/inspections/Hidden-Formula-EN.png)";
		/// SECTION END: Improvements
		/// <summary>
		/// ImprovementText2 for HiddenFormula
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText2 => "To unhide the formulas:\n\n - Select and right-click {{FirstCellRange}}\n - Choose \"Format Cells\"\n - Go to the \"Protection\" tab\n - Clear the \"Hidden\" checkbox\n - Repeat these steps for {BothOrAll} formula ranges\n\n![](/images/inspections/Hidden-Formula-EN.png)";
		/// SECTION END: Improvements
		/// <summary>
		/// ImprovementText3 for HiddenFormula
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText3 => "To unhide the formula:\n\n - Make sure {{Worksheet}} is the active worksheet\n - On the \"Review\" tab, click \"Unprotect Sheet\"\n - If asked, enter the protection password\n - Select and right-click {{FirstCellRange}}\n - Choose \"Format Cells\"\n - Go to the \"Protection\" tab\n - Clear the \"Hidden\" checkbox\n - Reprotect the worksheet if desired\n\n![](/images/inspections/Hidden-Formula-EN.png)";
		/// SECTION END: Improvements
		/// <summary>
		/// ImprovementText4 for HiddenFormula
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText4 => "To unhide the formulas:\n\n - Make sure {{Worksheet}} is the active worksheet\n - On the \"Review\" tab, click \"Unprotect Sheet\"\n - If asked, enter the protection password\n - Select and right-click {{FirstCellRange}}\n - Choose \"Format Cells\"\n - Go to the \"Protection\" tab\n - Clear the \"Hidden\" checkbox\n - Repeat these steps for {BothOrAll} formula ranges\n - When finished, reprotect the worksheet if desired\n\n![](/images/inspections/Hidden-Formula-EN.png)";
		/// SECTION END: Improvements

        /// <summary>
        /// PromptTaskText for HiddenFormula
        /// SECTION: PromptTaskTexts
        /// </summary>
        public static string PromptTaskText => "";
        /// SECTION END: PromptTaskTexts

        /// <summary>
        /// PromptReportColumns for HiddenFormula
        /// SECTION: PromptReportColumns
        /// </summary>
        public static string PromptReportColumns => "";
        /// SECTION END: PromptReportColumns
    }
}
