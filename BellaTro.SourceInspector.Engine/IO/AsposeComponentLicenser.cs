/*
 * Applies the Aspose.Cells license from the file named "Aspose.Cells.NET.lic".
 */
using Aspose.Cells;
namespace BellaTro.SourceInspector.Engine.IO;

internal static class AsposeComponentLicenser
{
    public static void SetValidKey()
    {
        var license = new License();
        license.SetLicense("Aspose.Cells.NET.lic");
    }
}
