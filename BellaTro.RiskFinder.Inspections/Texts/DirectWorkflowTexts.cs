/*
 * Holds prompt text for a workflow in which the assistant investigates, edits and reports within
 * one reply, without asking for approval. The two properties have the same names as the
 * PromptWorkflowText and PromptChangeReportText members that Inspection reads from
 * DefaultWorkflowTexts. The workflow text ends by pointing to "the change report described below",
 * so the two are meant to be placed in that order.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class DirectWorkflowTexts
{
    /// <summary>
    /// Seven numbered steps run across three phases. Step 5 restores a location from the snapshot
    /// taken in step 3 when the re-read fails, and the revert offered in step 7 relies on that same
    /// snapshot, so dropping the snapshot step would break both.
    /// </summary>
    public static string PromptWorkflowText => "Carry out the task at the end of this prompt in the phases below, strictly in this order and within a single reply. Do not ask the user anything and do not wait for approval: the task is fully specified, so go straight from investigation to execution.\n\n" +
        "**Phase 1: Investigation**\n" +
        "1. Investigate every item listed in the task without changing anything, and determine the exact change for each one.\n" +
        "2. Keep an item as it is when its change is not clearly safe, or when it would affect anything not listed in the task.\n\n" +
        "**Phase 2: Snapshot and execution**\n" +
        "3. Before your first change, create a snapshot: record the exact current state of everything you are about to change, such as formulas, values, formats, defined names with their scope and reference, and rules with the ranges they apply to. Never change anything that is not in the snapshot.\n" +
        "4. Carry out the changes from phase 1 and nothing else. While you work, keep a running log of every change with its location, the state before and the state after.\n" +
        "5. Re-read every location you changed and confirm that it holds what you intended and shows no new errors. If it does not, restore that location from the snapshot and keep the item as it is.\n\n" +
        "**Phase 3: Report**\n" +
        "6. Write the change report described below.\n" +
        "7. Tell the user that you saved a snapshot of the original state, and that they can ask you to revert all changes or specific ones. If they ask, restore the exact original state from the snapshot, re-read the restored locations, and report what you restored in the same table format.";

    /// <summary>
    /// {reportColumns} is a single-brace slot for a description of the table columns, the same
    /// shape that the PromptReportColumns strings of the other text classes take. The rule that the
    /// table must match the running log depends on the log kept in step 4 of the workflow text.
    /// </summary>
    public static string PromptChangeReportText => "The user reviews the workbook based on this report, so a change that is missing from it counts as an error.\n\nUnder the heading \"Change report\", give a table with exactly these columns:\n\n{reportColumns}\n\n- Every item listed in the task appears in the table, including the items you kept as they are.\n- Every change in your running log appears in the table, including changes outside the listed items, such as new cells, new defined names or updated references.\n- Items that received exactly the same decision may share one row, as long as the exact range is given.\n- Before you send the report, compare the table with your running log and fix any difference.\n- Put the report in your reply, not in the workbook.";
}
