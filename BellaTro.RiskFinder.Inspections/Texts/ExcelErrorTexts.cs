/*
 * Holds the fixed texts for the Excel-errors inspection as read-only string properties on one
 * static class. Each property is built once from a verbatim literal and trimmed, so it starts and
 * ends on visible text. The Location texts say where errors sit and carry brace tokens for counts,
 * error types and ranges. The Improvement texts each explain one error kind, and the Prompt texts
 * turn the same guidance into task instructions around an {Items} token, with PromptReportColumns
 * describing the expected answer table. No member reads another and nothing here replaces a token,
 * so every text leaves this class with its tokens still in place.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

/// <summary>
/// The class is static and internal, so it needs no instance and its texts are reachable only from
/// this assembly and its friend assemblies. Every property is get-only with an initializer, so no
/// caller can swap a text at run time.
/// </summary>
internal static class ExcelErrorTexts
{
    /// <summary>
    /// Each verbatim literal here opens with a line break right after @" and closes with one before
    /// the final quote. Trim removes both, so this text is the bare paragraph. The initializer runs
    /// once when the class is first initialized, so every read returns the same already trimmed
    /// string.
    /// </summary>
    public static string DescriptionText { get; } = @"
Excel errors can arise for various reasons. Sometimes they are expected; when a lookup function can't find a match for instance, but all too often they indicate something's gone horribly wrong. All the more reason to inspect them!
".Trim();

    public static string LocationText1 { get; } = @"".Trim();

    /// <summary>
    /// The literal has no $ prefix, so {ErrorCount}, {ErrorType} and {ThisRangeTheseRanges} are
    /// ordinary characters and stay in the returned text. The ** pairs around them are Markdown
    /// bold markers, so whatever later stands in their place renders in bold.
    /// </summary>
    public static string LocationText2 { get; } = @"
There are **{ErrorCount}** **{ErrorType}** errors in {ThisRangeTheseRanges}.
".Trim();

    public static string LocationText3 { get; } = @"".Trim();

    /// <summary>
    /// Unlike LocationText2, the singular or plural wording is split into two tokens, {ThisThese}
    /// and {RangeRanges}, on either side of the word formula. Both have to agree in number for the
    /// sentence to read correctly, so a replacement must supply both from the same count.
    /// </summary>
    public static string LocationText4 { get; } = @"
There are **{ErrorCount}** **{ErrorType}** errors in {ThisThese} formula {RangeRanges}.
".Trim();

    /// <summary>
    /// {{FormulaLocations}} uses doubled braces. In a non-interpolated literal doubling is not an
    /// escape, so the string really holds two opening and two closing braces. That is a different
    /// token form from the single-brace ones in the same sentence, and text that swaps tokens has
    /// to match each form exactly as written.
    /// </summary>
    public static string LocationText5 { get; } = @"
There are **{ErrorCount}** **{ErrorType}** errors in the formula {RangeRanges} {{FormulaLocations}}.
".Trim();

    /// <summary>
    /// The doubled-brace {{FormulaLocationsTable}} sits on its own line after a blank line, and
    /// Trim leaves that inner blank line alone. Whatever replaces the token therefore starts a
    /// separate Markdown block below the colon line rather than running on inside that paragraph.
    /// </summary>
    public static string LocationText6 { get; } = @"
There are **{ErrorCount}** **{ErrorType}** errors in these formula ranges:

{{FormulaLocationsTable}}
".Trim();

    /// <summary>
    /// This text is worded for a defined name. It carries only {ErrorType}, with no count and no
    /// range token, because the sentence points at the name itself rather than at cells.
    /// </summary>
    public static string LocationText7 { get; } = @"
This defined name resolves to a **{ErrorType}** error.
".Trim();

    /// <summary>
    /// This picture text has no location token at all, so it can only direct the reader to select
    /// the picture in Excel. The error type is the one value it expects to have filled in.
    /// </summary>
    public static string LocationText8 { get; } = @"
Pictures can contain formulas in Excel. This picture has a formula that results in a **{ErrorType}** error. Select the picture in Excel to find the formula in the formula bar.
".Trim();

    /// <summary>
    /// 'Select Data…' ends in the single ellipsis character U+2026, not three dots. The same
    /// character appears in 'Manage Rules…' in the two conditional format texts, so a search or
    /// comparison against these labels has to use it too.
    /// </summary>
    public static string LocationText9 { get; } = @"
This chart contains a **{ErrorType}** error. Right-click the chart in Excel and choose 'Select Data…' to find the formulas associated with the Series' names and values.
".Trim();    
    
    /// <summary>
    /// This is the singular partner of LocationText11, worded as one rule and this range. The two
    /// steps form a Markdown list whose menu names are italic through _..._. {{CellRange}} uses the
    /// doubled-brace form, so it survives in the text with both braces.
    /// </summary>
    public static string LocationText10 { get; } = @"
A conditional format rule with a **{ErrorType}** error in its formula is applied to this range. To find this formula:
- Select {{CellRange}}
- Go to _Home_ > _Conditional Formatting_ > _Manage Rules…_
".Trim();

    /// <summary>
    /// This is the plural partner of LocationText10, worded as multiple rules and these ranges. It
    /// has the same two list steps and the same doubled-brace {{CellRange}} token, so an edit to
    /// the steps belongs in both texts.
    /// </summary>
    public static string LocationText11 { get; } = @"
Multiple conditional format rules with **{ErrorType}** errors in their formula are applied to these ranges. To find these formulas:
- Select {{CellRange}}
- Go to _Home_ > _Conditional Formatting_ > _Manage Rules…_
".Trim();
    
    /// <summary>
    /// This is the singular data validation text, worded as one rule on this range. It has the same
    /// layout as LocationText10, but its second step names the Data tab path instead of conditional
    /// formatting.
    /// </summary>
    public static string LocationText12 { get; } = @"
A data validation rule with a **{ErrorType}** error in its formula is applied to this range. To find this formula:
- Select {{CellRange}}
- Go to _Data_ > _Data Validation_
".Trim();
    
    /// <summary>
    /// Unlike LocationText11, this keeps a single rule but applies it to multiple ranges, and it
    /// adds a note after a blank line. Inside a verbatim literal each "" yields one quotation mark,
    /// so the note shows the checkbox label in ordinary double quotes.
    /// </summary>
    public static string LocationText13 { get; } = @"
A data validation rule with a **{ErrorType}** error in its formula is applied to multiple ranges. To find this formula:
- Select {{CellRange}}
- Go to _Data_ > _Data Validation_

Note: The Data Validation window has a checkbox ""Apply these changes to all other cells with the same settings"", which can be used when fixing a formula for multiple ranges.
".Trim();

    /// <summary>
    /// This covers an error value held as a cell value instead of being computed, and it carries
    /// {ErrorType} in bold. Its five suggestions form a Markdown list. PromptTaskText1 and the
    /// first section of PromptTaskText13 give task guidance for the same case.
    /// </summary>
    public static string ImprovementText1 { get; } = @"
The literal error value **{ErrorType}** either resulted from a formula originally but was then pasted as value, or it was entered on purpose. Finding the root of the problem could prove difficult. Here's some things to try:
- See if a previous version of the spreadsheet still contains the formulas that may have been responsible for producing the error.
- Check for documentation, there may be some purpose to the error cells.
- Consult the creator of the model if you aren't the original author.
- Reimport any data from external sources.
- Recalculate the workbook; the errors won't disappear but you may discover if the intended calculation chain still functions properly.
".Trim();

    /// <summary>
    /// This is the counterpart of ImprovementText1 for an error value written inside a formula, and
    /// it also carries {ErrorType}. PromptTaskText2 and the second section of PromptTaskText13 give
    /// task guidance for this same case.
    /// </summary>
    public static string ImprovementText2 { get; } = @"
The literal error value **{ErrorType}** seems to have found its way inside a formula. Finding the root of the problem could prove difficult. Here's some things to try:
- See if a previous version of the spreadsheet still contains the formula prior to it containing an error.
- Consult the creator of the model if you aren't the original author.
".Trim();

    /// <summary>
    /// ImprovementText3 through 11 each name their error in bold in the text itself and take no
    /// {ErrorType} token. They run in the order #NAME?, #DIV/0!, #REF!, #N/A, #NULL!, #NUM!,
    /// #VALUE!, #SPILL!, #CALC!, the same order as PromptTaskText3 through 11. The doubled quotes
    /// yield plain quotation marks around the example names.
    /// </summary>
    public static string ImprovementText3 { get; } = @"
**#NAME?** errors indicate unrecognised Excel functions and/or names. Possible causes include:
- The formula uses a recently introduced Excel function, but the spreadsheet was opened in an older version of Excel that doesn't support this function. In this case Excel prefixes the name with ""_xlfn"".
- A function name was misspelled, e.g. ""CIELING"" instead of ""CEILING"".
- A User Defined Function is not recognised because the VBA was modified or the spreadsheet was resaved as a file type that doesn't include VBA (commonly from .xlsm to .xlsx).
- A function is dependent on some plug-in, such as a corporate Excel add-in that is only available on organization workstations.
".Trim();

    /// <summary>
    /// Each of the four bullets names a different source of the zero denominator. The list goes
    /// from a literal zero, through a referenced zero or empty cell, to a calculated zero.
    /// </summary>
    public static string ImprovementText4 { get; } = @"
**#DIV/0!** errors result from divisions by zero. Possible causes include:
- The denominator is zero.
- The denominator is a reference to a cell whose value is zero.
- The denominator is a reference to an empty cell.
- The denominator is a calculation that resolves to zero.
".Trim();

    /// <summary>
    /// After the list comes a blank line and a separate closing paragraph. Trim works only on the
    /// outer ends, so that inner break stays and the paragraph renders apart from the bullets.
    /// </summary>
    public static string ImprovementText5 { get; } = @"
**#REF!** errors result from problems with cell references. Possible causes include:
- The formula refers to cells that were deleted, possibly because of a removed row or column those cells were part of.
- A numeric index reference was out of bounds. Take a VLOOKUP-function: the third argument specifies which column to take from the cell range specified in the second argument. If you try to point to column 4 in a cell range that is only 3 columns wide, you get a #REF! error.
- A reference may be incorrectly constructed in an INDIRECT-function.
- A formula in row 1 tries to access the row above it, or a formula in column A tries to access the column to its left. This can happen when a formula has been extended up or to the left, or when formulas were inserted by a VBA script.

For other, more exotic situations that yield #REF! errors, such as issues with DDE (Dynamic Data Exchange) or OLE (Object Linking and Embedding), please refer to Microsoft Support for in-depth help.
".Trim();

    /// <summary>
    /// This is a single paragraph with no list. It presents wrapping in IFNA or IFERROR as common
    /// practice, while PromptTaskText6 narrows that for the prompt to IFNA only after the user
    /// confirms, and IFERROR never.
    /// </summary>
    public static string ImprovementText6 { get; } = @"
**#N/A** errors indicate that a value couldn't be found in a specified cell range. This results from lookup functions such as MATCH, XLOOKUP, VLOOKUP, HLOOKUP, and LOOKUP when no match was found. When such results are to be expected, it is common to wrap the formula in an IFNA- or IFERROR-function to provide a default value.
".Trim();

    /// <summary>
    /// The Markdown image line has empty alt text and blank lines on both sides, so it renders as
    /// its own block between the explanation and the list. Its path is relative, so it resolves
    /// against wherever the rendered Markdown is served.
    /// </summary>
    public static string ImprovementText7 { get; } = @"
**#NULL!** errors result from problems with the range operator or its operands. When you enter two cell ranges separated by a space (the ""intersect operator""), Excel takes the overlap between the provided cell ranges. For example, in the example below the sum of C3:C4 is calculated:

![](/images/inspections/Excel-Error-Null-EN.png)

Common causes of #NULL! errors are:
- There is no overlap between the provided cell ranges; they don't intersect.
- Use of the intersect operator was accidental; a comma (,) was intended to separate the cell references.
- Between single cell references, it's possible a colon (:) was intended to make a range (""A1:A9"" instead of ""A1 A9"").
".Trim();

    /// <summary>
    /// The doubled-brace {{ExcelFormulaOptionsLink}} is the only token in ImprovementText3 through
    /// 11. The backticks around the two numbers make them Markdown inline code, so the thousands
    /// separators show as typed.
    /// </summary>
    public static string ImprovementText8 { get; } = @"
**#NUM!** errors are numeric errors. Possible causes include:
- A number was too large (less than -10^307 or greater than 10^307). This is also true for calculated number values.
- A number was entered in an argument section with a prefix or unit. For example, you cannot enter $1000 (one thousand dollars) in a SUM function because the dollar sign is reserved for absolute row references. Always enter plain numbers.
- A number was entered in an argument section with thousands separators. To enter a million, simply type `1000000`, not `1,000,000`.
- A workbook using iterative calculation couldn't resolve to the desired precision. Either decrease ""Maximum Change"" or increase ""Maximum Iterations"" in {{ExcelFormulaOptionsLink}}.
".Trim();

    /// <summary>
    /// Of the error-specific texts this one has the longest list, five bullets. The doubled quotes
    /// produce a quoted (Blanks) label. The text has no token, so it is the same for every report
    /// it appears in.
    /// </summary>
    public static string ImprovementText9 { get; } = @"
**#VALUE!** errors are the most generic errors in Excel. A lot of situations can give rise to #VALUE! errors, but here are some possible causes and solutions:
- Empty cells are commonly treated as 0, but cells with a space character (which look empty) will often result in a #VALUE! error. The same applies to leading and trailing whitespace. A quick way to find cells with spaces is to turn on AutoFilter; ""(Blanks)"" will appear separate from cells containing whitespace.
- Text cells in number calculations can also cause #VALUE! errors. To quickly find text cells among a list of numbers, look at the alignment: left-aligned = text, right-aligned = numeric. Dealing with formatted cells? Not to worry: you can also use the ISTEXT-function to determine if a cell contains text.
- If #VALUE! errors result from calculations with dates, it's usually because the dates are stored as text. Make sure cells with date values are properly formatted, are entered without leading spaces and in accordance with Excel's date settings. If Excel follows your computer's date settings, make sure to check those as well. Pay special attention to the day/month order.
- If #VALUE! errors result from simple subtraction, change the List separator in Windows' Region-settings from a minus sign to something else (a comma is most common).
- Make sure data connections are active and available. In some cases, unreachable external sources can end in #VALUE! errors too.
".Trim();

    /// <summary>
    /// These are two paragraphs split by a blank line, with no list and no token. The second
    /// paragraph gives layout advice, while PromptTaskText10 instead lists the routes and forbids
    /// moving blocking content without the user's decision.
    /// </summary>
    public static string ImprovementText10 { get; } = @"
**#SPILL!** errors occur when a formula returns multiple results but there is not enough space on the cell grid to display all values. The error first occurs where non-empty cells are encountered, which isn't necessarily the cell where the formula was entered (it usually isn't).

Make sure to leave enough room for formulas that are expected to return multiple results. In the case of formulas with variable-length outcomes it is wise to restrict worksheets to at most one table. This allows tables to grow without risking #SPILL! errors.
".Trim();

    /// <summary>
    /// This is the last of the Improvement texts. Its four bullets line up with the cases that
    /// PromptTaskText11 covers, except the cell-limit bullet, which has no prompt counterpart.
    /// </summary>
    public static string ImprovementText11 { get; } = @"
**#CALC!** errors occur when Excel's calculation engine encounters a scenario it does not currently support. For example:
- An array (list of values) was empty. Empty arrays are not supported in Excel. So if your FILTER-function returns no results, it displays #CALC!. Expecting the result to be empty every now and then? Wrap your formula in IFERROR to provide a default value.
- A LAMBDA-function was entered into a cell. LAMBDA-functions wrap formulas that take arguments. They are typically meant to be entered into a Defined Name, since the result of a LAMBDA-function is itself a function, which means there's no value to display in a cell. To use LAMBDA in a cell directly (for testing purposes, say) you must use an extra pair of parentheses to call it instantly.
- Asynchronous functions (usually functions that retrieve something from the web) that fail for any reason (e.g. when the connection was lost) end in a #CALC! error. Recalculating all formulas (F9) sometimes fixes this.
- Excel for the web only allows custom functions to refer to at most 10,000 cells. Referring to more cells results in a #CALC! error.
".Trim();

    /************* PROMPT TEXTS *************************/

    public static string PromptTaskText1 { get; } = @"
