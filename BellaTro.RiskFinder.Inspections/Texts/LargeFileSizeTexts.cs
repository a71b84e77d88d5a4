namespace BellaTro.RiskFinder.Inspections.Texts
{
    /// <summary>
    /// SECTION: ManualTexts
    /// SECTION END: ManualTexts
    /// </summary>
    internal static class LargeFileSizeTexts
    {
		/// <summary>
		/// DescriptionText for LargeFileSize
        /// SECTION: Descriptions
		/// </summary>
        public static string DescriptionText => "Excel isn't always the right tool for the job. A particularly large spreadsheet size is one indication that Excel is being used beyond its intended scope.";
		/// SECTION END: Descriptions

		/// <summary>
		/// LocationText1 for LargeFileSize
        /// SECTION: Locations
		/// </summary>
        public static string LocationText1 => "This file is **{FileSize}**. This can be found by locating the spreadsheet in Windows Explorer and choosing _Properties_ from the right-click menu.";
		/// SECTION END: Locations
		/// <summary>
		/// LocationText2 for LargeFileSize
        /// SECTION: Locations
		/// </summary>
        public static string LocationText2 => "This file is **{FileSize}**. This can be found by locating the spreadsheet in Windows Explorer and choosing _Properties_ from the right-click menu. \n\nThe **{CategoryName}**{Location} take{s} up an especially large amount of space at **{SubFileSize} MB**.";
		/// SECTION END: Locations
		/// <summary>
		/// LocationText3 for LargeFileSize
        /// SECTION: Locations
		/// </summary>
        public static string LocationText3 => "This file is **{FileSize}**. This can be found by locating the spreadsheet in Windows Explorer and choosing _Properties_ from the right-click menu. \n\nThe following elements are especially noteworthy for their size:\n{{FileSizesTable}}";
		/// SECTION END: Locations
		/// <summary>
		/// LocationText4 for LargeFileSize
        /// SECTION: Locations
		/// </summary>
        public static string LocationText4 => "This file is **{FileSize}**. This can be found by locating the spreadsheet in Windows Explorer and choosing _Properties_ from the right-click menu. \n\nSomething went wrong while trying to get more detailed information on the file size. If your file is saved in the '.xls' format, resave it in another format and try again.";
		/// SECTION END: Locations

		/// <summary>
		/// ImprovementText1 for LargeFileSize
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText1 => "Big spreadsheets cannot always be avoided, but it's important to consider why the file is so large. Lots of media objects could be fine as long as Excel runs acceptably smoothly. However, if the spreadsheet contains excessive amounts of data it may be wise to consider alternative technologies.\n\nBear in mind that some spreadsheets grow in size simply because they try to do too much: the model may be better off split into separate files.";
		/// SECTION END: Improvements
        /// <summary>
        /// ImprovementText2 for LargeFileSize
        /// SECTION: Improvements
        /// </summary>
        public static string ImprovementText2 => "Big spreadsheets cannot always be avoided, but it's important to consider why the file is so large and the impact it can have on the workbook. Here are some suggestions on how to reduce the size of your workbook:";
        /// SECTION END: Improvements

        /// <summary>
        /// ImprovementText3 for LargeFileSize
        /// SECTION: Improvements
        /// </summary>
        public static string ImprovementText3 => "- **Worksheet**: Big worksheets are the most common cause of large spreadsheet files. Try to delete any unused or duplicate data and check for empty formatted cells. Still too big? Sometimes it's a sign of a model trying to do too many things, in which case consider splitting up the model to reflect this. For massive quantities of data, (partially) switching to a database can also help.";
        /// SECTION END: Improvements

        /// <summary>
        /// ImprovementText4 for LargeFileSize
        /// SECTION: Improvements
        /// </summary>
        public static string ImprovementText4 => "- **Picture**:  For particularly large images, you can reduce their size under _File_ > _Options_ > _Advanced_, then in the _Image Size and Quality_ tab you can lower the default resolution for your images (to e.g. 150ppi).";
        /// SECTION END: Improvements

        /// <summary>
        /// ImprovementText5 for LargeFileSize
        /// SECTION: Improvements
        /// </summary>
        public static string ImprovementText5 => "- **Pivot Cache**: Excel stores a cache containing Pivot Table source data, which can lead to a doubling in file size. Consider disabling this cache by going to _Analyze_ > _Options_ > _Data_, unchecking _Save source data with file_ and checking _Refresh data when opening file_. Note that this may make your spreadsheet slower to load.";
        /// SECTION END: Improvements

        /// <summary>
        /// ImprovementText6 for LargeFileSize
        /// SECTION: Improvements
        /// </summary>
        public static string ImprovementText6 => "- **Embedded Object**: Embedded object can be useful to allow more flexibility in what to show in an Excel document but can also take up a lot of space. If you are storing it as an icon consider compressing the file and reinserting it. If you are showing the contents of the file consider turning it into an image if you don't need it to be interactable.";
        /// SECTION END: Improvements

        /// <summary>
        /// ImprovementText7 for LargeFileSize
        /// SECTION: Improvements
        /// </summary>
        public static string ImprovementText7 => "- **External Links**: Excel can sometimes store a snapshot of the data you are importing from your external links. The only way to get rid of this is to break the link. Only break links with sources you definitely don't need anymore; this action cannot be undone!";
        /// SECTION END: Improvements

        /// <summary>
        /// ImprovementText8 for LargeFileSize
        /// SECTION: Improvements
        /// </summary>
        public static string ImprovementText8 => "- **Data Model**: When you create a Data Model, Excel stores a compact copy of the data you import. Make sure you don't import any unused data.";
        /// SECTION END: Improvements

        /// <summary>
        /// ImprovementText9 for LargeFileSize
        /// SECTION: Improvements
        /// </summary>
        public static string ImprovementText9 => "- **Calculation Chain**:  To speed up calculating formulas Excel stores a file containing the order in which your formulas need to be calculated. Please ensure your model is not overly complicated.";
        /// SECTION END: Improvements

        /// <summary>
        /// ImprovementText10 for LargeFileSize
        /// SECTION: Improvements
        /// </summary>
        public static string ImprovementText10 => "- **Style Sheet**: Many different styles can significantly increase the size of your Excel model. Try to apply a minimal set of styles consistently and delete those you don't use.";
        /// SECTION END: Improvements

        /// <summary>
        /// PromptTaskText for LargeFileSize
        /// SECTION: PromptTaskTexts
        /// </summary>
        public static string PromptTaskText => "";
        /// SECTION END: PromptTaskTexts

        /// <summary>
        /// PromptReportColumns for LargeFileSize
        /// SECTION: PromptReportColumns
        /// </summary>
        public static string PromptReportColumns => "";
        /// SECTION END: PromptReportColumns
    }
}
