/*
 * Base for external sources; each subclass must supply the abstract Type.
 */
namespace BellaTro.Explore.Model.Objects;

public abstract class ExternalSource : IExcelObject
{
    public string Id { get; set; } = null!;

    public abstract ExternalSourceType Type { get; }
}
