/*
 * Groups the model objects a reference can point to, one list per kind, with worksheets held in a
 * string-keyed dictionary.
 */
using System.Collections.Generic;
using BellaTro.Explore.Model.Objects;

namespace BellaTro.Explore.Engine.DTO;

public class ReferenceObjects
{
  /// <summary>
  /// Only this collection is declared nullable; the other lists are non-nullable.
  /// </summary>
  public List<Connection>? Connections { get; set; }

  public List<DefinedName> DefinedNames { get; set; }

  public List<ExternalSource> ExternalSources { get; set; }

  public List<Query> Queries { get; set; }

  public List<Table> Tables { get; set; }

  public List<PivotTable> PivotTables { get; set; }

  public Dictionary<string, Worksheet> Worksheets { get; set; }
}
