/*
 * Enumerates three result kinds: identifier, Excel name and external source.
 */
namespace BellaTro.Explore.Engine.References;

internal enum PowerQueryVisitorResultType
{
  Identifier,
  ExcelName,
  ExternalSource
}
