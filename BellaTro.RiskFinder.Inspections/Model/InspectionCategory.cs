/*
 * Lists the categories that inspections are grouped under, numbered from zero in declaration
 * order.
 */
using Microsoft.Extensions.Logging;


namespace BellaTro.RiskFinder.Inspections.Model;

public enum InspectionCategory {
    /// <summary>
    /// The explicit zero anchors the implicit numbering that follows, which makes VbaIssues 10.
    /// Inserting or reordering members shifts every later value.
    /// </summary>
    ExcelErrors = 0,

    UnreliableCalculations,

    ReferenceIssues,

    FormulaInterruptions,

    Complexity,

    VulnerableFormulas,

    DataIssues,

    ExternalReferences,

    HiddenInformation,

    FileAndSettings,

    VbaIssues,
}
