/*
 * Holds a parsed module's comments, procedures and error-handling flag.
 */
namespace BellaTro.RiskFinder.Analysis.Model;

public class VbaModuleInfo
{
    public List<VbaComment> Comments { get; set; }
    public bool HasErrorHandling { get; set; }
    public List<VbaProcedure> Procedures { get; set; }
}
