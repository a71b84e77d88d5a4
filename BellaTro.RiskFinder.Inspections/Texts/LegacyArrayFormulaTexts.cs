namespace BellaTro.RiskFinder.Inspections.Texts
{
    /// <summary>
    /// SECTION: ManualTexts
    /// SECTION END: ManualTexts
    /// </summary>
    internal static class LegacyArrayFormulaTexts
    {
		/// <summary>
		/// DescriptionText for LegacyArrayFormula
        /// SECTION: Descriptions
		/// </summary>
        public static string DescriptionText => "Before dynamic array formulas were introduced in Excel, array-like operations could be performed by entering formulas with Ctrl + Shift + Enter (these “legacy array formulas” are also known under the acronym CSE-formula). Two curly braces around the formula indicate its ability to calculate with ranges where normally only cells are expected. However, these array formulas should no longer be used. They are easy to miss, easy to break, and no longer necessary.";
		/// SECTION END: Descriptions

		/// <summary>
		/// LocationText for LegacyArrayFormula
        /// SECTION: Locations
		/// </summary>
        public static string LocationText => "";
		/// SECTION END: Locations

		/// <summary>
		/// ImprovementText1 for LegacyArrayFormula
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText1 => "Legacy (CSE) array formulas have been deprecated in favour of modern dynamic array formulas. Updating legacy array formulas to the modern equivalent is unfortunately a manual process, but it's usually not too difficult:\n\n - Start editing the CSE-formula in {{FirstFormulaCell}} and hit enter\n - If the formula gives one result, you're done.\n - If the formula gives more than one result, extra values will spill into adjacent cells.\n - In case of spill, use an additional function to aggregate the results. This could mean wrapping your formula in a SUM(), CONCAT() or OR() function, depending on the desired output.";
		/// SECTION END: Improvements
		/// <summary>
		/// ImprovementText2 for LegacyArrayFormula
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText2 => "Legacy (CSE) array formulas have been deprecated in favour of modern dynamic array formulas. Updating legacy array formulas to the modern equivalent is unfortunately a manual process, but it's usually not too difficult:\n\n - Start editing the CSE-formula in {{FirstFormulaCell}}\n - Wrap any {RowAndOrColumn} function with the SEQUENCE()-function.\n - Select & copy the formula text (Ctrl + C)\n - Hit Esc to stop editing the formula.\n - Remove the whole array formula from {{FormulaRange}}.\n - Double-click {{FirstFormulaCell}} to start entering a new formula\n - Paste the formula text you had copied (Ctrl + V)\n - If the formula gives one result, you're done.\n - If the formula gives more than one result, extra values will spill into adjacent cells, possibly resulting in a #SPILL! error.\n - In case of spill, check whether the spilling values give you correct result (you might have to empty a few adjacent cells if you see a #SPILL! error).\n - Are spilled values as desired? You're all set. If not, use an additional function to aggregate the results. This could mean wrapping your formula in a SUM(), CONCAT() or OR() function.";
		/// SECTION END: Improvements
		/// <summary>
		/// ImprovementText3 for LegacyArrayFormula
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText3 => "Legacy (CSE) array formulas have been deprecated in favour of modern dynamic array formulas. Updating legacy array formulas to the modern equivalent is unfortunately a manual process, but it's usually not too difficult:\n\n - Start editing the CSE-formula in {{FirstFormulaCell}}\n - Select & copy the formula text (Ctrl + C)\n - Hit Esc to stop editing the formula.\n - Remove the whole array formula from {{FormulaRange}}.\n - Double-click {{FirstFormulaCell}} to start entering a new formula\n - Paste the formula text you had copied (Ctrl + V)\n - If the formula gives one result, you're done.\n - If the formula gives more than one result, extra values will spill into adjacent cells, possibly resulting in a #SPILL! error.\n - In case of spill, check whether the spilling values give you correct result (you might have to empty a few adjacent cells if you see a #SPILL! error).\n - Are spilled values as desired? You're all set. If not, use an additional function to aggregate the results. This could mean wrapping your formula in a SUM(), CONCAT() or OR() function.";
		/// SECTION END: Improvements

        /// <summary>
        /// PromptTaskText for LegacyArrayFormula
        /// SECTION: PromptTaskTexts
        /// </summary>
        public static string PromptTaskText => "";
        /// SECTION END: PromptTaskTexts

        /// <summary>
        /// PromptReportColumns for LegacyArrayFormula
        /// SECTION: PromptReportColumns
        /// </summary>
        public static string PromptReportColumns => "";
        /// SECTION END: PromptReportColumns
    }
}
