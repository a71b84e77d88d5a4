/*
 * Reports VBA procedures longer than a line threshold, with one finding for each such procedure
 * and a higher severity above a second threshold. Run walks every analysed module, keeps
 * procedures whose LineCount exceeds the lower limit, and copies module and procedure data into
 * each finding. The location text names the procedure's kind, name and length. It also embeds a
 * link that opens the VBA editor on the procedure's start and end lines.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class VbaLongSubOrFunction(Workbook workbook, ExcelAnalysis analysis) : VbaInspection(workbook, analysis)
{
    /// <summary>
    /// The two limits give three bands: up to 50 lines gives no finding, 51 to 80 gives Weakness,
    /// and more than 80 gives Risk.
    /// </summary>
    private const int VbaProcedureLineCountRisk = 80;

    private const int VbaProcedureLineCountWeakness = 50;
    public override int Id => 116;

    public override string Name => "Long Sub or Function";

    public override InspectionCategory Category => InspectionCategory.VbaIssues;

    public override IEnumerable<Finding> Run()
    {
        foreach ((var module, var moduleInfo) in _analysis.VbaModules)
        {
            foreach (var vbaProcedure in moduleInfo.Procedures.Where(x => x.LineCount > VbaProcedureLineCountWeakness))
            {
                yield return new VbaLongSubOrFunctionFinding
                {
                    InspectionId = Id,
                    Level = GetFindingLevel(vbaProcedure.LineCount),
                    DescriptionText = GetDescriptionText(),
                    LocationText = GetLocationText(vbaProcedure, module),
                    ImprovementText = GetImprovementText(),
                    ModuleName = module.Name,
                    ModuleType = module.Type,
                    ProcedureName = vbaProcedure.Name,
                    ProcedureType = vbaProcedure.Type,
                    Location = vbaProcedure.Location,
                    LineCount = vbaProcedure.LineCount
                };
            }
        }
    }

    private FindingLevel GetFindingLevel(int lineCount)
    {
        // The upper limit is inclusive: exactly 80 lines is Weakness and 81 is Risk. A 50-line
        // procedure never reaches this point, because Run filters with a strict greater-than.
        return lineCount <= VbaProcedureLineCountRisk ? FindingLevel.Weakness : FindingLevel.Risk;
    }

    private string GetDescriptionText()
    {
        return VbaLongSubOrFunctionTexts.DescriptionText;
    }

    private string GetLocationText(VbaProcedure procedure, VbaModule module)
    {
        // {SubOrFunction} takes the enum member name of the procedure type as written, and
        // {LineCount} takes the same count that set the level.
        return VbaLongSubOrFunctionTexts.LocationText
            .Replace("{SubOrFunction}", procedure.Type.ToString())
            .Replace("{VbaSubName}", procedure.Name)
            .Replace("{LineCount}", procedure.LineCount.ToString())
            .Replace("{{VbaSubLink}}", RalbevelLink.OpenVba(_workbook, module.Name, procedure.Location.StartLine, procedure.Location.EndLine).ToString());
    }

    private string GetImprovementText()
    {
        return VbaLongSubOrFunctionTexts.ImprovementText;
    }
}
