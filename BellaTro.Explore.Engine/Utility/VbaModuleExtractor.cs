/*
 * Converts an Aspose VBA module into the model's VbaModule. The result holds the code with
 * attribute lines removed, a count of the lines kept, the module kind, and, for worksheet modules,
 * the name of the sheet.
 */
using System.IO;
using System.Text;
using Aspose.Cells;
using BellaTro.Explore.Model.Objects;
using Workbook = Aspose.Cells.Workbook;

namespace BellaTro.Explore.Engine.Utility;

public static class VbaModuleExtractor
{
    public static VbaModule GetVbaModule(Aspose.Cells.Vba.VbaModule module, Workbook workbook)
    {
        var (code, count) = GetVbaCode(module);
        var type = GetModuleType(module);

        // The sheet is found by matching the module name against sheet code names. When no sheet
        // matches, Worksheet stays null, as it does for every other module type.
        return new()
        {
            Code = code,
            LineCount = count,
            Name = module.Name,
            Type = type,
            Worksheet = type == VbaModuleType.Worksheet ? workbook.Worksheets.GetSheetByCodeName(module.Name)?.Name : null
        };
    }

    private static (string, int) GetVbaCode(Aspose.Cells.Vba.VbaModule module)
    {
        using StringReader sr = new(module.Codes);
        StringBuilder sb = new();
        int count = 0;
        string line;
        while ((line = sr.ReadLine()) != null)
        {
            // Lines starting with "Attribute " are skipped and not counted, and the rest are
            // joined with '\n'. So "Attribute x", "Sub A()", "End Sub" give "Sub A()\nEnd Sub" and
            // a count of 2.
            if (line.StartsWith("Attribute "))
            {
                continue;
            }

            if (count != 0)
            {
                sb.Append('\n');
            }

            sb.Append(line);
            count++;
        }

        return (sb.ToString(), count);
    }

    private static VbaModuleType GetModuleType(Aspose.Cells.Vba.VbaModule module)
    {
        // Reads the raw Codes, which still hold the attribute lines. A Document module carrying
        // this VB_Base value is the workbook module and any other is a worksheet, while unlisted
        // types fall back to Module.
        return module.Type switch
        {
            Aspose.Cells.Vba.VbaModuleType.Procedural => VbaModuleType.Module,
            Aspose.Cells.Vba.VbaModuleType.Document => module.Codes.Contains("Attribute VB_Base = \"0{00020819-0000-0000-C000-000000000046}\"") ? VbaModuleType.Workbook : VbaModuleType.Worksheet,
            Aspose.Cells.Vba.VbaModuleType.Class => VbaModuleType.Class,
            Aspose.Cells.Vba.VbaModuleType.Designer => VbaModuleType.UserForm,
            _ => VbaModuleType.Module
        };
    }
}
