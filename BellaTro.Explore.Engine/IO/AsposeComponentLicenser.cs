/*
 * Loads the Aspose.Cells license from a local license file.
 */
using Aspose.Cells;

namespace BellaTro.Explore.Engine.IO;

internal static class AsposeComponentLicenser
{
    public static void SetValidKey()
    {
        new License().SetLicense("Aspose.Cells.NET.lic");
    }
}
