/*
 * Cell finding that names a picture, and whose Excel link points to that picture.
 */
namespace BellaTro.RiskFinder.Model.Findings;

public abstract class PictureFinding : CellFinding
{
	public override FindingType Type => FindingType.Picture;
	public override ExcelLinkType LinkToExcel => ExcelLinkType.Picture;

	public string Picture { get; set; }
}
