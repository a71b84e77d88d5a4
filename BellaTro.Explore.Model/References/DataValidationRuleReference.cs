/*
 * Links a data validation rule to any analysed object, serialized as Ids.
 */
using BellaTro.Explore.Model.Objects;

namespace BellaTro.Explore.Model.References;

public class DataValidationRuleReference : Reference<DataValidationRule, IExcelObject>;
