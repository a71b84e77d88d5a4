/*
 * Supplies the texts for the finding about a worksheet set to very hidden; the location and
 * improvement texts walk the user through the VBA Editor, and both prompt texts are empty.
 */
namespace BellaTro.RiskFinder.Inspections.Texts;

internal static class VeryHiddenWorksheetTexts
{
    public static string DescriptionText => "In addition to hiding a worksheet in Excel, a worksheet can also be made \"very hidden\". This not only hides it from view, but also removes it from the _Unhide worksheet_ list. This gives a false sense of security and should therefore be avoided.";

    /// <summary>
    /// {Worksheet} is the only token here; the text lists the menu steps to find the sheet in the
    /// Project Explorer and then adds a note on enabling the Developer ribbon.
    /// </summary>
    public static string LocationText => "The worksheet **{Worksheet}** is very hidden. It can only be found in the VBA Editor.\n - Go to _Developer_ > _Visual Basic_.\n - Make sure that the Project Explorer is visible (_View_ > _Project Explorer_).\n - All worksheets appear in the Project Explorer, including those that are very hidden.\n\nIs no 'Developer' ribbon visible in Excel? Go to _File_ > _Options_ > _Customize Ribbon_ and make sure 'Developer' has been checked.";

    /// <summary>
    /// Uses {Worksheet} three times and the {{UnhideWorksheetButton}} token once, and ends with a
    /// Markdown image whose path is relative to the site root, so the renderer has to resolve
    /// /images.
    /// </summary>
    public static string ImprovementText => "Is the worksheet **{Worksheet}** important for the spreadsheet model? Either make it visible or hide it using Excel's regular hide functionality. If you're concerned about accidental changes, simply protect the worksheet.\n\n{{UnhideWorksheetButton}}\n\nAlternatively, you can unhide the very hidden worksheet in the VBA Editor:\n - Select the worksheet **{Worksheet}** in the Project Explorer.\n - Make sure the Properties Window is visible (_View_ > _Properties Window_)\n - Change the 'Visible' property from `2 - xlSheetVeryHidden` to `-1 - xlSheetVisible`.\n\n![](/images/inspections/Very-Hidden-Worksheet-EN.png)";

    public static string PromptTaskText => "";

    public static string PromptReportColumns => "";
}
