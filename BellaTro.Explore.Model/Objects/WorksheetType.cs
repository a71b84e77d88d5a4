/*
 * Kinds of sheet a Worksheet can be; Worksheet is the default.
 */
namespace BellaTro.Explore.Model.Objects;

public enum WorksheetType
{
    Worksheet,
    Chart,
    Dialog,
    Macro
}
