/*
 * Enumerates kinds of surplus spacing; Mixed is its own value, because the enum is not marked as
 * flags.
 */
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public enum UnnecessarySpaceType { StartSpace, EndSpace, MiddleSpaces, MultipleSpaces, Mixed }
