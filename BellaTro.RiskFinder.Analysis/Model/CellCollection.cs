/*
 * Aggregates per-worksheet cell classification maps into workbook-wide totals and flat lists of
 * flagged ranges. The constructor reads the same classification keys from every worksheet
 * dictionary. It sums cell counts into the count properties and concatenates range lists into the
 * issue properties. The six sensitive-data classifications are folded into one SensitiveData list.
 * The properties are assigned only in the constructor.
 */
using System.Linq;

namespace BellaTro.RiskFinder.Analysis.Model
{
	public class CellCollection
	{
		public int TotalCellCount { get; }
		public int DataCellCount { get; }
		public int FormulaCellCount { get; }
		public int NumberCellCount { get; }
		public int TextCellCount { get; }
		public int DateTimeCellCount { get; }
		public int BooleanCellCount { get; }
		public int ErrorCellCount { get; }

		public List<CellRange> CellError { get; }
		public List<CellRange> HiddenFormula { get; }
		public List<CellRange> InvisibleCellConditionalFormat { get; }
		public List<CellRange> InvisibleCellMatchingColors { get; }
		public List<CellRange> InvisibleCellNumberFormat { get; }
		public List<CellRange> UnlockedFormula { get; }
		public List<CellRange> PivotTable { get; }
		public List<CellRange> SensitiveData { get; }
		public List<CellRange> UnnecessarySpace { get; }

		/// <summary>
		/// Every dictionary must contain each classification key used below, or the indexer throws
		/// KeyNotFoundException.
		/// </summary>
		public CellCollection(IEnumerable<Dictionary<CellClassification, CellRangeMap>> cellsPerWorksheet)
		{
			// Materializing the input once keeps it from being enumerated again for each sum and
			// for the range loop below.
			var cellsPerWorksheetArray = cellsPerWorksheet.ToList();
			// The total counts only non-empty cells, not every cell in the used area.
			TotalCellCount = cellsPerWorksheetArray.Sum(cells => cells[CellClassification.NonEmpty].CellCount);
			DataCellCount = cellsPerWorksheetArray.Sum(cells => cells[CellClassification.Data].CellCount);
			FormulaCellCount = cellsPerWorksheetArray.Sum(cells => cells[CellClassification.Formula].CellCount);
			NumberCellCount = cellsPerWorksheetArray.Sum(cells => cells[CellClassification.Number].CellCount);
			TextCellCount = cellsPerWorksheetArray.Sum(cells => cells[CellClassification.Text].CellCount);
			DateTimeCellCount = cellsPerWorksheetArray.Sum(cells => cells[CellClassification.DateTime].CellCount);
			BooleanCellCount = cellsPerWorksheetArray.Sum(cells => cells[CellClassification.Boolean].CellCount);
			ErrorCellCount = cellsPerWorksheetArray.Sum(cells => cells[CellClassification.Error].CellCount);

			CellError = new List<CellRange>();
			HiddenFormula = new List<CellRange>();
			InvisibleCellConditionalFormat = new List<CellRange>();
			InvisibleCellMatchingColors = new List<CellRange>();
			InvisibleCellNumberFormat = new List<CellRange>();
			UnlockedFormula = new List<CellRange>();
			PivotTable = new List<CellRange>();
			SensitiveData = new List<CellRange>();
			UnnecessarySpace = new List<CellRange>();
			// Ranges are appended worksheet by worksheet in input order. The Error classification
			// feeds both the CellError list here and the ErrorCellCount sum above.
			foreach (var cells in cellsPerWorksheetArray)
			{
				CellError.AddRange(cells[CellClassification.Error].GetCellRanges());
				HiddenFormula.AddRange(cells[CellClassification.HiddenFormula].GetCellRanges());
				InvisibleCellConditionalFormat.AddRange(cells[CellClassification.InvisibleCellConditionalFormat].GetCellRanges());
				InvisibleCellMatchingColors.AddRange(cells[CellClassification.InvisibleCellMatchingColors].GetCellRanges());
				InvisibleCellNumberFormat.AddRange(cells[CellClassification.InvisibleCellNumberFormat].GetCellRanges());
				UnlockedFormula.AddRange(cells[CellClassification.UnlockedFormula].GetCellRanges());
				PivotTable.AddRange(cells[CellClassification.PivotTable].GetCellRanges());
				// The six sensitive-data range lists are gathered into one CellRangeCollection
				// through its collection initializer and then added as a single batch.
				SensitiveData.AddRange(new CellRangeCollection
				{
					cells[CellClassification.SensitiveDataKeyword].GetCellRanges(),
					cells[CellClassification.SensitiveDataCreditcard].GetCellRanges(),
					cells[CellClassification.SensitiveDataDocument].GetCellRanges(),
					cells[CellClassification.SensitiveDataEmail].GetCellRanges(),
					cells[CellClassification.SensitiveDataIban].GetCellRanges(),
					cells[CellClassification.SensitiveDataPhone].GetCellRanges(),
				});
				UnnecessarySpace.AddRange(cells[CellClassification.UnnecessarySpace].GetCellRanges());
			}
		}

		public override string ToString()
		{
			return $"Count = {TotalCellCount}";
		}
	}
}
