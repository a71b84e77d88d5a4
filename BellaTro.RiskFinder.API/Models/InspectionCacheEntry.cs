using System;
using Aspose.Cells;
using BellaTro.RiskFinder.Model;

namespace BellaTro.RiskFinder.API.Models;

/// <summary>
/// Last inspection result kept in the <see cref="Helpers.ResultCache"/>, with the workbook it was made from.
/// </summary>
public class InspectionCacheEntry
{
	public Guid Guid { get; set; }
	public InspectionResult Result { get; set; }
	public Workbook Workbook { get; set; }
}
