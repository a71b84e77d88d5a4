/*
 * Holds the extra data of an unnecessary-spaces cell finding: how many such spaces were found and
 * which UnnecessarySpaceType they are.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Model;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class UnnecessarySpaceFinding : CellFinding
{
    public int UnnecessarySpaceCount { get; set; }

    public UnnecessarySpaceType UnnecessarySpaceType { get; set; }
}
