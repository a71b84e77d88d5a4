namespace BellaTro.RiskFinder.Inspections.Texts
{
    /// <summary>
    /// SECTION: ManualTexts
    /// SECTION END: ManualTexts
    /// </summary>
    internal static class HiddenWorksheetTexts
    {
		/// <summary>
		/// DescriptionText for HiddenWorksheet
        /// SECTION: Descriptions
		/// </summary>
        public static string DescriptionText => "Worksheets in Excel are commonly hidden to remove clutter for end users, such as options for data validation lists or calculations that aren't important during use. However, hidden worksheets may also hinder audits and prove a nuisance during model updates.";
		/// SECTION END: Descriptions

		/// <summary>
		/// LocationText for HiddenWorksheet
        /// SECTION: Locations
		/// </summary>
        public static string LocationText => "Right-click any worksheet tab at the bottom of Excel. Click \"Unhide...\" and you will see the worksheet **{Worksheet}**.";
		/// SECTION END: Locations

		/// <summary>
		/// ImprovementText for HiddenWorksheet
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText => "In the \"Unhide one or more worksheets\"-dialog, select the worksheet **{Worksheet}** and click \"OK\" to make it visible again. Alternatively, click the button below to unhide the worksheet immediately:\n\n{{UnhideWorksheetButton}}";
		/// SECTION END: Improvements

        /// <summary>
        /// PromptTaskText for HiddenWorksheet
        /// SECTION: PromptTaskTexts
        /// </summary>
        public static string PromptTaskText => "";
        /// SECTION END: PromptTaskTexts

        /// <summary>
        /// PromptReportColumns for HiddenWorksheet
        /// SECTION: PromptReportColumns
        /// </summary>
        public static string PromptReportColumns => "";
        /// SECTION END: PromptReportColumns
    }
}
