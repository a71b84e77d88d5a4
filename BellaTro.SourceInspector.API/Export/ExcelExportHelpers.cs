using BellaTro.SourceInspector.Model;
using BellaTro.SourceInspector.Model.Objects;

namespace BellaTro.SourceInspector.API.Export;

internal static class ExcelExportHelpers
{
    /// <summary>
    /// Converts a byte size to a human-readable string
    /// </summary>
    public static string FormatBytes(long t, int x = 1)
    {
        string[] suffix = ["bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB"];

        if (t < 0)
        {
            return "-" + FormatBytes(-t, 1);
        }

        var n = 0;
        var measurement = (decimal)t;

        while (Math.Round(measurement, x) >= 1000)
        {
            measurement /= 1024;
            n++;
        }

        return string.Format("{0:n" + x + "} {1}", measurement, suffix[n]);
    }

}
