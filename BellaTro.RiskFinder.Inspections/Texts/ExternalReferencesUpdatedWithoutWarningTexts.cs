namespace BellaTro.RiskFinder.Inspections.Texts
{
    /// <summary>
    /// SECTION: ManualTexts
    /// SECTION END: ManualTexts
    /// </summary>
    internal static class ExternalReferencesUpdatedWithoutWarningTexts
    {
		/// <summary>
		/// DescriptionText for ExternalReferencesUpdatedWithoutWarning
        /// SECTION: Descriptions
		/// </summary>
        public static string DescriptionText => "Usually, when a spreadsheet contains links to external workbooks, Excel asks to update these references. However, there is a setting which skips this question and just goes ahead to updating external references. Users unaware of this setting may unknowingly change data in their spreadsheet.";
		/// SECTION END: Descriptions

		/// <summary>
		/// LocationText for ExternalReferencesUpdatedWithoutWarning
        /// SECTION: Locations
		/// </summary>
        public static string LocationText => "The setting for automatically updating external links can be found in the _Data_ tab under _Workbook Links_ > _Refresh settings_.\n\n![](/images/inspections/External-References-Updated-Without-Warning-EN.png)\n";
		/// SECTION END: Locations

		/// <summary>
		/// ImprovementText for ExternalReferencesUpdatedWithoutWarning
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText => "In the Refresh settings, make sure to select 'Ask to refresh'.";
		/// SECTION END: Improvements

        /// <summary>
        /// PromptTaskText for ExternalReferencesUpdatedWithoutWarning
        /// SECTION: PromptTaskTexts
        /// </summary>
        public static string PromptTaskText => "";
        /// SECTION END: PromptTaskTexts

        /// <summary>
        /// PromptReportColumns for ExternalReferencesUpdatedWithoutWarning
        /// SECTION: PromptReportColumns
        /// </summary>
        public static string PromptReportColumns => "";
        /// SECTION END: PromptReportColumns
    }
}
