/*
 * Workbook-level VBA check that produces at most one Observation finding when no VBA module that
 * contains procedures handles errors. The per-module HasErrorHandling flag and procedure lists
 * come from the prior analysis. This class only combines them and fills in the finding texts, and
 * the improvement text holds a link that opens the VBA project.
 */
using System.Collections.Generic;
using System.Linq;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class VbaMissingErrorHandling : VbaInspection
{
    public override int Id => 118;
    public override string Name => "Missing Error Handling";
    public override InspectionCategory Category => InspectionCategory.VbaIssues;

    public VbaMissingErrorHandling(Aspose.Cells.Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public override IEnumerable<Finding> Run()
    {
        // Without any VBA modules nothing is reported.
        if (_analysis.VbaModules.Values.Count > 0)
        {
            // Modules without procedures are ignored, and the bool is true only when every
            // remaining module lacks error handling. If no module has procedures, All over the
            // empty sequence is true, so the finding is still produced.
            var modulesWithoutErrorHandling = _analysis.VbaModules.Values.Where(x => x.Procedures.Count > 0)
                .All(x => !x.HasErrorHandling);

            if (modulesWithoutErrorHandling)
            {
                yield return new VbaMissingErrorHandlingFinding
                {
                    InspectionId = Id,
                    Level = GetFindingLevel(),
                    DescriptionText = GetDescriptionText(),
                    LocationText = GetLocationText(),
                    ImprovementText = GetImprovementText(),
                    IsSingleton = true
                };
            }
        }
    }

    private FindingLevel GetFindingLevel()
    {
        return FindingLevel.Observation;
    }

    private string GetDescriptionText()
    {
        return VbaMissingErrorHandlingTexts.DescriptionText;
    }

    private string GetLocationText()
    {
        return VbaMissingErrorHandlingTexts.LocationText;
    }

    private string GetImprovementText()
    {
        // The double-brace placeholder is replaced by a rendered link labelled "VBA Project".
        return VbaMissingErrorHandlingTexts.ImprovementText
            .Replace("{{OpenVbaProjectButton}}",
                RalbevelLink.OpenVba(_workbook).ToString("VBA Project", true)
            );
    }
}
