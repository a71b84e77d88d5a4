/*
 * Pairs optional cell information with an optional list of its unique formulas.
 */
using System.Collections.Generic;
using BellaTro.Explore.Model.Objects;

namespace BellaTro.Explore.Engine.DTO;

public class CellDetails
{
  public CellInfo? CellInfo { get; set; }

  public List<UniqueFormula>? UniqueFormulas { get; set; }
}
