/*
 * Kinds of query a Query can be; Formula is the default.
 */
namespace BellaTro.Explore.Model.Objects;

public enum QueryType
{
    Formula,
    Function,
    Parameter
}
