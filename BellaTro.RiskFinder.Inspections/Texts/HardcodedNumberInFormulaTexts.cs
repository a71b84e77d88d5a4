namespace BellaTro.RiskFinder.Inspections.Texts
{
    /// <summary>
    /// SECTION: ManualTexts
    /// SECTION END: ManualTexts
    /// </summary>
    internal static class HardcodedNumberInFormulaTexts
    {
		/// <summary>
		/// DescriptionText for HardcodedNumberInFormula
        /// SECTION: Descriptions
		/// </summary>
        public static string DescriptionText => "Hardcoded numbers are numbers that have been entered into a formula directly. Such numbers appear without a name or label, which makes it hard to tell what they mean. It's also easy to miss one or two formulas when changing hardcoded numbers.";
		/// SECTION END: Descriptions

		/// <summary>
		/// LocationText for HardcodedNumberInFormula
        /// SECTION: Locations
		/// </summary>
        public static string LocationText => "";
		/// SECTION END: Locations

		/// <summary>
		/// ImprovementText1 for HardcodedNumberInFormula
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText1 => "Enter the number **{Number}** into a separate cell and label it clearly. Refer to that cell in your formula.\n\nNumbers that are used frequently throughout the workbook should be placed in their own defined name.";
		/// SECTION END: Improvements
		/// <summary>
		/// ImprovementText2 for HardcodedNumberInFormula
        /// SECTION: Improvements
		/// </summary>
        public static string ImprovementText2 => "Enter the hardcoded numbers into separate cells and label them clearly. Refer to those cells in your formula.\n\nNumbers that are used frequently throughout the workbook should be placed in their own defined name.";
		/// SECTION END: Improvements

        /// <summary>
        /// PromptTaskText for HardcodedNumberInFormula
        /// SECTION: PromptTaskTexts
        /// </summary>
        public static string PromptTaskText => "The formulas below contain hardcoded numbers: numbers typed directly into the formula. Such numbers have no label, so it is unclear what they mean, and when one changes it is easy to miss a formula. Work per number: move each number below to a labeled input cell, and refer to that cell from every listed formula that uses it.\n\n**Items**\n{Items}\n**Investigate**\n- For each number, find the listed formulas that use it and classify each use:\n  - **Keep**: a structural argument of a function (for example a column index, a match type, a number of decimals or a position in a text) or a generally known unit conversion (for example 24 hours, 60 minutes or 100 percent). It stays in the formula without a question.\n  - **Extract**: a business value, such as a rate, a threshold, a price or a period.\n- Determine the meaning of each number to extract from the labels, headers and the formulas themselves. The same value can mean different things in different formulas (for example 12 as months or as a quantity). These become separate inputs.\n- Search the workbook for an existing input cell or defined name that already holds the same value with the same meaning.\n- Look for a worksheet that already holds inputs or assumptions, for example named Inputs, Assumptions, Parameters or Settings.\n\n**Plan per number**\nFor each number, show its meaning and proposed label, the existing input cell or defined name to reuse (if any), and the formulas you will update. Mention the uses you keep in the formula in one line, with the reason.\n\n**Solution routes (where the input cells go)**\n1. **Existing inputs worksheet**: add the inputs to the worksheet that already holds inputs or assumptions, following its layout. Recommend this route when such a worksheet exists.\n2. **New Inputs worksheet**: create a worksheet named Inputs with the columns Label, Value, Description and Used in, and one row per input. Recommend this route when there is no inputs worksheet yet.\n3. **Labeled block on the same worksheet**: place the inputs in a labeled block near the formulas. Only suitable when all formulas that use the numbers are on one worksheet.\nOnly propose another route if none of these fits, and explain why.\nAlso ask whether the formulas should refer to the input cells directly or through defined names.\n\n**Rules**\n- Reuse an existing input cell or defined name instead of creating a duplicate.\n- A defined name always refers to the input cell (for example `=Inputs!$B$3`), never to a constant such as `=0.21`.\n- References to an input cell are absolute (with $-signs).\n- Every formula gives the same result before and after the change.\n\n**Never**\n- Change a number that is not listed.\n- Change formulas that are not listed.";
        /// SECTION END: PromptTaskTexts

        /// <summary>
        /// PromptReportColumns for HardcodedNumberInFormula
        /// SECTION: PromptReportColumns
        /// </summary>
        public static string PromptReportColumns => "**Location** | **Number** | **Extracted to** | **New formula** | **Reason**\n\n- **Location** is a clickable cell citation that takes the user to the cell or range in the workbook. For a defined name or rule, give its name and cite the cells it applies to.\n- **Number** is the hardcoded number in the formula.\n- **Extracted to** is the labeled cell, as a clickable cell citation followed by its label, or the defined name that now holds the number. Add (new) when you created it, or write \"Kept in formula\" for a use you left in the formula.\n- **New formula** is the formula after your change, (deleted) for a cell you cleared, or \"Kept as is\" when you left it unchanged.\n- **Reason** explains the decision in one short sentence. Start it with \"Chosen by user:\" when the user's answer decided it.";
        /// SECTION END: PromptReportColumns
    }
}
