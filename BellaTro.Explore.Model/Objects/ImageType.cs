/*
 * Image formats a Picture can report; Unknown is the default.
 */
namespace BellaTro.Explore.Model.Objects;

public enum ImageType
{
    Unknown,
    Emf,
    Wmf,
    Pict,
    Jpeg,
    Png,
    Bmp,
    Gif,
    Tiff,
    Svg,
}
