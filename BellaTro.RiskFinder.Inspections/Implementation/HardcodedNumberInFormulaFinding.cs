/*
 * Carries the distinct numbers one formula contained, on top of formula finding data.
 */
using BellaTro.RiskFinder.Model.Findings;
namespace BellaTro.RiskFinder.Inspections.Implementation;
public class HardcodedNumberInFormulaFinding : FormulaFinding
{
    public List<double> Numbers { get; set; }
}
