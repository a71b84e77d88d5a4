/*
 * Central palette, number format strings, logo asset path and cell length limit for the Excel
 * export, all exposed as static readonly values.
 */
using System.Drawing;

namespace BellaTro.Explore.API.Export
{
    static class ExcelExportConstants
    {
        public static readonly Color ColorGreen = Color.FromArgb(16, 124, 65);
        public static readonly Color ColorOrange = Color.FromArgb(255, 95, 65);
        public static readonly Color ColorGray = Color.DarkGray;
        public static readonly Color ColorHyperlink = Color.FromArgb(5, 99, 193);
        public static readonly Color ColorHighlight = Color.FromArgb(246, 151, 59);

        public static readonly string NumberFormatDate = "d-m-yyyy hh:mm:ss";
        /// <summary>
        /// Sections are positive;negative;zero;text, so zero displays as a dash and text passes
        /// through unchanged.
        /// </summary>
        public static readonly string NumberFormatNumberOrDash = @"#,##0;-#,##0;-;@";
        public static readonly string NumberFormatThousandSeparator = "#,##0";
        /// <summary>
        /// Picks a label by sign, with no digits shown: positive shows Hidden, negative shows Very
        /// hidden and zero shows Visible.
        /// </summary>
        public static readonly string NumberFormatWorksheetVisibility = @"""Hidden"";""Very hidden"";""Visible""";
        public static readonly string NumberFormatWorksheetProtection = @"""Protected"";""Protected with password"";""Not protected""";

        public static readonly string ImagePathLogo = "Assets\\BellaTro-Explore-Logo.png";

        /// <summary>
        /// Excel's maximum number of characters in one cell.
        /// </summary>
        public static readonly int CellValueMaxLength = 32767;

    }
}
