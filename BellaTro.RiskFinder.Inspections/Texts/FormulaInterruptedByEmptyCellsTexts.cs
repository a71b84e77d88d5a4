namespace BellaTro.RiskFinder.Inspections.Texts
{
    /// <summary>
    /// SECTION: ManualTexts
    /// SECTION END: ManualTexts
    /// </summary>
    internal static class FormulaInterruptedByEmptyCellsTexts
    {
		/// <summary>
		/// DescriptionText for FormulaInterruptedByEmptyCells
        /// SECTION: Descriptions
		/// </summary>
        public static string DescriptionText => "Formulas should generally be consistent throughout the cell range they cover. When interrupted by empty cells, some formulas might be missing. Were they accidentally deleted?";
		/// SECTION END: Descriptions

		/// <summary>
		/// LocationText1 for FormulaInterruptedByEmptyCells
        /// SECTION: Locations
		/// </summary>
        public static string LocationText1 => "The formula range {{FormulaRange}} is interrupted by an empty cell at {{InterruptionLocations}}.";
		/// SECTION END: Locations
		/// <summary>
		/// LocationText2 for FormulaInterruptedByEmptyCells
        /// SECTION: Locations
		/// </summary>
        public static string LocationText2 => "The formula range {{FormulaRange}} is interrupted by empty cells at {{InterruptionLocations}}.";
		/// SECTION END: Locations
		/// <summary>
		/// LocationText3 for FormulaInterruptedByEmptyCells
        /// SECTION: Locations
		/// </summary>
        public static string LocationText3 => "The following formulas are interrupted by empty cells:\n\n{{InterruptionsTable}}";
		/// SECTION END: Locations

		/// <summary>
		/// ImprovementText for FormulaInterruptedByEmptyCells
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText => "Check the empty cells to determine if they were intentional. If they are not, fix the interruptions by simply extending the formula over the empty cells.";
		/// SECTION END: Improvements

        /// <summary>
        /// PromptTaskText for FormulaInterruptedByEmptyCells
        /// SECTION: PromptTaskTexts
        /// </summary>
        public static string PromptTaskText => "The following formula ranges are interrupted by empty cells: the formula of the range is missing in some cells, most likely because it was deleted by accident. Restoring it is low-risk: at worst, it adds a formula that was not needed.\n\n{Interruptions}\n\nOnly consider these interrupting cells: {Items}.\n\n**Investigate**\n- For each empty cell, look for concrete signs that the gap is deliberate: the empty cells form an entire separator row or column across the table, they have a different format or a label that explains them, or another formula depends on the cell being empty (for example with COUNTBLANK or ISBLANK).\n- Check which totals or other formulas refer to the formula range, and note how their results will change when the formula is restored.\n\n**Solution route**\nFill the empty cells with the formula of the range, adjusted to the position of each cell, as one grouped step.\nOnly propose another route if this one does not fit, and explain why.\n\n**Ask the user when**\n- There is a concrete sign that an empty cell is deliberate. Without such a sign, include the cell in the grouped step without a separate question.\n\n**Never**\n- Overwrite a cell that is no longer empty.\n- Change cells that are not listed.";
        /// SECTION END: PromptTaskTexts

        /// <summary>
        /// PromptReportColumns for FormulaInterruptedByEmptyCells
        /// SECTION: PromptReportColumns
        /// </summary>
        public static string PromptReportColumns => "**Location** | **New formula** | **New value** | **Reason**\n\n- **Location** is a clickable cell citation that takes the user to the cell or range in the workbook. For a defined name or rule, give its name and cite the cells it applies to.\n- **New formula** is the formula after your change, (deleted) for a cell you cleared, or \"Kept as is\" when you left it unchanged.\n- **New value** is the value the restored formula shows.\n- **Reason** explains the decision in one short sentence. Start it with \"Chosen by user:\" when the user's answer decided it.";
        /// SECTION END: PromptReportColumns
    }
}
