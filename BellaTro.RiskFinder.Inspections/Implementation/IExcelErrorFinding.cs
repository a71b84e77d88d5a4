/*
 * Describes an error finding solely by a settable ErrorType string.
 */
namespace BellaTro.RiskFinder.Inspections.Implementation {
    public interface IExcelErrorFinding {
        public string ErrorType { get; set; }
    }
}
