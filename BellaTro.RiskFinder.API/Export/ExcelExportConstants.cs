/*
 * Shared settings for Excel export: fixed RGB colours, Excel number-format strings, the logo's
 * relative path, the two worksheet names and a per-cell text length cap. The values are static
 * readonly fields, not constants, so callers read them at run time.
 */
using System.Drawing;

namespace BellaTro.RiskFinder.API.Export;

internal static class ExcelExportConstants
{
    public static readonly Color ColorGreen = Color.FromArgb(16, 124, 65);
    public static readonly Color ColorOrange = Color.FromArgb(255, 95, 65);
    public static readonly Color ColorGray = Color.DarkGray;
    public static readonly Color ColorHyperlink = Color.FromArgb(5, 99, 193);
    public static readonly Color ColorHighlight = Color.FromArgb(246, 151, 59);
    public static readonly Color ColorRisk = Color.FromArgb(231, 36, 1);
    public static readonly Color ColorWeakness = Color.FromArgb(253, 174, 55);
    public static readonly Color ColorObservation = Color.FromArgb(101, 122, 150);

    /// <summary>
    /// The backslash escapes the space so Excel prints it literally between the date and the time
    /// parts.
    /// </summary>
    public static readonly string NumberFormatDate = @"d/m/yyyy\ hh:mm:ss";
    /// <summary>
    /// Excel format sections are positive;negative;zero;text, so zero shows as a dash and text
    /// passes through unchanged.
    /// </summary>
    public static readonly string NumberFormatNumberOrDash = "0;-0;-;@";
    public static readonly string ImagePathLogo = @"Assets\BellaTro-RiskFinder-Logo.png";

    public static readonly string WorksheetNameSummary = "Summary";
    public static readonly string WorksheetNameDetails = "Details";
    
    /// <summary>
    /// This is the most characters Excel allows in a single cell.
    /// </summary>
    public static readonly int CellValueMaxLength = 32767;
}