Excel errors often signal that a calculation broke. Resolve the cause of the errors below, so the workbook calculates as intended again.

**Items**
{Items}
**How to resolve**

**Error values typed or pasted as a value** (the cell holds the error itself, not a formula)
- Check whether the cell sits in a range where the neighbouring cells hold a formula. If so, the error value most likely replaced that formula: propose restoring the formula pattern of its neighbours.
- Check whether a label, comment or documentation shows that the error value is deliberate, for example as a placeholder for a missing input. If so, keep it.
- Otherwise the intended content cannot be determined from the workbook: ask the user for the value or formula, or whether to keep the cell as it is. Never invent a value.

**Rules for every error**
- Resolve the cause. Never hide or suppress an error with IFERROR. A guard such as IFNA is only allowed where the guidance above says so.
- Preserve the intended logic of the formula or object.
- If an error is in a defined name, picture, chart, conditional format or data validation rule, apply the guidance to the formula of that object. If you cannot read or change the object, say so and give the user the manual steps instead.
- Cells that only show an error because they refer to a listed cell are not listed. Resolve the listed errors first and re-check those cells afterwards.
- The guidance above describes the solution routes. Only propose another route if none of them fits, and explain why.
".Trim();

    /// <summary>
    /// PromptTaskText1 through 12 share the opening two paragraphs, the {Items} line and the
    /// closing rules list word for word. Only the section between How to resolve and the rules
    /// changes, and PromptTaskText13 repeats the rules once more, so a change to a shared rule must
    /// be made in all thirteen. This text covers formulas that are only an error value, matching
    /// ImprovementText2, just as PromptTaskText1 matches ImprovementText1.
    /// </summary>
    public static string PromptTaskText2 { get; } = @"
