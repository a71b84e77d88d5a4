using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Utility;

namespace BellaTro.RiskFinder.Inspections.Helpers
{
	public class InspectionHelper
	{
		/// <summary>
		///  Efficiently group multiple cell results by their locations.
		///  Multiple cell results could've been created, which mean one location is mapped by multiple cell results (via a multi lookup).
		///  However, we want to efficiently go through that, while only checking each cell one, while making sure the locations point to the same MultiLookup.
		///  At the end, multiple ranges are grouped.
		///  Each one will contain a list (which might contain 1, or more) of cell results. This is a shared reference between those ranges.
		/// </summary>
		public static MultiLookup<CellRange, T> GroupCellResults<T>(IEnumerable<T> cellResults) where T : ICellResult
		{
			var groupedResults = new MultiLookup<CellRange, T>();
			var results = new MultiLookup<CellRange, T>(cellResults, x => x.Location);
			// Each non-overlapping range is visited once, in start-row order, and collects the
			// results of every cell inside it. Results whose locations overlap therefore end up
			// under shared ranges.
			foreach (var range in results.Keys.GetNonOverlappingRanges().OrderBy(x => x.StartRow))
				foreach (var cellResult in range.GetAllCells().SelectMany(cell => results[cell]))
					groupedResults.Add(range, cellResult);
			return groupedResults;
		}
	}
}
