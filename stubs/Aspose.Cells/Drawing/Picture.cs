// Replacement for Aspose.Cells (a commercial library that cannot be had here): pictures of a sheet, read from the
// drawing part of an xlsx-family file or from the drawing records of an .xls file (through NPOI), and added
// through NPOI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells.Drawing
{
    public class Picture : Shape
    {
        internal Picture(Worksheet worksheet) : base(worksheet)
        {
        }

        internal Picture(Worksheet worksheet, DrawingItem item) : base(worksheet, item)
        {
        }

        internal Picture(Worksheet worksheet, string name, IClientAnchor anchor) : base(worksheet, name, anchor)
        {
        }

        /// <summary>The image bytes (null when the picture is only linked).</summary>
        public byte[] Data { get; internal set; }

        public ImageType ImageType { get; internal set; }

        /// <summary>The linked cell range of a camera picture, with a leading '=' (null otherwise).</summary>
        public string Formula { get; set; }

        /// <summary>The linked image file (null when the picture is embedded only).</summary>
        public string SourceFullName { get; set; }

        /// <summary>The picture format from the image's content type or file extension.</summary>
        internal static ImageType TypeOf(string contentTypeOrExtension)
        {
            var text = (contentTypeOrExtension ?? "").ToLowerInvariant();
            return text switch
            {
                _ when text.Contains("png") => ImageType.Png,
                _ when text.Contains("jpeg") || text.Contains("jpg") => ImageType.Jpeg,
                _ when text.Contains("gif") => ImageType.Gif,
                _ when text.Contains("bmp") || text.Contains("dib") => ImageType.Bmp,
                _ when text.Contains("tif") => ImageType.Tiff,
                _ when text.Contains("emf") => ImageType.Emf,
                _ when text.Contains("wmf") => ImageType.Wmf,
                _ when text.Contains("pict") => ImageType.Pict,
                _ when text.Contains("svg") => ImageType.Svg,
                _ when text.Contains("webp") => ImageType.WebP,
                _ => ImageType.Unknown,
            };
        }
    }

    public class PictureCollection : ObjectCollection<Picture>
    {
        private readonly Worksheet _worksheet;

        internal PictureCollection(Worksheet worksheet) : base(() => Read(worksheet))
        {
            _worksheet = worksheet;
        }

        /// <summary>
        /// Adds the picture in the stream with its upper left corner at the cell, scaled to the given percentages of
        /// its own size; returns its index.
        /// </summary>
        public int Add(int upperLeftRow, int upperLeftColumn, Stream stream, int widthScale, int heightScale)
        {
            using var memory = new MemoryStream();
            stream.CopyTo(memory);
            var data = memory.ToArray();
            // Only PNG, JPEG, GIF and BMP signatures are told apart here, and any other bytes, EMF
            // or WMF among them, are stored as PNG; Aspose.Cells keeps such pictures in their own
            // format.
            var format = Format(data);
            var workbook = _worksheet.Workbook.Npoi;
            var index = workbook.AddPicture(data, format);
            var drawing = _worksheet.Npoi.DrawingPatriarch ?? _worksheet.Npoi.CreateDrawingPatriarch();
            var anchor = drawing.CreateAnchor(0, 0, 0, 0, upperLeftColumn, upperLeftRow, upperLeftColumn + 1, upperLeftRow + 1);
            var npoiPicture = drawing.CreatePicture(anchor, index);
            var (pixelsWide, pixelsHigh) = Dimension(data);
            var widthEmu = (long)(pixelsWide * widthScale / 100.0 * DrawingReader.EmuPerPixel);
            var heightEmu = (long)(pixelsHigh * heightScale / 100.0 * DrawingReader.EmuPerPixel);
            var end = DrawingReader.Locate(_worksheet.Npoi, upperLeftRow, upperLeftColumn, widthEmu, heightEmu);
            var placed = npoiPicture.ClientAnchor;
            placed.Row2 = end.Row;
            placed.Col2 = end.Column;
            // In an .xls sheet the end offsets stay zero, so the picture ends at the edge of the
            // cell that Locate found instead of at the scaled size that WidthEmu and HeightEmu
            // record; Aspose.Cells gives the picture its scaled size in either format.
            if (placed is XSSFClientAnchor)
            {
                placed.Dx2 = (int)end.ColumnOffset;
                placed.Dy2 = (int)end.RowOffset;
            }
            var picture = new Picture(_worksheet)
            {
                Name = "Picture " + (Count + 1),
                UpperLeftRow = placed.Row1,
                UpperLeftColumn = placed.Col1,
                LowerRightRow = placed.Row2,
                LowerRightColumn = placed.Col2,
                WidthEmu = widthEmu,
                HeightEmu = heightEmu,
                Data = data,
                ImageType = Picture.TypeOf(format.ToString()),
            };
            if (npoiPicture is XSSFPicture xssfPicture)
            {
                xssfPicture.GetCTPicture().nvPicPr.cNvPr.name = picture.Name;
            }
            Items.Add(picture);
            return Items.Count - 1;
        }

        private static (int Width, int Height) Dimension(byte[] data)
        {
            try
            {
                var info = SixLabors.ImageSharp.Image.Identify(data);
                return (info.Width, info.Height);
            }
            catch (Exception)
            {
                return (64, 64);
            }
        }

        private static PictureType Format(byte[] data)
        {
            if (data.Length > 3 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                return PictureType.PNG;
            }
            if (data.Length > 2 && data[0] == 0xFF && data[1] == 0xD8)
            {
                return PictureType.JPEG;
            }
            if (data.Length > 2 && data[0] == 'G' && data[1] == 'I' && data[2] == 'F')
            {
                return PictureType.GIF;
            }
            if (data.Length > 1 && data[0] == 'B' && data[1] == 'M')
            {
                return PictureType.BMP;
            }
            return PictureType.PNG;
        }

        private static IEnumerable<Picture> Read(Worksheet worksheet)
        {
            if (worksheet.Npoi is HSSFSheet hssfSheet)
            {
                return ReadHssf(worksheet, hssfSheet);
            }
            return DrawingReader.Read(worksheet)
                .Where(item => item.Element.Name == PartXml.Xdr + "pic")
                .Select(item => ReadPicture(worksheet, item))
                .ToList();
        }

        private static Picture ReadPicture(Worksheet worksheet, DrawingItem item)
        {
            var picture = new Picture(worksheet, item);
            var blip = item.Element.Element(PartXml.Xdr + "blipFill")?.Element(PartXml.A + "blip");
            if (PartXml.Related(item.Part, blip.Attr(PartXml.Rel + "embed")) is ImagePart image)
            {
                using var stream = image.GetStream(FileMode.Open, FileAccess.Read);
                using var memory = new MemoryStream();
                stream.CopyTo(memory);
                picture.Data = memory.ToArray();
                picture.ImageType = Picture.TypeOf(image.ContentType);
            }
            var link = PartXml.ExternalTarget(item.Part, blip.Attr(PartXml.Rel + "link"));
            if (link != null)
            {
                picture.SourceFullName = link;
                if (picture.Data == null)
                {
                    picture.ImageType = Picture.TypeOf(Path.GetExtension(link));
                }
            }
            var camera = item.Element.Descendants(PartXml.A14 + "cameraTool").FirstOrDefault().Attr("cellRange");
            if (!string.IsNullOrEmpty(camera))
            {
                picture.Formula = "=" + camera;
            }
            return picture;
        }

        private static IEnumerable<Picture> ReadHssf(Worksheet worksheet, HSSFSheet sheet)
        {
            foreach (var (shape, name) in HssfShapes<HSSFPicture>(sheet, "Picture "))
            {
                var data = shape.PictureData;
                var size = SafeDimension(shape);
                yield return new Picture(worksheet, name, shape.ClientAnchor)
                {
                    WidthEmu = (long)(size.Width * DrawingReader.EmuPerPixel),
                    HeightEmu = (long)(size.Height * DrawingReader.EmuPerPixel),
                    Data = data?.Data,
                    ImageType = Picture.TypeOf(data?.SuggestFileExtension()),
                };
            }
        }

        /// <summary>The shapes of the kind on an .xls sheet (groups flattened) with their names ("Picture 1" when unnamed).</summary>
        internal static IEnumerable<(T Shape, string Name)> HssfShapes<T>(HSSFSheet sheet, string namePrefix) where T : HSSFShape
        {
            if (sheet.DrawingPatriarch is not HSSFPatriarch patriarch)
            {
                yield break;
            }
            var number = 0;
            // An OLE object is a picture to NPOI; it is not one of the sheet's pictures.
            foreach (var shape in Flatten(patriarch.Children).OfType<T>().Where(s => typeof(T) == typeof(HSSFObjectData) || s is not HSSFObjectData))
            {
                number++;
                yield return (shape, string.IsNullOrEmpty(shape.ShapeName) ? namePrefix + number : shape.ShapeName);
            }
        }

        private static IEnumerable<HSSFShape> Flatten(IEnumerable<HSSFShape> shapes)
        {
            foreach (var shape in shapes)
            {
                if (shape is HSSFShapeGroup group)
                {
                    foreach (var child in Flatten(group.Children))
                    {
                        yield return child;
                    }
                }
                else
                {
                    yield return shape;
                }
            }
        }

        private static (int Width, int Height) SafeDimension(HSSFPicture picture)
        {
            try
            {
                var size = picture.GetImageDimension();
                return (size.Width, size.Height);
            }
            catch (Exception)
            {
                return (0, 0);
            }
        }
    }
}