Excel errors often signal that a calculation broke. Resolve the cause of the errors below, so the workbook calculates as intended again.

**Items**
{Items}
**How to resolve**

**Formulas that consist only of an error value** (for example `=#N/A`)
- Check whether the error value is deliberate, for example to hide points in a chart. If so, keep it.
- Check the neighbouring formulas in the same row or column. If they follow a pattern, the formula most likely lost its original content: propose restoring that pattern.
- Otherwise ask the user what the cell should contain. Never invent a value.

**Rules for every error**
- Resolve the cause. Never hide or suppress an error with IFERROR. A guard such as IFNA is only allowed where the guidance above says so.
- Preserve the intended logic of the formula or object.
- If an error is in a defined name, picture, chart, conditional format or data validation rule, apply the guidance to the formula of that object. If you cannot read or change the object, say so and give the user the manual steps instead.
- Cells that only show an error because they refer to a listed cell are not listed. Resolve the listed errors first and re-check those cells afterwards.
- The guidance above describes the solution routes. Only propose another route if none of them fits, and explain why.
".Trim();

    /// <summary>
    /// This section names both the _xlfn. and the _xlws. prefix in backticks, while
    /// ImprovementText3 mentions only the former. For unsupported or unavailable functions it tells
    /// the reader to report and leave the formula unchanged, which sets the limit on what may be
    /// edited.
    /// </summary>
    public static string PromptTaskText3 { get; } = @"
