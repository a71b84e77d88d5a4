/*
 * Maps each model object kind to the worksheet name it belongs to; a Worksheet gives its own name,
 * and any unlisted type yields null.
 */
using BellaTro.Explore.Model.Objects;

namespace BellaTro.Explore.Engine.Extensions;

public static class ModelExtensions
{
  public static string? GetWorksheet(this IExcelObject i)
  {
    return i switch
    {
      Chart c => c.Worksheet,
      ConditionalFormatRule r => r.Worksheet,
      DataValidationRule r => r.Worksheet,
      DefinedName n => n.Worksheet,
      Picture p => p.Worksheet,
      PivotTable t => t.Worksheet,
      Table t => t.Worksheet,
      UniqueFormula f => f.Worksheet,
      VbaModule m => m.Worksheet,
      Worksheet w => w.Name,
      _ => null
    };
  }
}
