/*
 * Collects the VBA modules of a loaded workbook as model VbaModule records, using
 * VbaModuleExtractor for each module. Modules whose extracted code is null or empty are dropped. A
 * workbook without a VBA project gives an empty list, and a failing module is tagged with its name
 * under ErrorMessage and rethrown.
 */
using Aspose.Cells;
using BellaTro.Explore.Engine.Utility;
using BellaTro.Explore.Model.Objects;

namespace BellaTro.Explore.Engine.Objects;

public class VbaModuleGenerator
{
    private readonly Aspose.Cells.Workbook _workbook;

    public VbaModuleGenerator(Aspose.Cells.Workbook workbook)
    {
        _workbook = workbook;
    }

    public List<VbaModule> GetObjects()
    {
        var vbaModules = new List<VbaModule>();
        if (_workbook.VbaProject == null)
            return vbaModules;

        foreach (var module in _workbook.VbaProject.Modules)
        {
            try
            {
                var result = VbaModuleExtractor.GetVbaModule(module, _workbook);

                if (!string.IsNullOrEmpty(result.Code))
                    vbaModules.Add(result);
            }
            catch (Exception e)
            {
                e.Data["ErrorMessage"] = $"Error at VBA module {module.Name}";
                throw;
            }
        }
        
        return vbaModules;
    }
}