Excel errors often signal that a calculation broke. Resolve the cause of the errors below, so the workbook calculates as intended again.

**Items**
{Items}
**How to resolve**

**#NAME? errors** (Excel does not recognize a function or name)
- A function name with the prefix `_xlfn.` or `_xlws.` is a newer function that this version of Excel does not support. Do not change the formula; report that the workbook needs a newer version of Excel.
- A misspelled function name, for example `CIELING`: correct the spelling.
- A defined name that does not exist: if an existing name was clearly intended, use it. Otherwise ask the user whether to recreate the name, and what it should refer to, or to replace it in the formula.
- A VBA function or add-in function that is not available: do not change the formula; report it.
- Text without quotes: add the quotes only if the intent is clear.

**Rules for every error**
- Resolve the cause. Never hide or suppress an error with IFERROR. A guard such as IFNA is only allowed where the guidance above says so.
- Preserve the intended logic of the formula or object.
- If an error is in a defined name, picture, chart, conditional format or data validation rule, apply the guidance to the formula of that object. If you cannot read or change the object, say so and give the user the manual steps instead.
- Cells that only show an error because they refer to a listed cell are not listed. Resolve the listed errors first and re-check those cells afterwards.
- The guidance above describes the solution routes. Only propose another route if none of them fits, and explain why.
".Trim();

    /// <summary>
    /// An IF guard on the denominator is the one guard this section allows, and only after the user
    /// confirms it and picks what to show. That is what the shared rule's phrase 'where the
    /// guidance above says so' refers to here.
    /// </summary>
    public static string PromptTaskText4 { get; } = @"
