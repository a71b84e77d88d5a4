namespace BellaTro.RiskFinder.Inspections.Texts
{
    /// <summary>
    /// SECTION: ManualTexts
    /// SECTION END: ManualTexts
    /// </summary>
    internal static class InvisibleCellValueTexts
    {
		/// <summary>
		/// DescriptionText for InvisibleCellValue
        /// SECTION: Descriptions
		/// </summary>
        public static string DescriptionText => "Hiding data doesn't make the information disappear. Refrain from using creative means to conceal cell values, such as through color and formatting tricks. Invisible cells are easy to miss when you make changes to a model; it's all too easy to delete or overwrite them.";
		/// SECTION END: Descriptions

		/// <summary>
		/// LocationText1 for InvisibleCellValue
        /// SECTION: Locations
		/// </summary>
        public static string LocationText1 => "This cell is invisible because the text color matches the background color.";
		/// SECTION END: Locations
		/// <summary>
		/// LocationText2 for InvisibleCellValue
        /// SECTION: Locations
		/// </summary>
        public static string LocationText2 => "These cells are invisible because the text color matches the background color.";
		/// SECTION END: Locations
		/// <summary>
		/// LocationText3 for InvisibleCellValue
        /// SECTION: Locations
		/// </summary>
        public static string LocationText3 => "The following cells are invisible because the text color matches the background color:\n\n{{InvisibleCellsTable}}";
		/// SECTION END: Locations
		/// <summary>
		/// LocationText4 for InvisibleCellValue
        /// SECTION: Locations
		/// </summary>
        public static string LocationText4 => "This cell is invisible because the number formatting is set to `{NumberFormat}` and therefore the cell content is not rendered.";
		/// SECTION END: Locations
		/// <summary>
		/// LocationText5 for InvisibleCellValue
        /// SECTION: Locations
		/// </summary>
        public static string LocationText5 => "These cells are invisible because the number formatting is set to `{NumberFormat}` and therefore the cell content is not rendered.";
		/// SECTION END: Locations
		/// <summary>
		/// LocationText6 for InvisibleCellValue
        /// SECTION: Locations
		/// </summary>
        public static string LocationText6 => "The following cells are invisible because the number formatting is set to `{NumberFormat}` and therefore the cell content is not rendered:\n\n{{InvisibleCellsTable}}";
		/// SECTION END: Locations
		/// <summary>
		/// LocationText7 for InvisibleCellValue
        /// SECTION: Locations
		/// </summary>
        public static string LocationText7 => "This cell is invisible because a conditional format rule applies that makes cell content invisible.";
		/// SECTION END: Locations
		/// <summary>
		/// LocationText8 for InvisibleCellValue
        /// SECTION: Locations
		/// </summary>
        public static string LocationText8 => "These cells are invisible because a conditional format rule applies that makes cell content invisible.";
		/// SECTION END: Locations
		/// <summary>
		/// LocationText9 for InvisibleCellValue
        /// SECTION: Locations
		/// </summary>
        public static string LocationText9 => "The following cells are invisible because a conditional format rule applies that makes cell content invisible:\n\n{{InvisibleCellsTable}}";
		/// SECTION END: Locations

		/// <summary>
		/// ImprovementText1 for InvisibleCellValue
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText1 => "Change the text color or cell background to make its content visible. If you don't want data to get in the way, put it on a different worksheet.";
		/// SECTION END: Improvements
		/// <summary>
		/// ImprovementText2 for InvisibleCellValue
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText2 => "Change the number formatting to make the cell values visible.\n\n{{OpenNumberFormattingButton}}";
		/// SECTION END: Improvements
		/// <summary>
		/// ImprovementText3 for InvisibleCellValue
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText3 => "Change the markup of the conditional formatting rules to make the cell values visible.\n\n{{OpenConditionalFormatRulesButton}}";
		/// SECTION END: Improvements

        /// <summary>
        /// PromptTaskText for InvisibleCellValue
        /// SECTION: PromptTaskTexts
        /// </summary>
        public static string PromptTaskText => "";
        /// SECTION END: PromptTaskTexts

        /// <summary>
        /// PromptReportColumns for InvisibleCellValue
        /// SECTION: PromptReportColumns
        /// </summary>
        public static string PromptReportColumns => "";
        /// SECTION END: PromptReportColumns
    }
}
