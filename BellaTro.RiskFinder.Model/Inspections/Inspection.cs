/*
 * Names an inspection and records its category as an integer.
 */
namespace BellaTro.RiskFinder.Model.Inspections;

public class Inspection
{
	public int Id { get; set; }
	public int Category { get; set; }
	public string Name { get; set; }
}