Excel errors often signal that a calculation broke. Resolve the cause of the errors below, so the workbook calculates as intended again.

**Items**
{Items}
**How to resolve**

**#DIV/0! errors** (division by zero or by an empty cell)
- Trace the denominator to the cell or calculation that is zero or empty.
- If an input is missing, ask the user for the value. Never fill in an input yourself.
- If a reference points to the wrong cell, for example shifted by one row, restore the intended reference when the neighbouring formulas confirm it.
- If a zero denominator is expected, for example for a period without data, a guard such as `IF(denominator=0, ..., ...)` is a valid route, but only after the user confirms this and chooses what to show instead.

**Rules for every error**
- Resolve the cause. Never hide or suppress an error with IFERROR. A guard such as IFNA is only allowed where the guidance above says so.
- Preserve the intended logic of the formula or object.
- If an error is in a defined name, picture, chart, conditional format or data validation rule, apply the guidance to the formula of that object. If you cannot read or change the object, say so and give the user the manual steps instead.
- Cells that only show an error because they refer to a listed cell are not listed. Resolve the listed errors first and re-check those cells afterwards.
- The guidance above describes the solution routes. Only propose another route if none of them fits, and explain why.
".Trim();

    /// <summary>
    /// Restoring a reference is allowed only when neighbouring formulas or matching labels reveal
    /// the target, and a guessed range is ruled out. This gives the #REF! section no guard route at
    /// all.
    /// </summary>
    public static string PromptTaskText5 { get; } = @"
Excel errors often signal that a calculation broke. Resolve the cause of the errors below, so the workbook calculates as intended again.

**Items**
{Items}
**How to resolve**

**#REF! errors** (invalid reference)
- Determine which reference became invalid: a deleted row, column or worksheet, an index that is out of bounds (for example a VLOOKUP column number larger than the table), an INDIRECT text that no longer points to a valid range, or a formula that was copied beyond row 1 or column A.
- Restore a reference only when the intended target can be derived from the workbook itself, for example from neighbouring formulas with the same pattern or from a range with matching labels. Otherwise ask the user which cells were intended.
- Never replace an invalid reference with a guessed range.

**Rules for every error**
- Resolve the cause. Never hide or suppress an error with IFERROR. A guard such as IFNA is only allowed where the guidance above says so.
- Preserve the intended logic of the formula or object.
- If an error is in a defined name, picture, chart, conditional format or data validation rule, apply the guidance to the formula of that object. If you cannot read or change the object, say so and give the user the manual steps instead.
- Cells that only show an error because they refer to a listed cell are not listed. Resolve the listed errors first and re-check those cells afterwards.
- The guidance above describes the solution routes. Only propose another route if none of them fits, and explain why.
".Trim();

    /// <summary>
    /// This is the section that the shared rule's IFNA exception most directly points to. Wrapping
    /// in IFNA is permitted only for an expected missing match and only once the user confirms it
    /// and chooses the default.
    /// </summary>
    public static string PromptTaskText6 { get; } = @"
Excel errors often signal that a calculation broke. Resolve the cause of the errors below, so the workbook calculates as intended again.

**Items**
{Items}
**How to resolve**

**#N/A errors** (a lookup found no match)
- Determine which lookup value is not found and why: the entry is missing from the lookup table, it is spelled differently, it has leading or trailing spaces, a number is stored as text (or the other way around), or the lookup range is too small.
- If the cause is in the data or in the lookup range, propose correcting it. Ask the user before changing data.
- If a missing match is expected, for example for an optional item, wrapping the lookup in IFNA with a default value is a valid route, but only after the user confirms this and chooses the default.

