/*
 * Holds a sheet name and tab color as mutable values, with default reference equality.
 */
namespace BellaTro.SourceInspector.Model.Objects;

public class Worksheet
{
    public string Name { get; set; }

    public string TabColor { get; set; }

    public Worksheet(string name, string tabColor)
    {
        Name = name;
        TabColor = tabColor;
    }
}
