namespace BellaTro.RiskFinder.Inspections.Attributes;

/// <summary>
/// Marks a class as the inspection with the given id.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class InspectionAttribute(int id) : Attribute
{
    /// <summary>
    /// AttributeUsage allows only classes and, by default, one Id per class.
    /// </summary>
    public int Id { get; } = id;
}
