/*
 * Kinds of data validation a DataValidationRule can apply; AnyValue is the default.
 */
namespace BellaTro.Explore.Model.Objects;

public enum DataValidationType
{
    AnyValue,
    WholeNumber,
    Decimal,
    List,
    Date,
    Time,
    TextLength,
    Custom,
}