**Rules for every error**
- Resolve the cause. Never hide or suppress an error with IFERROR. A guard such as IFNA is only allowed where the guidance above says so.
- Preserve the intended logic of the formula or object.
- If an error is in a defined name, picture, chart, conditional format or data validation rule, apply the guidance to the formula of that object. If you cannot read or change the object, say so and give the user the manual steps instead.
- Cells that only show an error because they refer to a listed cell are not listed. Resolve the listed errors first and re-check those cells afterwards.
- The guidance above describes the solution routes. Only propose another route if none of them fits, and explain why.
".Trim();

    /// <summary>
    /// This section has just two bullets. The user is asked when both a comma and a colon would fit
    /// the formula and its neighbours.
    /// </summary>
    public static string PromptTaskText7 { get; } = @"
Excel errors often signal that a calculation broke. Resolve the cause of the errors below, so the workbook calculates as intended again.

**Items**
{Items}
**How to resolve**

**#NULL! errors** (ranges that do not intersect)
- A space between two references is Excel's intersection operator. Usually a comma (to separate arguments) or a colon (to make a range, such as A1:A9) was intended.
- Replace the space with the operator that matches the intent of the formula and its neighbouring formulas. If both are plausible, ask the user.

**Rules for every error**
- Resolve the cause. Never hide or suppress an error with IFERROR. A guard such as IFNA is only allowed where the guidance above says so.
- Preserve the intended logic of the formula or object.
- If an error is in a defined name, picture, chart, conditional format or data validation rule, apply the guidance to the formula of that object. If you cannot read or change the object, say so and give the user the manual steps instead.
- Cells that only show an error because they refer to a listed cell are not listed. Resolve the listed errors first and re-check those cells afterwards.
- The guidance above describes the solution routes. Only propose another route if none of them fits, and explain why.
".Trim();

    /// <summary>
    /// Unlike ImprovementText8, which tells the reader to change Maximum Change or Maximum
    /// Iterations, this prompt asks for those settings to be reported and left unchanged.
    /// </summary>
    public static string PromptTaskText8 { get; } = @"
Excel errors often signal that a calculation broke. Resolve the cause of the errors below, so the workbook calculates as intended again.

**Items**
{Items}
**How to resolve**

**#NUM! errors** (invalid numeric value)
- Check for numbers outside Excel's limits, invalid arguments (for example a negative number in SQRT, or an IRR or RATE calculation that does not converge), and numbers entered with currency symbols or thousands separators.
- For iterative calculations that do not converge, report the settings involved (Maximum Iterations and Maximum Change) instead of changing them.
- Correct an input or argument only when the intended value is clear. Otherwise ask the user.

**Rules for every error**
- Resolve the cause. Never hide or suppress an error with IFERROR. A guard such as IFNA is only allowed where the guidance above says so.
- Preserve the intended logic of the formula or object.
- If an error is in a defined name, picture, chart, conditional format or data validation rule, apply the guidance to the formula of that object. If you cannot read or change the object, say so and give the user the manual steps instead.
- Cells that only show an error because they refer to a listed cell are not listed. Resolve the listed errors first and re-check those cells afterwards.
- The guidance above describes the solution routes. Only propose another route if none of them fits, and explain why.
".Trim();

    /// <summary>
    /// Converting text-stored values needs the user's approval of the affected cells. An
    /// unreachable external source is to be reported, not edited.
    /// </summary>
    public static string PromptTaskText9 { get; } = @"
Excel errors often signal that a calculation broke. Resolve the cause of the errors below, so the workbook calculates as intended again.

**Items**
{Items}
**How to resolve**

**#VALUE! errors** (wrong type of value)
- Look for text in a calculation: cells that look empty but contain spaces, numbers or dates stored as text, leading or trailing spaces, and dates in a format that does not match the regional settings.
- Correct the formula where it passes the wrong type of argument.
- Convert values that are stored as text only after the user approves the affected cells.
- An unreachable external data source can also cause #VALUE!: report it instead of changing it.

**Rules for every error**
- Resolve the cause. Never hide or suppress an error with IFERROR. A guard such as IFNA is only allowed where the guidance above says so.
- Preserve the intended logic of the formula or object.
- If an error is in a defined name, picture, chart, conditional format or data validation rule, apply the guidance to the formula of that object. If you cannot read or change the object, say so and give the user the manual steps instead.
- Cells that only show an error because they refer to a listed cell are not listed. Resolve the listed errors first and re-check those cells afterwards.
- The guidance above describes the solution routes. Only propose another route if none of them fits, and explain why.
".Trim();

    /// <summary>
    /// Three routes are listed and one must be recommended. Clearing or moving blocking content
    /// still needs the user's decision, which keeps the workbook's content unchanged until then.
    /// </summary>
    public static string PromptTaskText10 { get; } = @"
Excel errors often signal that a calculation broke. Resolve the cause of the errors below, so the workbook calculates as intended again.

**Items**
{Items}
**How to resolve**

**#SPILL! errors** (a dynamic array formula has no room for its results)
- Identify what blocks the spill range: cells that are not empty, merged cells, or a table.
- The routes are: moving the blocking content, moving the formula to a place with enough room, or limiting the size of the result (for example with TAKE). Recommend one. Never clear or move blocking content without the user's decision.

