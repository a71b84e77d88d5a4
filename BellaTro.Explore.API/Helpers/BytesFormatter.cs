/*
 * Formats a signed byte count as text in 1024-based units.
 */
namespace BellaTro.Explore.API.Helpers
{
    public class BytesFormatter
    {
        static readonly string[] SizeUnits = { "bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };

        public static string ToString(long fileSizeBytes, int numDecimals = 1)
        {
            if (fileSizeBytes < 0)
            {
                return "-" + ToString(-fileSizeBytes, numDecimals);
            }

            int mag = 0;

            decimal u = fileSizeBytes;

            // The test uses 1000 and the rounded value, so 1000 bytes prints "1.0 KB" and 1048575
            // bytes (1023.999 KB, rounding to 1024.0) prints "1.0 MB".
            while (Math.Round(u, numDecimals) >= 1000) 
            {
                u /= 1024;
                mag++;
            }

            return string.Format("{0:n" + numDecimals.ToString() + "} {1}", u, SizeUnits[mag]);
        }
    }
}
