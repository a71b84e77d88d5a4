/*
 * Links a conditional format rule to any analysed object, serialized as Ids.
 */
using BellaTro.Explore.Model.Objects;

namespace BellaTro.Explore.Model.References;

public class ConditionalFormatRuleReference : Reference<ConditionalFormatRule, IExcelObject>;