**Rules for every error**
- Resolve the cause. Never hide or suppress an error with IFERROR. A guard such as IFNA is only allowed where the guidance above says so.
- Preserve the intended logic of the formula or object.
- If an error is in a defined name, picture, chart, conditional format or data validation rule, apply the guidance to the formula of that object. If you cannot read or change the object, say so and give the user the manual steps instead.
- Cells that only show an error because they refer to a listed cell are not listed. Resolve the listed errors first and re-check those cells afterwards.
- The guidance above describes the solution routes. Only propose another route if none of them fits, and explain why.
".Trim();

    /// <summary>
    /// Each of the three cases sets its own limit: the empty-result argument only after the user
    /// chooses, LAMBDA moves asking when the intent is unclear, and failed web functions reported
    /// only.
    /// </summary>
    public static string PromptTaskText11 { get; } = @"
Excel errors often signal that a calculation broke. Resolve the cause of the errors below, so the workbook calculates as intended again.

**Items**
{Items}
**How to resolve**

**#CALC! errors** (Excel cannot calculate the result)
- An empty array, for example a FILTER without matches: use the function's own argument for an empty result (such as the if_empty argument of FILTER), after the user chooses what to show.
- A LAMBDA entered in a cell: move it to a defined name, or call it with its arguments, depending on the intent. Ask the user if the intent is unclear.
- An asynchronous or web function that failed: report it instead of changing it.

**Rules for every error**
- Resolve the cause. Never hide or suppress an error with IFERROR. A guard such as IFNA is only allowed where the guidance above says so.
- Preserve the intended logic of the formula or object.
- If an error is in a defined name, picture, chart, conditional format or data validation rule, apply the guidance to the formula of that object. If you cannot read or change the object, say so and give the user the manual steps instead.
- Cells that only show an error because they refer to a listed cell are not listed. Resolve the listed errors first and re-check those cells afterwards.
- The guidance above describes the solution routes. Only propose another route if none of them fits, and explain why.
".Trim();

    /// <summary>
    /// This guidance names no particular error, so it fits any error type. {ErrorType} in the
    /// heading is the only token besides {Items} in PromptTaskText1 through 12, so this is the one
    /// task text among them whose heading changes with its input.
    /// </summary>
    public static string PromptTaskText12 { get; } = @"
Excel errors often signal that a calculation broke. Resolve the cause of the errors below, so the workbook calculates as intended again.

**Items**
{Items}
**How to resolve**

**{ErrorType} errors**
- Investigate the cause in the formula and its inputs, and correct it while preserving the intended logic. If the cause cannot be determined from the workbook, ask the user.

**Rules for every error**
- Resolve the cause. Never hide or suppress an error with IFERROR. A guard such as IFNA is only allowed where the guidance above says so.
- Preserve the intended logic of the formula or object.
- If an error is in a defined name, picture, chart, conditional format or data validation rule, apply the guidance to the formula of that object. If you cannot read or change the object, say so and give the user the manual steps instead.
- Cells that only show an error because they refer to a listed cell are not listed. Resolve the listed errors first and re-check those cells afterwards.
- The guidance above describes the solution routes. Only propose another route if none of them fits, and explain why.
".Trim();

    /// <summary>
    /// This combines every case in one prompt. Its opening differs from PromptTaskText1 through 12
    /// and adds an instruction to use each item's own section, because its items can mix error
    /// types. The sections repeat 1 through 11 word for word in the same order, then 12's guidance
    /// under a fixed Other errors heading, so {Items} is its only token and each copied section
    /// must be kept in step with its source.
    /// </summary>
    public static string PromptTaskText13 { get; } = @"
The workbook contains the Excel errors below. Excel errors often signal that a calculation broke. Resolve the cause of each error, so the workbook calculates as intended again. Use the guidance for the error type of each item.

**Items**
{Items}
**How to resolve**

**Error values typed or pasted as a value** (the cell holds the error itself, not a formula)
- Check whether the cell sits in a range where the neighbouring cells hold a formula. If so, the error value most likely replaced that formula: propose restoring the formula pattern of its neighbours.
- Check whether a label, comment or documentation shows that the error value is deliberate, for example as a placeholder for a missing input. If so, keep it.
- Otherwise the intended content cannot be determined from the workbook: ask the user for the value or formula, or whether to keep the cell as it is. Never invent a value.

**Formulas that consist only of an error value** (for example `=#N/A`)
- Check whether the error value is deliberate, for example to hide points in a chart. If so, keep it.
- Check the neighbouring formulas in the same row or column. If they follow a pattern, the formula most likely lost its original content: propose restoring that pattern.
- Otherwise ask the user what the cell should contain. Never invent a value.

**#NAME? errors** (Excel does not recognize a function or name)
- A function name with the prefix `_xlfn.` or `_xlws.` is a newer function that this version of Excel does not support. Do not change the formula; report that the workbook needs a newer version of Excel.
- A misspelled function name, for example `CIELING`: correct the spelling.
- A defined name that does not exist: if an existing name was clearly intended, use it. Otherwise ask the user whether to recreate the name, and what it should refer to, or to replace it in the formula.
- A VBA function or add-in function that is not available: do not change the formula; report it.
- Text without quotes: add the quotes only if the intent is clear.

