/*
 * Collects every picture on every worksheet into a lookup keyed by worksheet name, converting each
 * Aspose picture into the model's Picture with its range, size, image type, source and raw bytes.
 * Conversion is done by static helpers that read only the picture itself. The first picture that
 * fails stops the whole collection, after its worksheet and picture names are attached to the
 * exception.
 */
using System;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using BellaTro.Explore.Engine.Extensions;
using BellaTro.Explore.Engine.Utility;
using BellaTro.Explore.Model.Objects;
using Workbook = Aspose.Cells.Workbook;
using Worksheet = Aspose.Cells.Worksheet;
using Picture = BellaTro.Explore.Model.Objects.Picture;
using ImageType = BellaTro.Explore.Model.Objects.ImageType;

namespace BellaTro.Explore.Engine.Objects;

public class PictureGenerator
{
    private readonly Workbook                _workbook;
    
    public PictureGenerator(Workbook i) => _workbook = i;

    public MultiLookup<string, Picture> GetObjects()
    {
        // A sheet with several pictures gets several entries under the same worksheet name key.
        MultiLookup<string, Picture> objects = new MultiLookup<string, Picture>();
            
        foreach (Worksheet worksheet in _workbook.Worksheets)
        {
            foreach (Aspose.Cells.Drawing.Picture picture in worksheet.Pictures)
            {
                try
                {
                    objects.Add(worksheet.Name, GeneratePicture(picture, worksheet.Name));
                }
                catch (Exception e)
                {
                    // The message reads as "Sheet1!Logo" to identify the picture, and "throw;"
                    // keeps the original stack trace.
                    e.Data["ErrorMessage"] = $"Error at picture {worksheet.Name}!{picture.Name}";
                    throw;
                }
            }
        }

        return objects;
    }

    /// <summary>
    /// The p argument is the worksheet name, stored on the picture because the lookup key alone
    /// does not travel with it.
    /// </summary>
    private static Picture GeneratePicture(Aspose.Cells.Drawing.Picture i, string p)
    {
        return new Picture
        {
            Worksheet     = p,
            CellRange     = i.GetCellRange(),
            Name          = i.Name,
            ImageType     = GetPictureType(i),
            HeightCm      = i.HeightCM,
            WidthCm       = i.WidthCM,
            Source        = GetPictureSource(i),
            Bytes         = i.GetBytes()
        };
    }

    /// <summary>
    /// Offx and WebP have no model counterpart and become Unknown. Any value not listed throws
    /// ArgumentOutOfRangeException, which GetObjects annotates and rethrows.
    /// </summary>
    private static ImageType GetPictureType(Aspose.Cells.Drawing.Picture i)
    {
        return i.ImageType switch
               {
                   Aspose.Cells.Drawing.ImageType.Unknown      => ImageType.Unknown,
                   Aspose.Cells.Drawing.ImageType.Emf          => ImageType.Emf,
                   Aspose.Cells.Drawing.ImageType.Wmf          => ImageType.Wmf,
                   Aspose.Cells.Drawing.ImageType.Pict         => ImageType.Pict,
                   Aspose.Cells.Drawing.ImageType.Jpeg         => ImageType.Jpeg,
                   Aspose.Cells.Drawing.ImageType.Png          => ImageType.Png,
                   Aspose.Cells.Drawing.ImageType.Bmp          => ImageType.Bmp,
                   Aspose.Cells.Drawing.ImageType.Gif          => ImageType.Gif,
                   Aspose.Cells.Drawing.ImageType.Tiff         => ImageType.Tiff,
                   Aspose.Cells.Drawing.ImageType.Svg          => ImageType.Svg,
                   Aspose.Cells.Drawing.ImageType.Offx         => ImageType.Unknown,
                   Aspose.Cells.Drawing.ImageType.WebP         => ImageType.Unknown,
                   _ => throw new ArgumentOutOfRangeException(nameof(i.ImageType), i.ImageType, "Unknown picture type")
               };
    }

    /// <summary>
    /// Prefers SourceFullName and falls back to Formula only when it is null.
    /// </summary>
    private static string GetPictureSource(Aspose.Cells.Drawing.Picture i)
    {
        return i.SourceFullName ?? i.Formula;
    }
}
