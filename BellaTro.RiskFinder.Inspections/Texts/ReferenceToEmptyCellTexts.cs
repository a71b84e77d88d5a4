/*
 * Holds the texts for formulas that read empty cells. Location texts 1 to 3 cover one formula, 4
 * to 6 cover formula ranges named through {RangeOrRanges}, and 7 covers a table of similar
 * formulas. Within each group of three, the forms go from one empty cell, to an inline list, to a
 * table. Improvement texts 1 and 3 name a single {{EmptyCell}}, while 2, 4 and 5 speak of empty
 * cells in general.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class ReferenceToEmptyCellTexts
{
    public static string DescriptionText => """
Pay close attention to formulas that reference empty cells. Are these cells knowingly empty, such as when the spreadsheet serves as a template model? Or are there gaps in the source data? Perhaps some of it got accidentally deleted, or a data import failed somewhere. Note that the reference itself could also be the mistake: perhaps the formula is supposed to refer to a different, non-empty cell.
""";

    /// <summary>
    /// Uses the singular "cell", so {EmptyCellCount} reads correctly only with a count of 1.
    /// LocationText2 is the plural form with the same tokens.
    /// </summary>
    public static string LocationText1 => """
This formula refers to **{EmptyCellCount}** empty cell: {{EmptyCellsList}}.
""";

    public static string LocationText2 => """
This formula refers to **{EmptyCellCount}** empty cells: {{EmptyCellsList}}.
""";

    public static string LocationText3 => """
This formula refers to **{EmptyCellCount}** empty cells:

{{EmptyCellsTable}}
""";

    public static string LocationText4 => """
The formulas in the specified {RangeOrRanges} refer to **{EmptyCellCount}** empty cell: {{EmptyCellsList}}.
""";

    public static string LocationText5 => """
The formulas in the specified {RangeOrRanges} refer to **{EmptyCellCount}** empty cells: {{EmptyCellsList}}.
""";

    public static string LocationText6 => """
The formulas in the specified {RangeOrRanges} refer to **{EmptyCellCount}** empty cells:

{{EmptyCellsTable}}
""";

    /// <summary>
    /// Here the noun is a token too, so {CellOrCells} carries the singular or plural word instead
    /// of a separate variant existing for each.
    /// </summary>
    public static string LocationText7 => """
The following formulas refer to **{EmptyCellCount}** empty {CellOrCells}:

{{SimilarFormulasEmptyCellsTable}}
""";

    /// <summary>
    /// ImprovementText1 and ImprovementText2 first ask whether the formula points at the correct
    /// cell, while 3 to 5 speak of all references. ImprovementText5 is the only one that speaks of
    /// several formulas.
    /// </summary>
    public static string ImprovementText1 => """
Make sure the formula points to the correct cell. If the cell reference is correct but data is missing in {{EmptyCell}}, populate the empty cell.
""";

    public static string ImprovementText2 => """
Make sure the formula points to the correct cell. If the cell reference is correct but data is missing, populate the empty cells. This could involve re-running data imports.
""";

    public static string ImprovementText3 => """
Make sure all references in the formula are correct. Next, check {{EmptyCell}} to see if data is missing.
""";

    public static string ImprovementText4 => """
Make sure all references in the formula are correct. Next, check the empty cells in question to populate them with data. This could involve re-running data imports.
""";

    public static string ImprovementText5 => """
Make sure all references in the formulas are correct. Next, check the empty cells in question to populate them with data. This could involve re-running data imports.
""";

    public static string PromptTaskText => "";

    public static string PromptReportColumns => "";
}
