/*
 * Finds VBA procedures that look like recorder output by scanning each module's comments for a
 * header such as "' Macro1 Macro". It then locates the procedure whose source range contains that
 * comment. Each match yields a Risk finding with fixed texts, carrying the module and procedure
 * names and types and the procedure's location.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class VbaRecordedMacro : VbaInspection
{
    public override int Id => 114;
    public override string Name => "Recorded Macro";
    public override InspectionCategory Category => InspectionCategory.VbaIssues;

    public VbaRecordedMacro(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public override IEnumerable<Finding> Run()
    {
        foreach (var (module, moduleInfo) in _analysis.VbaModules)
        {
            // Regex.IsMatch is unanchored, so the pattern may sit anywhere in the comment text; at
            // least one digit is required, so "' Macro Macro" does not match.
            foreach (var comment in moduleInfo.Comments.Where(x => Regex.IsMatch(x.Text, "' Macro[0-9]+ Macro")))
            {
                // The first procedure whose location contains the comment's location is taken as
                // its owner.
                var procedure = moduleInfo.Procedures
                    .FirstOrDefault(x => x.Location.Contains(comment.Location));

                // Comments outside every procedure are skipped. Each matching comment gives its
                // own finding, so two such comments in one procedure yield two findings.
                if (procedure is not null)
                {
                    yield return new VbaRecordedMacroFinding
                    {
                        InspectionId = Id,
                        Level = GetFindingLevel(),
                        DescriptionText = GetDescriptionText(),
                        LocationText = GetLocationText(),
                        ImprovementText = GetImprovementText(),
                        ModuleName = module.Name,
                        ModuleType = module.Type,
                        ProcedureName = procedure.Name,
                        ProcedureType = procedure.Type,
                        Location = procedure.Location
                    };
                }
            }
        }
    }

    private FindingLevel GetFindingLevel()
    {
        return FindingLevel.Risk;
    }

    private string GetDescriptionText()
    {
        return VbaRecordedMacroTexts.DescriptionText;
    }

    private string GetLocationText()
    {
        return VbaRecordedMacroTexts.LocationText;
    }

    private string GetImprovementText()
    {
        return VbaRecordedMacroTexts.ImprovementText;
    }
}
