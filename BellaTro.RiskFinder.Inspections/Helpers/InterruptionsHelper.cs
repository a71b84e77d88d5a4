using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;

namespace BellaTro.RiskFinder.Inspections.Helpers;

public static class InterruptionsHelper
{
	/// <summary>
	/// Helper to decide whether an inspection should be skipped based on the orientation of a block. 
	/// </summary>
	/// <param name="formulaRange">The formula range being inspected.</param>
	/// <param name="interruptedRanges">The ranges of the block that interrupt the formula range being inspected.</param>
	/// <param name="block">The block being inspected.</param>
	/// <returns>Whether the inspection should be skipped or not.</returns>
	public static bool SkipByOrientation(CellRange formulaRange, List<CellRange> interruptedRanges, Block? block)
	{
		// No block means never skip. Skip when the formula range runs across the block's
		// direction. Also skip when it is uniform and every interruption spans its full width
		// (horizontal block) or height (vertical block); an empty interruption list passes that
		// All check.
		switch (block?.Orientation)
		{
			case BlockOrientation.Horizontal when formulaRange.IsVerticalRange():
			case BlockOrientation.Horizontal when formulaRange.IsUniformRange() &&
			                                      interruptedRanges.All(x => x.IsHorizontalRange() && x.ColumnCount == formulaRange.ColumnCount):
			case BlockOrientation.Vertical when formulaRange.IsHorizontalRange():
			case BlockOrientation.Vertical when formulaRange.IsUniformRange() &&
			                                     interruptedRanges.All(x => x.IsVerticalRange() && x.RowCount == formulaRange.RowCount):
				return true;
			default:
				return false;
		}
	}
}
