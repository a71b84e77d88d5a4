/*
 * Finding types that carry an Excel error, one per place it can sit: cell, formula, chart,
 * conditional format, data validation, defined name and picture. Each extends its matching base
 * finding and implements IExcelErrorFinding through an ErrorType string, and only the cell and
 * formula types add an ErrorCount.
 */
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class ExcelErrorCellFinding : CellFinding, IExcelErrorFinding
{
	public string ErrorType { get; set; }

	public int ErrorCount { get; set; }
}

public class ExcelErrorFormulaFinding : FormulaFinding, IExcelErrorFinding
{
	public string ErrorType { get; set; }

	public int ErrorCount { get; set; }

	/// <summary>
	/// Has no initializer, so it stays null unless a caller sets it.
	/// </summary>
	public List<CellRange> FormulaRanges { get; set; }
}

public class ExcelErrorChartFinding : ChartFinding, IExcelErrorFinding
{
	public string ErrorType { get; set; }
}

public class ExcelErrorConditionalFormatFinding : ConditionalFormatFinding, IExcelErrorFinding
{
	public string ErrorType { get; set; }
}

public class ExcelErrorDataValidationFinding : DataValidationFinding, IExcelErrorFinding
{
	public string ErrorType { get; set; }
}

public class ExcelErrorDefinedNameFinding : DefinedNameFinding, IExcelErrorFinding
{
	public string ErrorType { get; set; }
}

public class ExcelErrorPictureFinding : PictureFinding, IExcelErrorFinding
{
	public string ErrorType { get; set; }
}
