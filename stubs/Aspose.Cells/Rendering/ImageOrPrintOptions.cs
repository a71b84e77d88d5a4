// Replacement for Aspose.Cells (a commercial library that cannot be had here): the options of an image rendering.
using Aspose.Cells.Drawing;

namespace Aspose.Cells.Rendering
{
    public class ImageOrPrintOptions
    {
        public bool OnePagePerSheet { get; set; }

        public bool OnlyArea { get; set; }

        public ImageType ImageType { get; set; } = ImageType.Png;

        /// <summary>Dots per inch across (96 when not set).</summary>
        public int HorizontalResolution { get; set; } = 96;

        /// <summary>Dots per inch down (96 when not set).</summary>
        public int VerticalResolution { get; set; } = 96;

        public bool IsOptimized { get; set; }
    }
}
