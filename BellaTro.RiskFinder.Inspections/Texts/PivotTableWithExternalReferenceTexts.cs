/*
 * Holds the texts for a pivot table whose source lies outside the workbook. The two location texts
 * separate a source reached through a data connection from one that links straight to another
 * workbook. Both show the source through {DataSource}. The improvements are a short
 * confirm-and-document text and a longer two-option guide, and the prompts are empty.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class PivotTableWithExternalReferenceTexts
{
    public static string DescriptionText => """
Pivot tables with direct links to external workbooks are prone to give trouble down the road because such dependencies are easily missed. This does not apply to pivot tables that make use of proper Data Connections, as the latter can be managed separately in Excel.
""";

    /// <summary>
    /// The connection case: the menu steps lead to the connection's Properties dialog rather than
    /// to the pivot table's source field.
    /// </summary>
    public static string LocationText1 => """
This pivot table is based on the external data connection **{DataSource}**.

To view this data connection:
 - Go to _Data_ > _Queries & Connections_
 - In the side panel that appears, go to the tab 'Queries'
 - Right click the pivot table's data source and click 'Properties…'
""";

    /// <summary>
    /// The direct-link case. The HTML &lt;br /&gt; forces a line break inside the Markdown
    /// paragraph, so the bold source path sits on its own line.
    /// </summary>
    public static string LocationText2 => """
This pivot table has a data source that links to an external workbook:<br />**{DataSource}**

To find the data source in Excel:
 - Select a cell inside the pivot table
 - Go to _PivotTable Analyze_ > _Change Data Source_
 - The 'Table/Range' field contains the source file
""";

    public static string ImprovementText1 => """
Confirm that the use of external data for this pivot table is a deliberate choice. If it is, make sure to properly document all external sources this workbook relies on.
""";

    /// <summary>
    /// The only text here with a double-brace token, {{PivotTableRange}}, in the step that selects
    /// the pivot table. It also embeds a Markdown image whose root-relative path is resolved
    /// against wherever the Markdown is displayed.
    /// </summary>
    public static string ImprovementText2 => """
To create a pivot table based on external data without sacrificing maintainability, follow one of two options:

**Option 1:** Import the data into a separate, dedicated worksheet first. Then refer to those cells when setting up your pivot table.<br />
**Option 2:** Change the external link into a data connection. To do so, follow these steps:

- Go to _Data_ > _Get Data_ > _From File_ > _From Excel Workbook_
- Locate the external workbook
- Select the data range or table to be used as data source
- Next to 'Load', click 'Load To..' and choose 'Only Create Connection'
- Next, select the pivot table at {{PivotTableRange}}
- Go to _PivotTable Analyze_ > _Change Data Source_
- Choose 'Use an external data source'
- Click 'Choose Connection…'
- Next, select the connection just created based on the external workbook file

![](/images/inspections/Pivot-Table-with-External-Reference-EN.png)
""";

    public static string PromptTaskText => "";

    public static string PromptReportColumns => "";
}
