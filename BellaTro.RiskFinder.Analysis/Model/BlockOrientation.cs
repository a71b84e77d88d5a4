/*
 * Defines three orientation values: Horizontal, Vertical and Uniform.
 */
namespace BellaTro.RiskFinder.Analysis.Model
{
    public enum BlockOrientation
    {
        Horizontal,
        Vertical,
        Uniform
    }
}
