/*
 * Kinds of external source; each shown ExternalSource subclass returns one.
 */
namespace BellaTro.Explore.Model.Objects;

public enum ExternalSourceType
{
    Workbook,
    Database,
    File,
    Folder,
    Web
}
