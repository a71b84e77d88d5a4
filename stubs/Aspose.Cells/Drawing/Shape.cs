// Replacement for Aspose.Cells (a commercial library that cannot be had here): a drawing object of a sheet with its
// cell anchor and size.
using System;
using System.IO;
using Aspose.Cells.Rendering;

namespace Aspose.Cells.Drawing
{
    public class Shape
    {
        internal Shape(Worksheet worksheet)
        {
            Worksheet = worksheet;
        }

        internal Shape(Worksheet worksheet, DrawingItem item) : this(worksheet)
        {
            Name = item.Name;
            UpperLeftRow = item.UpperLeftRow;
            UpperLeftColumn = item.UpperLeftColumn;
            LowerRightRow = item.LowerRightRow;
            LowerRightColumn = item.LowerRightColumn;
            WidthEmu = item.WidthEmu;
            HeightEmu = item.HeightEmu;
        }

        /// <summary>A shape of an .xls sheet, placed by its NPOI anchor.</summary>
        internal Shape(Worksheet worksheet, string name, NPOI.SS.UserModel.IClientAnchor anchor) : this(worksheet)
        {
            Name = name;
            UpperLeftRow = anchor.Row1;
            UpperLeftColumn = anchor.Col1;
            LowerRightRow = anchor.Row2;
            LowerRightColumn = anchor.Col2;
        }

        public string Name { get; set; }

        public Worksheet Worksheet { get; }

        public int UpperLeftRow { get; set; }

        public int UpperLeftColumn { get; set; }

        /// <summary>The row in which the lower right corner lies.</summary>
        public int LowerRightRow { get; set; }

        /// <summary>The column in which the lower right corner lies.</summary>
        public int LowerRightColumn { get; set; }

        internal long WidthEmu { get; set; }

        internal long HeightEmu { get; set; }

        /// <summary>Width in pixels (96 dpi).</summary>
        public int Width => (int)Math.Round(WidthEmu / DrawingReader.EmuPerPixel);

        /// <summary>Height in pixels (96 dpi).</summary>
        public int Height => (int)Math.Round(HeightEmu / DrawingReader.EmuPerPixel);

        public double WidthCM => WidthEmu / DrawingReader.EmuPerCentimeter;

        public double HeightCM => HeightEmu / DrawingReader.EmuPerCentimeter;

        /// <summary>
        /// Writes an image of the shape. Drawing shapes is a renderer's work: a picture whose bytes the image library
        /// reads is written as PNG, anything else as a blank PNG of the shape's size.
        /// </summary>
        public void ToImage(Stream stream, ImageOrPrintOptions options)
        {
            if (this is Picture picture && BlankImage.TryWriteAsPng(picture.Data, stream))
            {
                return;
            }
            BlankImage.WritePng(stream, Width, Height);
        }
    }

    /// <summary>The drawing object that holds a chart.</summary>
    public class ChartShape : Shape
    {
        internal ChartShape(Worksheet worksheet) : base(worksheet)
        {
        }

        internal ChartShape(Worksheet worksheet, DrawingItem item) : base(worksheet, item)
        {
        }
    }
}
