/*
 * Summarizes one row or column of a block from its type counts and its formula and style tallies.
 * AssignTypes turns these into a full type, a main type, a main formula and a main style, each
 * tested against MainThreshold.
 */
using System.Collections.Generic;
using System.Linq;
using BellaTro.RiskFinder.Analysis.Implementation;
using static BellaTro.RiskFinder.Analysis.Implementation.BlockAnalysis;

namespace BellaTro.RiskFinder.Analysis.Model
{
	public class BlockSeries
	{
		public int Length { get; set; }

		public BlockOrientation Orientation { get; set; }

		public Dictionary<BlockSeriesType, int> Counts { get; set; }

		public BlockSeriesType CellType { get; set; }

		public BlockSeriesType MainCellType { get; set; }

		public BlockSeriesType DataType { get; set; }

		public BlockSeriesType MainDataType { get; set; }

		public Dictionary<int, int> Formulas { get; set; }

		public Dictionary<int, int> Styles { get; set; }

		public int? MainFormula { get; set; }

		public int? MainStyle { get; set; }

		public BlockSeries(int length, BlockOrientation orientation)
		{
			Length = length;
			Orientation = orientation;
			// Every type in AllTypes starts at zero, so lookups by those keys find an entry.
			Counts = AllTypes.ToDictionary(x => x.Item1, x => 0);
			Formulas = new Dictionary<int, int>();
			Styles = new Dictionary<int, int>();
		}

		public BlockSeries(BlockSeries blockSeries)
		{
			Length = blockSeries.Length;
			Orientation = blockSeries.Orientation;
			// The dictionaries are copied, so later tallies on the copy leave the source series
			// unchanged.
			Counts = new Dictionary<BlockSeriesType, int>(blockSeries.Counts);
			CellType = blockSeries.CellType;
			MainCellType = blockSeries.MainCellType;
			DataType = blockSeries.DataType;
			MainDataType = blockSeries.MainDataType;
			Formulas = new Dictionary<int, int>(blockSeries.Formulas);
			Styles = new Dictionary<int, int>(blockSeries.Styles);
			MainFormula = blockSeries.MainFormula;
			MainStyle = blockSeries.MainStyle;
		}

		public void AssignTypes()
		{
			DetermineMainType(DataTypes, out var dataType, out var mainDataType);
			DetermineMainType(CellTypes, out var cellType, out var mainCellType);
			DataType = dataType;
			CellType = cellType;
			MainDataType = mainDataType;
			MainCellType = mainCellType;

			MainFormula = DetermineMainValue(Formulas);
			MainStyle = DetermineMainValue(Styles);
		}

		// Finds the most occuring block series type in this series as the main type.
		// Returns 'Mixed' as the main type when no type occurs in at least 80% of the non-empty cells.
		// Returns 'Mixed' as the full type when there isn't a single block type that occurs in all the non-empty cells of the series.
		void DetermineMainType(IEnumerable<BlockSeriesType> types, out BlockSeriesType fullType, out BlockSeriesType mainType)
		{
			// If every count is zero the loop never updates, and both outputs stay Mixed.
			fullType = BlockSeriesType.Mixed;
			mainType = BlockSeriesType.Mixed;

			var maxOccurences = 0;
			foreach (var type in types)
			{
				// Only a strictly larger count takes the lead, so ties go to the earlier type.
				// With a threshold of 0.8, a series of 10 non-empty cells holding 9 of type A and
				// 1 of type B gets main type A and full type Mixed.
				if (Counts[type] > maxOccurences)
				{
					maxOccurences = Counts[type];
					if ((float) maxOccurences / Counts[BlockSeriesType.NonEmpty] >= MainThreshold)
						mainType = type;
					if (maxOccurences == Counts[BlockSeriesType.NonEmpty])
					{
						fullType = type;
						return;
					}
				}
			}
		}

		int? DetermineMainValue(Dictionary<int, int> values)
		{
			if (values.Count == 0)
				return null;

			// The ordering is stable, so among equal counts the first entry enumerated is picked.
			// Styles {3: 8, 5: 2} give 8 / 10 = 0.8, so key 3 is returned only if MainThreshold is
			// at most 0.8.
			var x = values.OrderByDescending(x => x.Value).First();
			var total = values.Sum(x => x.Value);
			return x.Value / (float) total >= MainThreshold ? x.Key : null;
		}

		/// <summary>
		/// Divides by the whole length, empty cells included, unlike DetermineMainType, which
		/// divides by the non-empty count.
		/// </summary>
		public float GetFraction(BlockSeriesType type) => Counts[type] / (float) Length;
	}
}
