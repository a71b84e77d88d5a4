/*
 * Formats byte counts into short strings for the Excel export.
 */
using BellaTro.SourceInspector.Model;
using BellaTro.SourceInspector.Model.Objects;

namespace BellaTro.SourceInspector.API.Export;

internal static class ExcelExportHelpers
{
    /// <summary>
    /// Converts a byte size to a human-readable string
    /// </summary>
    public static string FormatBytes(long bytes, int decimals = 1)
    {
        string[] suffix = ["bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB"];

        if (bytes < 0)
        {
            return "-" + FormatBytes(-bytes, 1);
        }

        var n = 0;
        var measurement = (decimal)bytes;

        // The unit steps up once the rounded value reaches 1000 but divides by 1024, so 1536 gives
        // "1.5 KB" and 1000 gives "1.0 KB".
        while (Math.Round(measurement, decimals) >= 1000)
        {
            measurement /= 1024;
            n++;
        }

        return string.Format("{0:n" + decimals + "} {1}", measurement, suffix[n]);
    }

}
