namespace BellaTro.RiskFinder.Inspections.Texts
{
    /// <summary>
    /// SECTION: ManualTexts
    /// SECTION END: ManualTexts
    /// </summary>
    internal static class HiddenRowsTexts
    {
		/// <summary>
		/// DescriptionText for HiddenRows
        /// SECTION: Descriptions
		/// </summary>
        public static string DescriptionText => "Hiding formulas doesn't stop them from calculating. Hiding data doesn't make the information disappear. All hiding does is to disguise the way a spreadsheet works and conceal its source data.";
		/// SECTION END: Descriptions

		/// <summary>
		/// LocationText for HiddenRows
        /// SECTION: Locations
		/// </summary>
        public static string LocationText => "";
		/// SECTION END: Locations

		/// <summary>
		/// ImprovementText1 for HiddenRows
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText1 => "To unhide the hidden row:\n - Select the entire rows adjacent to the hidden one.\n - Right-click the selection to bring up the contextual menu.\n - Click _Unhide_.\n\n{{OpenWorksheetButton}}\n\nDon't want calculations to get in the way? Consider putting them on a different worksheet instead of hiding them from view.";
		/// SECTION END: Improvements
		/// <summary>
		/// ImprovementText2 for HiddenRows
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText2 => "To unhide hidden rows:\n - Select the entire rows adjacent to those that are hidden.\n - Right-click the selection to bring up the contextual menu.\n - Click _Unhide_.\n\n{{OpenWorksheetButton}}\n\nDon't want calculations to get in the way? Consider putting them on a different worksheet instead of hiding them from view.";
		/// SECTION END: Improvements

        /// <summary>
        /// PromptTaskText for HiddenRows
        /// SECTION: PromptTaskTexts
        /// </summary>
        public static string PromptTaskText => "";
        /// SECTION END: PromptTaskTexts

        /// <summary>
        /// PromptReportColumns for HiddenRows
        /// SECTION: PromptReportColumns
        /// </summary>
        public static string PromptReportColumns => "";
        /// SECTION END: PromptReportColumns
    }
}
