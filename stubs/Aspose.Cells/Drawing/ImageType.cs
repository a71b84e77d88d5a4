// Replacement for Aspose.Cells (a commercial library that cannot be had here): picture and image formats.
namespace Aspose.Cells.Drawing
{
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
        Offx,
        WebP,
    }
}
