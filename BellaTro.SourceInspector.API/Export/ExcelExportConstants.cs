using System.Drawing;

namespace BellaTro.SourceInspector.API.Export;

/// <summary>
/// Constants with regards to the Excel export functionality.
/// </summary>
internal static class ExcelExportConstants
{
    /// <summary>
    /// A number of colors used in the export.
    /// </summary>
    public static readonly Color ColorGreen = Color.FromArgb(16, 124, 65);
    public static readonly Color ColorOrange = Color.FromArgb(255, 95, 65);
    public static readonly Color ColorGray = Color.DarkGray;
    public static readonly Color ColorHyperlink = Color.FromArgb(5, 99, 193);
    /// <summary>
    /// The three highlight fills mark inspection point, calculation point and source. The legend on
    /// the overview sheet uses the same styles.
    /// </summary>
    public static readonly Color ColorStartingPoint = Color.FromArgb(254, 254, 0);
    public static readonly Color ColorIntermediatePoint = Color.FromArgb(0, 253, 253);
    public static readonly Color ColorEndPoint = Color.FromArgb(255, 125, 240);

    /// <summary>
    /// A number of number formats used in the export.
    /// </summary>
    public static readonly string NumberFormatDate = @"d/m/yyyy\ hh:mm:ss";

    /// <summary>
    /// A number of images used in the export.
    /// </summary>
    public static readonly string ImagePathLogo = "Assets/BellaTro-SourceInspector-Logo.png";
}
