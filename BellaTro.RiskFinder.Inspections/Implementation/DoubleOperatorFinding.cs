/*
 * Formula finding that also carries the reported operator runs, such as "+-".
 */
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class DoubleOperatorFinding : FormulaFinding
{
    public List<string> Operators { get; set; }
}