**#DIV/0! errors** (division by zero or by an empty cell)
- Trace the denominator to the cell or calculation that is zero or empty.
- If an input is missing, ask the user for the value. Never fill in an input yourself.
- If a reference points to the wrong cell, for example shifted by one row, restore the intended reference when the neighbouring formulas confirm it.
- If a zero denominator is expected, for example for a period without data, a guard such as `IF(denominator=0, ..., ...)` is a valid route, but only after the user confirms this and chooses what to show instead.

**#REF! errors** (invalid reference)
- Determine which reference became invalid: a deleted row, column or worksheet, an index that is out of bounds (for example a VLOOKUP column number larger than the table), an INDIRECT text that no longer points to a valid range, or a formula that was copied beyond row 1 or column A.
- Restore a reference only when the intended target can be derived from the workbook itself, for example from neighbouring formulas with the same pattern or from a range with matching labels. Otherwise ask the user which cells were intended.
- Never replace an invalid reference with a guessed range.

**#N/A errors** (a lookup found no match)
- Determine which lookup value is not found and why: the entry is missing from the lookup table, it is spelled differently, it has leading or trailing spaces, a number is stored as text (or the other way around), or the lookup range is too small.
- If the cause is in the data or in the lookup range, propose correcting it. Ask the user before changing data.
- If a missing match is expected, for example for an optional item, wrapping the lookup in IFNA with a default value is a valid route, but only after the user confirms this and chooses the default.

**#NULL! errors** (ranges that do not intersect)
- A space between two references is Excel's intersection operator. Usually a comma (to separate arguments) or a colon (to make a range, such as A1:A9) was intended.
- Replace the space with the operator that matches the intent of the formula and its neighbouring formulas. If both are plausible, ask the user.

**#NUM! errors** (invalid numeric value)
- Check for numbers outside Excel's limits, invalid arguments (for example a negative number in SQRT, or an IRR or RATE calculation that does not converge), and numbers entered with currency symbols or thousands separators.
- For iterative calculations that do not converge, report the settings involved (Maximum Iterations and Maximum Change) instead of changing them.
- Correct an input or argument only when the intended value is clear. Otherwise ask the user.

**#VALUE! errors** (wrong type of value)
- Look for text in a calculation: cells that look empty but contain spaces, numbers or dates stored as text, leading or trailing spaces, and dates in a format that does not match the regional settings.
- Correct the formula where it passes the wrong type of argument.
- Convert values that are stored as text only after the user approves the affected cells.
- An unreachable external data source can also cause #VALUE!: report it instead of changing it.

**#SPILL! errors** (a dynamic array formula has no room for its results)
- Identify what blocks the spill range: cells that are not empty, merged cells, or a table.
- The routes are: moving the blocking content, moving the formula to a place with enough room, or limiting the size of the result (for example with TAKE). Recommend one. Never clear or move blocking content without the user's decision.

**#CALC! errors** (Excel cannot calculate the result)
- An empty array, for example a FILTER without matches: use the function's own argument for an empty result (such as the if_empty argument of FILTER), after the user chooses what to show.
- A LAMBDA entered in a cell: move it to a defined name, or call it with its arguments, depending on the intent. Ask the user if the intent is unclear.
- An asynchronous or web function that failed: report it instead of changing it.

**Other errors**
- Investigate the cause in the formula and its inputs, and correct it while preserving the intended logic. If the cause cannot be determined from the workbook, ask the user.

**Rules for every error**
- Resolve the cause. Never hide or suppress an error with IFERROR. A guard such as IFNA is only allowed where the guidance above says so.
- Preserve the intended logic of the formula or object.
- If an error is in a defined name, picture, chart, conditional format or data validation rule, apply the guidance to the formula of that object. If you cannot read or change the object, say so and give the user the manual steps instead.
- Cells that only show an error because they refer to a listed cell are not listed. Resolve the listed errors first and re-check those cells afterwards.
- The guidance above describes the solution routes. Only propose another route if none of them fits, and explain why.
".Trim();

    /// <summary>
    /// The first line lists four pipe-separated Markdown column headings. Each bullet below
    /// explains one column under the same bold name, so renaming a column means changing both
    /// places. The doubled quotes yield "Kept as is" and "Chosen by user:" as quoted phrases that
    /// the answer is told to use.
    /// </summary>
    public static string PromptReportColumns { get; } = @"
**Location** | **Error** | **Decision** | **Reason**

- **Location** is a clickable cell citation that takes the user to the cell or range in the workbook. For a defined name or rule, give its name and cite the cells it applies to.
- **Error** is the error type followed by its cause, for example: #REF!, the referenced worksheet was deleted.
- **Decision** states concretely what you did: the old and the new formula or value, (new), (deleted), or ""Kept as is"".
- **Reason** explains the decision in one short sentence. Start it with ""Chosen by user:"" when the user's answer decided it.
".Trim();
}
