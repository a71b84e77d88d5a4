/*
 * Workbook inspection that flags a workbook whose external links are set never to update. Run is a
 * lazy iterator, so nothing is checked until its result is enumerated, and it yields at most one
 * singleton weakness with fixed texts and the workbook's file name, without directory, as display
 * location.
 */
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;
using Aspose.Cells;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class ExternalReferencesNeverUpdatedAutomatically : WorkbookInspection
{
	public override int Id => 8;

	public override string Name => "External References Never Updated Automatically";

	public override InspectionCategory Category => InspectionCategory.FileAndSettings;

	public ExternalReferencesNeverUpdatedAutomatically(Workbook workbook, ExcelAnalysis analysis)
		: base(workbook, analysis)
	{
	}

	public override IEnumerable<Finding> Run()
	{
		// Both conditions must hold, so a Never setting with no external links in the analysis
		// yields nothing, and so do links under any other setting.
		if (_workbook.Settings.UpdateLinksType == UpdateLinksType.Never && _analysis.ExternalLinks.Count > 0)
		{
			yield return new ExternalReferencesNeverUpdatedAutomaticallyFinding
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
		return ExternalReferencesNeverUpdatedAutomaticallyTexts.DescriptionText;
	}

	private string GetLocationText()
	{
		return ExternalReferencesNeverUpdatedAutomaticallyTexts.LocationText;
	}

	private string GetImprovementText()
	{
		return ExternalReferencesNeverUpdatedAutomaticallyTexts.ImprovementText;
	}
}
