/*
 * Flags a VBA code base as non-modular when a single module holds at least 90% of all VBA lines
 * and has more than 100 lines itself. It then produces one Risk finding naming that module. Line
 * counts come from the analysed module keys, and the module's name is also placed in the
 * improvement text.
 */
using System.Collections.Generic;
using System.Linq;
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class VbaNonModularCodeBase : VbaInspection
{
    /// <summary>
    /// Share of the total line count a module must reach.
    /// </summary>
    private const float CodeLineThreshold = 0.90f;
    /// <summary>
    /// This is a strict lower bound, so a module of exactly 100 lines is never flagged.
    /// </summary>
    private const int MinimumLineCount = 100;
    
    public override int Id => 117;
    public override string Name => "Non Modular Code Base";
    public override InspectionCategory Category => InspectionCategory.VbaIssues;

    public VbaNonModularCodeBase(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
    {
    }

    public override IEnumerable<Finding> Run()
    {
        var totalLineCount = _analysis.VbaModules.Keys.Sum(x => x.LineCount);

        // Example: modules of 460 and 40 lines give a total of 500 and a bar of 450, so the
        // 460-line module is reported. Two modules cannot both reach 90% of a positive total, so
        // at most one module can qualify. With no modules the total is 0 and nothing passes the
        // 100-line bound.
        var monolithicModule =
            _analysis.VbaModules.Keys.FirstOrDefault(x => x.LineCount >= totalLineCount * CodeLineThreshold && x.LineCount > MinimumLineCount);

        if (monolithicModule is not null)
        {
            yield return new VbaNonModularCodeBaseFinding
            {
                InspectionId = Id,
                Level = GetFindingLevel(),
                DescriptionText = GetDescriptionText(),
                LocationText = GetLocationText(),
                ImprovementText = GetImprovementText(monolithicModule),
                ModuleName = monolithicModule.Name,
                ModuleType = monolithicModule.Type,
                IsSingleton = true
            };
        }
    }

    private FindingLevel GetFindingLevel()
    {
        return FindingLevel.Risk;
    }

    private string GetDescriptionText()
    {
        return VbaNonModularCodeBaseTexts.DescriptionText;
    }

    private string GetLocationText()
    {
        return VbaNonModularCodeBaseTexts.LocationText;
    }

    private string GetImprovementText(VbaModule module)
    {
        return VbaNonModularCodeBaseTexts.ImprovementText
            .Replace("{ModuleName}", module.Name);
    }
}
