/*
 * Holds the texts for a workbook saved in an older Excel file format: a description, a location
 * sentence that shows the extension through {FileType}, and save-as steps. The prompts are empty.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class OldFileTypeTexts
{
    public static string DescriptionText => """
The Excel file extensions .xls and .xlt are outdated. Files of this format don't support modern functions. When you encounter an .xls-file, it's usually time to take a critical look at the model.
""";

    public static string LocationText => """
This file has the extension **{FileType}**. You can see the file type in Windows Explorer when you right-click the file and choose _Properties_.
""";

    /// <summary>
    /// The steps save a copy under a new name and keep the old file until the copy is checked,
    /// rather than renaming the extension.
    /// </summary>
    public static string ImprovementText => """
Do not simply change the file extension in Windows Explorer. Instead, follow these steps:
 - Open the workbook in Excel.
 - Click _File_ > _Save As_.
 - Choose a more recent file type.
 - Save it under a different name.
 - Verify that the newly saved model works properly before deleting the old file.
""";

    public static string PromptTaskText => "";

    public static string PromptReportColumns => "";
}
