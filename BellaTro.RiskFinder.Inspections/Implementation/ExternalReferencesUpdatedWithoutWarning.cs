/*
 * Workbook inspection that flags a workbook whose external links are set to update always. Run is
 * a lazy iterator that yields at most one singleton weakness, with fixed texts and the workbook's
 * file name, without directory, as display location.
 */
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;
using Aspose.Cells;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class ExternalReferencesUpdatedWithoutWarning : WorkbookInspection
{
	public override int Id => 9;

	public override string Name => "External References Updated Without Warning";

	public override InspectionCategory Category => InspectionCategory.FileAndSettings;

	public ExternalReferencesUpdatedWithoutWarning(Workbook workbook, ExcelAnalysis analysis)
		: base(workbook, analysis)
	{
	}

	public override IEnumerable<Finding> Run()
	{
		// Both conditions must hold, so an Always setting with no external links in the analysis
		// yields nothing, and so do links under any other setting.
		if (_workbook.Settings.UpdateLinksType == UpdateLinksType.Always && _analysis.ExternalLinks.Count > 0)
		{
			yield return new ExternalReferencesUpdatedWithoutWarningFinding
			{
				InspectionId = Id,
				Level = FindingLevel.Weakness,
				DisplayLocation = Path.GetFileName(_workbook.FileName),
				DescriptionText = GetDescriptionText(),
				LocationText = GetLocationText(),
				ImprovementText = GetImprovementText(),
				IsSingleton = true
			};
		}
	}

	/// <summary>
	/// These text getters return fixed strings and read no workbook state.
	/// </summary>
	private string GetDescriptionText()
	{
		return ExternalReferencesUpdatedWithoutWarningTexts.DescriptionText;
	}

	private string GetLocationText()
	{
		return ExternalReferencesUpdatedWithoutWarningTexts.LocationText;
	}

	private string GetImprovementText()
	{
		return ExternalReferencesUpdatedWithoutWarningTexts.ImprovementText;
	}
}
