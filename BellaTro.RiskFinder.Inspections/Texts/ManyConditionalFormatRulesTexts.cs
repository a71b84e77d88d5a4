/*
 * Holds the texts for a worksheet with many conditional format rules: a description, a location
 * text with step-by-step directions, an improvement list, and a filled prompt with its report
 * layout. The location text and the prompt name the worksheet through differently named tokens,
 * {Worksheet} and {WorksheetName}. The location text also carries a double-brace button token. All
 * members are non-interpolated raw strings, so every brace stays literal.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class ManyConditionalFormatRulesTexts
{
    public static string DescriptionText => """
Many conditional format rules make a spreadsheet significantly harder to maintain. They can also make Excel less responsive, so it's good to keep an eye on them.
""";

    /// <summary>
    /// The rule count goes in {ConditionalFormatRuleCount}. {{OpenConditionalFormatsButton}} stands
    /// alone after a blank line, so it forms its own Markdown paragraph after the list.
    /// </summary>
    public static string LocationText => """
This worksheet contains **{ConditionalFormatRuleCount}** conditional format rules. To find them, follow these steps:
 - Make sure **{Worksheet}** is the active worksheet.
 - Go to _Home_ > _Conditional Formatting_ > _Manage Rules…_.
 - In the 'Show formatting rules for'-dropdown select 'This Worksheet'.

{{OpenConditionalFormatsButton}}
""";

    /// <summary>
    /// Each option is a line starting with a space and a hyphen, the same list shape the location
    /// text uses.
    /// </summary>
    public static string ImprovementText => """
Here are some options for reducing the number of conditional format rules:
 - Remove conditional format rules that weren't added with purpose; rules are commonly inserted automatically after pasting cells from another workbook.
 - Convert rules into regular formatting when they are not conditional.
 - Combine identical rules by extending the cell range to include both ranges.
 - Remove unnecessary rules.
 - Remove unnecessary formatting from existing rules (this can help with performance, especially if the number of cell border formats can be reduced).
""";

    /// <summary>
    /// Prompt for one worksheet, in which {WorksheetName} occurs several times. Its four assessment
    /// labels (Redundant, Not conditional, Questionable, Logical) are the values
    /// PromptReportColumns allows in the Assessment column, so renaming a label means renaming it
    /// in both. The delete order in the technical notes follows from index addressing. With five
    /// rules, deleting rule 2 moves old rules 3 to 5 to indexes 2 to 4. Deleting from rule 5
    /// downward leaves the lower indexes unchanged.
    /// </summary>
    public static string PromptTaskText => """
Worksheet **{WorksheetName}** contains many conditional format rules. Many rules make a worksheet hard to maintain and can slow Excel down. Reduce the number of rules on this worksheet without losing formatting that has a purpose. Merging, converting and deleting rules on this worksheet are all in scope.

**Investigate**
- List the rules on **{WorksheetName}** and group them: rules with the same condition and the same format belong in one group, whatever range they apply to.
- Assess every group:
  - **Redundant**: exact duplicates, or one rule split over many small ranges, which typically happens when cells are copied and pasted.
  - **Not conditional**: the condition is always true, so the rule is ordinary formatting.
  - **Questionable**: the rule has a broken reference or an error, applies to a range where it does not make sense (for example empty cells or only part of a table), has a format without visible effect, or contradicts another rule.
  - **Logical**: the rule has a clear purpose and works as intended.
- Note which rules use borders. Borders in conditional formats can slow Excel down.

**Solution routes**
1. **Clean up** (recommended): merge each group of redundant rules into one rule that applies to the combined range, convert rules that are not conditional into ordinary formatting, and remove borders where they are not needed. Keep logical rules as they are.
2. **Merge only**: merge the redundant rules and leave everything else as it is.
Only propose another route if none of these fits, and explain why.

**Ask the user when**
- A group is questionable: explain what looks wrong and ask whether to keep, fix or delete it.
- Rules use borders: ask once, for all of them together, whether the borders may be removed.
- Merging redundant rules needs no question per rule: approve it as one group in the plan.

**Technical notes**
- For the 'Applies to' range, no more than 2047 cells can be merged in a single rule, and the address of the combined range must not exceed 8192 characters.
- Rules are addressed by index, so deleting a rule shifts the index of the rules after it. Delete from the last rule to the first, and re-read the rules after every deletion.

**Never**
- Change or delete a logical rule.
- Change rules on other worksheets.
""";

    /// <summary>
    /// Five-column report layout. The Decision column names the outcomes, matching the Clean up
    /// route's actions plus deleting and keeping a rule.
    /// </summary>
    public static string PromptReportColumns => """
**Rule** | **Applies to** | **Assessment** | **Decision** | **Reason**

- **Rule** describes the rule by its condition and its format, for example: cell value greater than 100, red fill.
- **Applies to** is the range the rule applied to before your change, as a clickable cell citation, followed by the new range if you changed it.
- **Assessment** is Redundant, Not conditional, Questionable or Logical.
- **Decision** states what you did with the rule: combined it with another rule, converted it to regular formatting, removed its borders, (deleted), or "Kept as is".
- **Reason** explains the decision in one short sentence. Start it with "Chosen by user:" when the user's answer decided it.
""";
}
