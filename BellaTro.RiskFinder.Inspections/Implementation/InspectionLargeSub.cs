/*
 * Enumerates workbook component kinds, from Worksheet to StyleSheet, numbered from zero in
 * declaration order.
 */
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public enum LargeSubComponentCategory {
    Worksheet,
    Picture,
    PivotCache,
    EmbeddedObject,
    ExternalLinks,
    DataModel,
    CalculationChain,
    StyleSheet,
}
