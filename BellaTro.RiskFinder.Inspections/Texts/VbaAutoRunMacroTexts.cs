/*
 * Supplies the texts for the finding about VBA code that runs by itself on workbook, worksheet,
 * PivotTable or window events. Location texts 1 to 42 describe the workbook as a whole and carry
 * no placeholder, while 43 to 59 each name one worksheet through {WorksheetName}. The prompt task
 * and report-column texts ask only for an explanation and a confidence judgement, not for any
 * change to the modules.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class VbaAutoRunMacroTexts
{
    /// <summary>
    /// One description serves every location text; its examples, opening the spreadsheet and
    /// selecting a different cell, are the triggers that LocationText18 and LocationText37
    /// describe.
    /// </summary>
    public static string DescriptionText => "VBA scripts should generally not run by themselves, because they give Excel users no indication of what is happening, let alone a way to stop it. For example, VBA allows you to run scripts when you open the spreadsheet or when you select a different cell. Users unfamiliar with the model should want to do a thorough inspection before allowing this code to make changes to the spreadsheet.";

    /// <summary>
    /// Texts 1 to 21 each describe one workbook-level trigger: activation, add-in install or
    /// uninstall, remote changes, saving, XML export and import, closing, printing, data model
    /// changes, new charts or sheets, opening, PivotTable connections and completed data retrieval.
    /// </summary>
    public static string LocationText1 => "This Excel file tries to run VBA code when it is activated.";

    public static string LocationText2 => "This Excel file tries to run VBA code when an add-in is installed.";

    public static string LocationText3 => "This Excel file tries to run VBA code when an add-in is uninstalled.";

    public static string LocationText4 => "This Excel file tries to run VBA code after a remote change.";

    public static string LocationText5 => "This Excel file tries to run VBA code after it is saved.";

    public static string LocationText6 => "This Excel file tries to run VBA code after an XML data export operation is initiated.";

    public static string LocationText7 => "This Excel file tries to run VBA code after an XML data import operation is initiated.";

    public static string LocationText8 => "This Excel file tries to run VBA code when it is closed.";

    public static string LocationText9 => "This Excel file tries to run VBA code before it is printed.";

    /// <summary>
    /// Texts 10 to 13 are the "before" counterparts of the "after" texts 4 to 7: 10 pairs with 4
    /// for remote changes, 11 with 5 for saving, 12 with 6 for XML export and 13 with 7 for XML
    /// import.
    /// </summary>
    public static string LocationText10 => "This Excel file tries to run VBA code before a remote change.";

    public static string LocationText11 => "This Excel file tries to run VBA code before it is saved.";

    public static string LocationText12 => "This Excel file tries to run VBA code before an XML data export operation is initiated.";

    public static string LocationText13 => "This Excel file tries to run VBA code before an XML data import operation is initiated.";

    /// <summary>
    /// Texts 14 and 28 both describe a worksheet being deactivated; only 14 adds the note about
    /// switching to a different workbook or application, so choose between them by that wording.
    /// </summary>
    public static string LocationText14 => "This Excel file tries to run VBA code whenever a worksheet is deactivated, typically when the user switches to a different workbook or application.";

    public static string LocationText15 => "This Excel file tries to run VBA code whenever a structural change is made to a data model, such as adding or deleting tables or relationships.";

    public static string LocationText16 => "This Excel file tries to run VBA code whenever a new chart is created.";

    public static string LocationText17 => "This Excel file tries to run VBA code whenever a new worksheet is added.";

    public static string LocationText18 => "This Excel file tries to run VBA code when it is opened.";

    public static string LocationText19 => "This Excel file tries to run VBA code whenever a connection to an external data source in a PivotTable is closed.";

    public static string LocationText20 => "This Excel file tries to run VBA code whenever a connection to an external data source in a PivotTable is opened.";

    public static string LocationText21 => "This Excel file tries to run VBA code after a data retrieval operation is completed.";

    /// <summary>
    /// Texts 22 to 38 are the workbook-level forms of events that can also be reported for a single
    /// worksheet. Adding 21 to the number gives the matching worksheet text, so 22 (a worksheet is
    /// activated) pairs with 43, and 38 (a table is updated) pairs with 59.
    /// </summary>
    public static string LocationText22 => "This Excel file tries to run VBA code whenever a worksheet is activated.";

    public static string LocationText23 => "This Excel file tries to run VBA code before a worksheet is deleted.";

    public static string LocationText24 => "This Excel file tries to run VBA code before a double-click event occurs on any cell.";

    public static string LocationText25 => "This Excel file tries to run VBA code before a right-click event occurs on any cell.";

    public static string LocationText26 => "This Excel file tries to run VBA code whenever a worksheet is recalculated.";

    public static string LocationText27 => "This Excel file tries to run VBA code whenever a change is made to any cell.";

    public static string LocationText28 => "This Excel file tries to run VBA code whenever a worksheet is deactivated.";

    public static string LocationText29 => "This Excel file tries to run VBA code whenever a hyperlink is followed.";

    public static string LocationText30 => "This Excel file tries to run VBA code after the Lens Gallery renders a new chart or grid.";

    public static string LocationText31 => "This Excel file tries to run VBA code after a value in a PivotTable is changed.";

    public static string LocationText32 => "This Excel file tries to run VBA code before changes are allocated in a PivotTable.";

    public static string LocationText33 => "This Excel file tries to run VBA code before changes in a PivotTable are committed.";

    public static string LocationText34 => "This Excel file tries to run VBA code before changes in a PivotTable are discarded.";

    public static string LocationText35 => "This Excel file tries to run VBA code whenever a PivotTable cache is synchronized.";

    public static string LocationText36 => "This Excel file tries to run VBA code whenever a PivotTable is updated.";

    public static string LocationText37 => "This Excel file tries to run VBA code whenever the selection changes.";

    /// <summary>
    /// Names the structured table ListObject, while its worksheet counterpart LocationText59 only
    /// says "a table".
    /// </summary>
    public static string LocationText38 => "This Excel file tries to run VBA code whenever a structured table (ListObject) is updated.";

    /// <summary>
    /// Texts 39 to 42 have no worksheet counterpart: SharePoint synchronisation and window
    /// activation, deactivation and resizing are reported only for the workbook.
    /// </summary>
    public static string LocationText39 => "This Excel file tries to run VBA code when it is synchronized with a SharePoint site.";

    public static string LocationText40 => "This Excel file tries to run VBA code whenever a window associated with it is activated.";

    public static string LocationText41 => "This Excel file tries to run VBA code whenever a window associated with it is deactivated.";

    public static string LocationText42 => "This Excel file tries to run VBA code whenever the size of a window associated with it is changed.";

    /// <summary>
    /// Texts 43 to 59 share one template, "The worksheet **{WorksheetName}** tries to run VBA code
    /// ...", so the single-brace {WorksheetName} token must be filled for each of them; the
    /// asterisks around it are Markdown bold.
    /// </summary>
    public static string LocationText43 => "The worksheet **{WorksheetName}** tries to run VBA code whenever it is activated.";

    public static string LocationText44 => "The worksheet **{WorksheetName}** tries to run VBA code before it is deleted.";

    public static string LocationText45 => "The worksheet **{WorksheetName}** tries to run VBA code before a double-click event occurs on any cell within it.";

    public static string LocationText46 => "The worksheet **{WorksheetName}** tries to run VBA code before a right-click event occurs on any cell within it.";

    public static string LocationText47 => "The worksheet **{WorksheetName}** tries to run VBA code whenever it is recalculated.";

    public static string LocationText48 => "The worksheet **{WorksheetName}** tries to run VBA code whenever a change is made to any cell within it.";

    public static string LocationText49 => "The worksheet **{WorksheetName}** tries to run VBA code whenever it is deactivated.";

    public static string LocationText50 => "The worksheet **{WorksheetName}** tries to run VBA code whenever a hyperlink is followed within it.";

    public static string LocationText51 => "The worksheet **{WorksheetName}** tries to run VBA code after the Lens Gallery renders a new chart or grid on it.";

    public static string LocationText52 => "The worksheet **{WorksheetName}** tries to run VBA code after a value in a PivotTable on it is changed.";

    public static string LocationText53 => "The worksheet **{WorksheetName}** tries to run VBA code before changes are allocated in a PivotTable on it.";

    public static string LocationText54 => "The worksheet **{WorksheetName}** tries to run VBA code before changes in a PivotTable on it are committed.";

    public static string LocationText55 => "The worksheet **{WorksheetName}** tries to run VBA code before changes in a PivotTable on it are discarded.";

    public static string LocationText56 => "The worksheet **{WorksheetName}** tries to run VBA code whenever a PivotTable cache on it is synchronized.";

    public static string LocationText57 => "The worksheet **{WorksheetName}** tries to run VBA code whenever a PivotTable on it is updated.";

    public static string LocationText58 => "The worksheet **{WorksheetName}** tries to run VBA code whenever the selection changes within it.";

    public static string LocationText59 => "The worksheet **{WorksheetName}** tries to run VBA code whenever a table on it is updated.";

    /// <summary>
    /// One improvement text serves all 59 location texts; it recommends running code only when the
    /// user clicks a button, and documenting the model where events are needed.
    /// </summary>
    public static string ImprovementText => "Try to find a different solution if possible. Ideally, only run VBA code when an end user has specifically clicked a button. If using events is a must, please provide good documentation with the model in question.";

    /// <summary>
    /// For every listed item, the module is read and the reason it runs is explained together with
    /// a confidence level, and the Decision column below reports that level.
    /// </summary>
    public static string PromptTaskText => "For every item listed in the task, read the VBA module it is in and find why it tries to run when it is listed. Then said what the module does and why it runs that way, and how confident you are in the explanation.";

    /// <summary>
    /// Unlike UnusedDefinedNamesTexts, where Decision says whether to delete a name, the Decision
    /// column here holds a judgement of the explanation in three grades, confident, moderately
    /// confident or unsure, with a short reason, and asks for no change.
    /// </summary>
    public static string PromptReportColumns => "The Location column names the module the finding is in, the Description column says what that module does when it runs and why, and the Decision column gives a confident, moderately confident or unsure judgement with a short reason.";
}
