/*
 * Names a category and lists the integer ids of its inspections.
 */
using System.Collections.Generic;

namespace BellaTro.RiskFinder.Model.Categories;

public class Category
{
	public int Id { get; set; }
	public string Name { get; set; }
	public List<int> Inspections { get; set; }
}
