namespace BellaTro.RiskFinder.Inspections.Texts
{
    /// <summary>
    /// SECTION: ManualTexts
    /// SECTION END: ManualTexts
    /// </summary>
    internal static class HiddenDefinedNamesTexts
    {
		/// <summary>
		/// DescriptionText for HiddenDefinedNames
        /// SECTION: Descriptions
		/// </summary>
        public static string DescriptionText => "In Excel, hidden defined names are named ranges that are stored in the workbook, but are not visible in the Name Manager or on the worksheet. These names are typically used for internal purposes, such as print settings, table ranges, or third-party add-ins. Hidden defined names can be created by Excel itself or by end users through VBA code.";
		/// SECTION END: Descriptions

		/// <summary>
		/// LocationText1 for HiddenDefinedNames
        /// SECTION: Locations
		/// </summary>
        public static string LocationText1 => "This workbook contains **{HiddenDefinedNameCount}** defined name that is hidden from view in the Name Manager. It cannot be found in Excel without VBA.\n\n{{HiddenDefinedNamesTable}}";
		/// SECTION END: Locations
		/// <summary>
		/// LocationText2 for HiddenDefinedNames
        /// SECTION: Locations
		/// </summary>
        public static string LocationText2 => "This workbook contains **{HiddenDefinedNameCount}** defined names that are hidden from view in the Name Manager. They cannot be found in Excel without VBA.\n\n{{HiddenDefinedNamesTable}}";
		/// SECTION END: Locations

		/// <summary>
		/// ImprovementText for HiddenDefinedNames
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText => "**Option 1: Leave hidden defined names hidden.**\n\nQuite often you don't have to do anything. See above to verify if defined names can stay as they are.\n\n**Option 2: Make hidden defined names visible.**\n\nTo make all hidden defined names visible, follow these steps:\n\n - Open the Visual Basic Editor (VBE) by pressing Alt + F11\n - Insert a new module (_Insert_ > _Module_)\n - Paste the below code into the module\n - Place the cursor somewhere in the middle of the code\n - Run the code (F5)\n - Switch back to Excel and open the Name Manager from the Formulas tab.\n - You should now see all defined names\n\n```\nSub RevealHiddenDefinedNames()\n    For Each definedName In ActiveWorkbook.Names\n        definedName.Visible = True\n    Next\nEnd Sub\n```\n\n**Option 3: Delete all hidden defined names.**\n\nTo make all hidden defined names visible, follow these steps:\n\n - Open the Visual Basic Editor (VBE) by pressing Alt + F11\n - Insert a new module (_Insert_ > _Module_)\n - Paste the below code into the module\n - Place the cursor somewhere in the middle of the code\n - Run the code (F5)\n - Switch back to Excel and open the Name Manager from the Formulas tab.\n - You should now see all defined names\n\n```\nSub DeleteHiddenDefinedNames()\n    For Each definedName In ActiveWorkbook.Names\n        If definedName.Visible = False And definedName.MacroType <> xlFunction Then\n            definedName.Delete\n        End If\n    Next\nEnd Sub\n```";
		/// SECTION END: Improvements

        /// <summary>
        /// PromptTaskText for HiddenDefinedNames
        /// SECTION: PromptTaskTexts
        /// </summary>
        public static string PromptTaskText => "";
        /// SECTION END: PromptTaskTexts

        /// <summary>
        /// PromptReportColumns for HiddenDefinedNames
        /// SECTION: PromptReportColumns
        /// </summary>
        public static string PromptReportColumns => "";
        /// SECTION END: PromptReportColumns
    }
}
