namespace BellaTro.RiskFinder.Inspections.Texts
{
    /// <summary>
    /// SECTION: ManualTexts
    /// SECTION END: ManualTexts
    /// </summary>
    internal static class FormulaInterruptedByDataTexts
    {
		/// <summary>
		/// DescriptionText for FormulaInterruptedByData
        /// SECTION: Descriptions
		/// </summary>
        public static string DescriptionText => "Formulas should generally be consistent throughout the cell range they cover. It's rarely good practice to mix data and formulas in the same series. Was a formula overridden by accident?";
		/// SECTION END: Descriptions

		/// <summary>
		/// LocationText1 for FormulaInterruptedByData
        /// SECTION: Locations
		/// </summary>
        public static string LocationText1 => "The formula range {{FormulaRange}} is interrupted by a value at {{InterruptionLocations}}.";
		/// SECTION END: Locations
		/// <summary>
		/// LocationText2 for FormulaInterruptedByData
        /// SECTION: Locations
		/// </summary>
        public static string LocationText2 => "The formula range {{FormulaRange}} is interrupted by values at {{InterruptionLocations}}.";
		/// SECTION END: Locations
		/// <summary>
		/// LocationText3 for FormulaInterruptedByData
        /// SECTION: Locations
		/// </summary>
        public static string LocationText3 => "The following formulas are interrupted by values:\n\n{{InterruptionsTable}}";
		/// SECTION END: Locations

		/// <summary>
		/// ImprovementText for FormulaInterruptedByData
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText => "Check the interruptions to determine if they were intentional. If they look deliberate, re-evaluate your calculation model. Remember: a consistent model is key to a maintainable spreadsheet. To fix the interruptions, simply extend the formula to cover the data cells.";
		/// SECTION END: Improvements

        /// <summary>
        /// PromptTaskText for FormulaInterruptedByData
        /// SECTION: PromptTaskTexts
        /// </summary>
        public static string PromptTaskText => "The following formula ranges are interrupted by hardcoded values: some cells hold a value where the formula of the range is expected. Such a value is often a formula that was overwritten by accident, but it can also be a deliberate override.\n\n{Interruptions}\n\nOnly consider these interrupting cells: {Items}.\n\n**Investigate**\n- For each interrupting cell, determine the formula the range would have there, adjusted to the position of the cell like its neighbours, and the result that formula would give. Do this without writing anything into the workbook. Compare that result with the current value. If you cannot determine the result with certainty, treat the values as different.\n- Look for signs that a value is a deliberate override, such as a comment, a different format or color, or a label nearby.\n\n**Solution route**\nRestore the formula of the range in the interrupting cells, adjusted to the position of each cell. Cells whose value equals the formula result are restored without a question. For every other cell, the user chooses between restoring the formula, keeping the value with a note in the cell that explains the override, and keeping the value as it is.\nOnly propose another route if this one does not fit, and explain why.\n\n**Ask the user when**\n- The current value differs from the formula result, or the formula result is unknown. Name both values in the question, and group the cells of one formula range into one multi-select question.\n\n**Never**\n- Restore the formula in a cell whose value differs from the formula result without the user's decision.\n- Change cells that are not listed.";
        /// SECTION END: PromptTaskTexts

        /// <summary>
        /// PromptReportColumns for FormulaInterruptedByData
        /// SECTION: PromptReportColumns
        /// </summary>
        public static string PromptReportColumns => "**Location** | **Old value** | **Formula result** | **New formula** | **Reason**\n\n- **Location** is a clickable cell citation that takes the user to the cell or range in the workbook. For a defined name or rule, give its name and cite the cells it applies to.\n- **Old value** is the hardcoded value that interrupted the formula range.\n- **Formula result** is the value the formula gives in that cell, followed by (same) or (different).\n- **New formula** is the formula after your change, (deleted) for a cell you cleared, or \"Kept as is\" when you left it unchanged.\n- **Reason** explains the decision in one short sentence. Start it with \"Chosen by user:\" when the user's answer decided it.";
        /// SECTION END: PromptReportColumns
    }
}
