/*
 * Sheet visibility states; Visible is the default value.
 */
namespace BellaTro.Explore.Model.Objects;

public enum WorksheetVisibility
{
    Visible,
    Hidden,
    VeryHidden,
}
