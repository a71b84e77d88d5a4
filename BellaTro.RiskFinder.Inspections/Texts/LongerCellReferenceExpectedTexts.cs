/*
 * Holds the texts for a finding where a formula references only part of a block of similar cells:
 * a description, two location forms, five improvement forms, a filled prompt and its report
 * layout. All members are non-interpolated raw strings, so single-brace tokens like {Items} and
 * double-brace tokens like {{ExpectedRange}} remain literal text. The two brace styles appear side
 * by side.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class LongerCellReferenceExpectedTexts
{
    public static string DescriptionText => """
A longer cell reference is expected when a formula refers to only part of a group of similar cells. In most cases adjacent cells should all be included.
""";

    /// <summary>
    /// Names one referenced range and the range that data fills. For a reference to A2:A10 where
    /// data fills A2:A14, the sentence reads "...refers to the cell range A2:A10 while data
    /// populates all of A2:A14."
    /// </summary>
    public static string LocationText1 => """
The formula refers to the cell range {{ReferencedRange}} while data populates all of {{ExpectedRange}}.
""";

    /// <summary>
    /// Plural counterpart of LocationText1: the ranges come as a table token on its own line after
    /// a colon rather than inline.
    /// </summary>
    public static string LocationText2 => """
The following cell references exclude adjacent data cells that should likely be included:
{{ReferencedRangesTable}}
""";

    public static string ImprovementText1 => """
Verify if the expected ranges contain cells that should be included in the referenced ranges.
""";

    /// <summary>
    /// ImprovementText2 to ImprovementText5 each place the uncovered cells differently: far beyond
    /// the range, beneath it, above it, or as a larger range with no direction.
    /// </summary>
    public static string ImprovementText2 => """
Cells extend way beyond the referenced range {{ReferencedRange}}. If this was a deliberate choice, make sure to clearly separate the cells in question. Otherwise verify if the formula shouldn't reference {{ExpectedRange}} instead.
""";

    public static string ImprovementText3 => """
There are cells beneath the referenced range that probably should have been included. Change the reference in the formula to include all of {{ExpectedRange}}.
""";

    /// <summary>
    /// Covers cells above the range, which may be a header, so unlike ImprovementText3 it leaves
    /// keeping the reference as an option.
    /// </summary>
    public static string ImprovementText4 => """
There are cells above the referred range. If these are meant to be a header, make sure to format them as such. If these were meant to be included, reference {{ExpectedRange}} instead.
""";

    /// <summary>
    /// The {{ExpectedRange}} token occurs twice in this text.
    /// </summary>
    public static string ImprovementText5 => """
The range {{ReferencedRange}} is part of {{ExpectedRange}}. It's possible the whole range {{ExpectedRange}} should have been referenced.
""";

    /// <summary>
    /// This prompt's only token is {Items}, and the prompt itself says each item gives the formula
    /// cell, the referenced range and the expected range. Its bold headings (Items, Investigate,
    /// Solution route, Ask the user when, Never) split the instructions. It directs that a header,
    /// total or subtotal never joins the reference. For example, if A2:A10 is referenced and A11
    /// holds a total, the reference stays as it is.
    /// </summary>
    public static string PromptTaskText => """
The formulas below refer to only part of a group of similar cells: the referenced range stops while the same kind of data seems to continue next to it. This is often a mistake, but it can also be deliberate, so check every item carefully: extending a reference by mistake makes the formula include cells that do not belong in it. Each item gives the formula cell, the referenced range and the expected range.

**Items**
{Items}
**Investigate**
- For each item, look at the cells that are in the expected range but not in the referenced range, and determine what they are:
  - Data of the same kind, for example rows added later below the range: these most likely belong in the reference.
  - A header above the range: keep the reference as it is.
  - A total or subtotal: keep the reference as it is, because including it would count values twice.
  - If only a small part of the expected range is referenced, the reference may be deliberate, for example a calculation over the first months only.
- Check whether the other formulas in the same row or column use the same reference, so a change keeps them consistent.

**Solution route**
For each item, extend the reference to the expected range only when your investigation shows that the extra cells belong in it. Otherwise keep the reference as it is. Apply a change to the whole formula range, so the formulas stay consistent, and keep the $-signs of the original reference. Where a difference is deliberate, you may propose to separate the excluded cells visually, for example with a blank row, a border or header formatting.
Only propose another route if this one does not fit, and explain why.

**Ask the user when**
- The extra cells could be either data or a header, total or subtotal, or only a small part of the expected range is referenced.
- Ask about each item separately. Only group items whose extra cells are of exactly the same kind.

**Never**
- Extend a reference only because the cells next to it are filled.
- Include a header, total or subtotal in a reference.
- Change formulas that are not listed.
""";

    /// <summary>
    /// Defines a four-column report header and what each column holds. The markers (deleted) and
    /// "Kept as is" and the "Chosen by user:" prefix also appear in
    /// ManyConditionalFormatRulesTexts, so changing one in only one class makes the two reports use
    /// different phrases.
    /// </summary>
    public static string PromptReportColumns => """
**Location** | **Old formula** | **New formula** | **Reason**

- **Location** is a clickable cell citation that takes the user to the cell or range in the workbook. For a defined name or rule, give its name and cite the cells it applies to.
- **Old formula** is the formula before your change, or (new) for a cell that was empty.
- **New formula** is the formula after your change, (deleted) for a cell you cleared, or "Kept as is" when you left it unchanged.
- **Reason** explains the decision in one short sentence. Start it with "Chosen by user:" when the user's answer decided it.
""";
}
