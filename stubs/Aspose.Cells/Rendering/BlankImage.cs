// Replacement for Aspose.Cells (a commercial library that cannot be had here): the blank PNG that the rendering
// stand-ins write, made with SixLabors.ImageSharp (already brought in by NPOI).
using System;
using System.IO;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Metadata;
using SixLabors.ImageSharp.PixelFormats;

namespace Aspose.Cells.Rendering
{
    internal static class BlankImage
    {
        /// <summary>Writes a white PNG of the given size in pixels, tagged with the given resolution (dots per inch).</summary>
        internal static void WritePng(Stream stream, int width, int height, double horizontalDpi = 96, double verticalDpi = 96)
        {
            using var image = new Image<Rgba32>(Math.Max(1, width), Math.Max(1, height), new Rgba32(255, 255, 255, 255));
            image.Metadata.ResolutionUnits = PixelResolutionUnit.PixelsPerInch;
            image.Metadata.HorizontalResolution = horizontalDpi;
            image.Metadata.VerticalResolution = verticalDpi;
            image.SaveAsPng(stream);
        }

        /// <summary>Writes the picture bytes as PNG when ImageSharp can decode them; returns false otherwise.</summary>
        internal static bool TryWriteAsPng(byte[] data, Stream stream)
        {
            if (data == null || data.Length == 0)
            {
                return false;
            }
            try
            {
                using var image = Image.Load(data);
                image.SaveAsPng(stream);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
