/*
 * Applies the Aspose.Cells license read from the Aspose.Cells.NET.lic file.
 */
namespace BellaTro.RiskFinder.Engine.IO;

internal static class AsposeComponentLicenser
{
    public static void SetValidKey()
    {
        new Aspose.Cells.License().SetLicense("Aspose.Cells.NET.lic");
    }
}
