/*
 * Flattens the blocks of several worksheets into one list, keeping worksheet order and block order
 * within each worksheet. Count and ToString report the total across all worksheets.
 */
using BellaTro.RiskFinder.Analysis.Implementation;
using System.Collections;

namespace BellaTro.RiskFinder.Analysis.Model
{
	public class BlockCollection : IEnumerable<Block>
	{
		readonly List<Block> _blocks;

		public int Count => _blocks.Count;

		public BlockCollection(IEnumerable<WorksheetBlocks> worksheetBlocks)
		{
			_blocks = new List<Block>();
			foreach (var wb in worksheetBlocks)
			{
				_blocks.AddRange(wb);
			}
		}

		public IEnumerator<Block> GetEnumerator()
		{
			return _blocks.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public override string ToString()
		{
			return $"Count = {Count}";
		}
	}
}
