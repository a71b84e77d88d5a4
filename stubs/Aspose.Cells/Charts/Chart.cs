// Replacement for Aspose.Cells (a commercial library that cannot be had here): the charts of a sheet. Charts of a loaded
// xlsx-family file are read from their chart parts; charts added to an xlsx workbook are written through NPOI's chart
// model (bar/column and pie charts with their series, legend and category axis, as the exporters make them).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aspose.Cells.Drawing;
using Aspose.Cells.Rendering;
using DocumentFormat.OpenXml.Packaging;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells.Charts
{
    public class ChartTextFrame
    {
        public bool IsVisible { get; set; }

        public string Text { get; set; }

        /// <summary>The formula ("=Sheet1!$A$1") of a text linked to a cell, else null.</summary>
        public string LinkedSource { get; set; }
    }

    public class Title : ChartTextFrame
    {
    }

    public class Legend : ChartTextFrame
    {
        private readonly Chart _chart;
        private LegendPositionType _position = LegendPositionType.Right;

        internal Legend(Chart chart)
        {
            _chart = chart;
        }

        public LegendPositionType Position
        {
            get => _position;
            set
            {
                _position = value;
                _chart.Changed();
            }
        }
    }

    public class Axis
    {
        private readonly Chart _chart;
        private bool _isPlotOrderReversed;
        private CrossType _crossType;

        internal Axis(Chart chart)
        {
            _chart = chart;
        }

        public bool IsPlotOrderReversed
        {
            get => _isPlotOrderReversed;
            set
            {
                _isPlotOrderReversed = value;
                _chart.Changed();
            }
        }

        public CrossType CrossType
        {
            get => _crossType;
            set
            {
                _crossType = value;
                _chart.Changed();
            }
        }
    }

    public class Chart
    {
        private readonly XSSFChart _npoi;
        private bool _showLegend;

        /// <summary>A chart read from the file.</summary>
        internal Chart(Worksheet worksheet, ChartShape shape, ChartData data)
        {
            Worksheet = worksheet;
            ChartObject = shape;
            Name = shape.Name;
            Type = data.Type;
            PivotSource = data.PivotSource;
            var workbook = worksheet.Workbook;
            Title = new Title { IsVisible = data.TitleVisible, Text = data.TitleText, LinkedSource = workbook.WithExternalBookNames(data.TitleLink) };
            foreach (var series in data.Series)
            {
                series.NameValue = series.NameValue?.StartsWith('=') == true ? workbook.WithExternalBookNames(series.NameValue) : series.NameValue;
                series.ValuesValue = workbook.WithExternalBookNames(series.ValuesValue);
                series.XValuesValue = workbook.WithExternalBookNames(series.XValuesValue);
            }
            NSeries = new SeriesCollection(this, data.Series);
            _showLegend = data.HasLegend;
            Legend = new Legend(this);
            CategoryAxis = new Axis(this);
        }

        /// <summary>A chart added to the sheet, written through NPOI.</summary>
        internal Chart(Worksheet worksheet, ChartShape shape, ChartType type, XSSFChart npoi)
        {
            _npoi = npoi;
            Worksheet = worksheet;
            ChartObject = shape;
            Name = shape.Name;
            Type = type;
            Title = new Title();
            NSeries = new SeriesCollection(this, new List<Series>());
            _showLegend = true;
            Legend = new Legend(this);
            CategoryAxis = new Axis(this);
            Changed();
        }

        public string Name { get; set; }

        public Worksheet Worksheet { get; }

        public ChartType Type { get; set; }

        /// <summary>The drawing object that holds the chart (its anchor and size).</summary>
        public ChartShape ChartObject { get; }

        public SeriesCollection NSeries { get; }

        public Title Title { get; }

        /// <summary>"Sheet1!PivotTable1" for a pivot chart, else null.</summary>
        public string PivotSource { get; set; }

        public Legend Legend { get; }

        public Axis CategoryAxis { get; }

        public bool ShowLegend
        {
            get => _showLegend;
            set
            {
                _showLegend = value;
                Changed();
            }
        }

        /// <summary>Drawing a chart is a renderer's work: writes a blank PNG of the chart's size.</summary>
        public void ToImage(Stream stream, ImageType imageType)
        {
            BlankImage.WritePng(stream, Math.Max(1, ChartObject.Width), Math.Max(1, ChartObject.Height));
        }

        /// <summary>Writes the state of an added chart to its NPOI chart part.</summary>
        internal void Changed()
        {
            if (_npoi != null)
            {
                ChartWriter.Write(this, _npoi);
            }
        }
    }

    public class ChartCollection : ObjectCollection<Chart>
    {
        private readonly Worksheet _worksheet;

        internal ChartCollection(Worksheet worksheet) : base(() => Read(worksheet))
        {
            _worksheet = worksheet;
        }

        /// <summary>The chart with the name (null when there is none).</summary>
        public Chart this[string name] => Items.FirstOrDefault(c => c.Name == name);

        /// <summary>Adds a chart that covers the cells from the upper left to the lower right one; returns its index.</summary>
        public int Add(ChartType type, int upperLeftRow, int upperLeftColumn, int lowerRightRow, int lowerRightColumn)
        {
            if (_worksheet.Npoi is not XSSFSheet sheet)
            {
                throw new CellsException(ExceptionType.InvalidData, "Charts can be added to xlsx workbooks only.");
            }
            var drawing = (XSSFDrawing)(sheet.DrawingPatriarch ?? sheet.CreateDrawingPatriarch());
            var anchor = drawing.CreateAnchor(0, 0, 0, 0, upperLeftColumn, upperLeftRow, lowerRightColumn, lowerRightRow);
            var npoi = (XSSFChart)drawing.CreateChart(anchor);
            long width = 0, height = 0;
            for (var column = upperLeftColumn; column < lowerRightColumn; column++)
            {
                width += DrawingReader.ColumnEmu(sheet, column);
            }
            for (var row = upperLeftRow; row < lowerRightRow; row++)
            {
                height += DrawingReader.RowEmu(sheet, row);
            }
            var shape = new ChartShape(_worksheet)
            {
                Name = "Chart " + (Count + 1),
                UpperLeftRow = upperLeftRow,
                UpperLeftColumn = upperLeftColumn,
                LowerRightRow = lowerRightRow,
                LowerRightColumn = lowerRightColumn,
                WidthEmu = width,
                HeightEmu = height,
            };
            npoi.GetGraphicFrame().Name = shape.Name;
            Items.Add(new Chart(_worksheet, shape, type, npoi));
            return Items.Count - 1;
        }

        private static IEnumerable<Chart> Read(Worksheet worksheet)
        {
            if (worksheet.Npoi is NPOI.HSSF.UserModel.HSSFSheet hssfSheet)
            {
                return ChartReader.ReadHssf(worksheet, hssfSheet);
            }
            var result = new List<Chart>();
            foreach (var item in DrawingReader.Read(worksheet).Where(i => i.Element.Name == PartXml.Xdr + "graphicFrame"))
            {
                var graphicData = item.Element.Descendants(PartXml.A + "graphicData").FirstOrDefault();
                var reference = graphicData?.Element(PartXml.C + "chart") ?? graphicData?.Element(PartXml.Cx + "chart");
                var part = PartXml.Related(item.Part, reference.Attr(PartXml.Rel + "id"));
                ChartData data = part switch
                {
                    ChartPart chartPart => ChartReader.ReadChart(PartXml.Load(chartPart).Root),
                    ExtendedChartPart extended => ChartReader.ReadChartEx(PartXml.Load(extended).Root),
                    _ => null,
                };
                if (data != null)
                {
                    result.Add(new Chart(worksheet, new ChartShape(worksheet, item), data));
                }
            }
            return result;
        }
    }

    public class Series
    {
        internal Chart Chart;
        internal string NameValue;
        internal string DisplayNameValue;
        internal string ValuesValue;
        internal string XValuesValue;

        /// <summary>The series name: a formula with '=' or a literal text.</summary>
        public string Name
        {
            get => NameValue;
            set
            {
                NameValue = value;
                Chart?.Changed();
            }
        }

        /// <summary>The name as shown (the text of the name's cell, or "SeriesN").</summary>
        public string DisplayName => DisplayNameValue ?? NameValue;

        public ChartType Type { get; set; }

        /// <summary>The formula of the values ("=Sheet1!$B$2:$B$5").</summary>
        public string Values
        {
            get => ValuesValue;
            set
            {
                ValuesValue = Chart == null ? value : ChartWriter.ToA1(Chart.Worksheet.Workbook, value);
                Chart?.Changed();
            }
        }

        /// <summary>The formula of the category (x) values.</summary>
        public string XValues
        {
            get => XValuesValue;
            set
            {
                XValuesValue = Chart == null ? value : ChartWriter.ToA1(Chart.Worksheet.Workbook, value);
                Chart?.Changed();
            }
        }
    }

    public class SeriesCollection : ObjectCollection<Series>
    {
        private readonly Chart _chart;

        internal SeriesCollection(Chart chart, List<Series> series) : base(() => series)
        {
            _chart = chart;
        }

        /// <summary>The category formula of the first series, else null.</summary>
        public string CategoryData
        {
            get => Items.Select(s => s.XValues).FirstOrDefault(x => x != null);
            set
            {
                foreach (var series in Items)
                {
                    series.XValues = value;
                }
            }
        }

        /// <summary>
        /// Adds series for the cells of the area (an A1 reference or a table's structured reference): one per column when
        /// <paramref name="isVertical"/>, else one per row. Returns the index of the first one added.
        /// </summary>
        public int Add(string area, bool isVertical)
        {
            var first = Items.Count;
            foreach (var values in ChartWriter.SplitSeries(_chart.Worksheet.Workbook, area, isVertical))
            {
                Items.Add(new Series { Chart = _chart, Type = _chart.Type, ValuesValue = values, DisplayNameValue = "Series" + (Items.Count + 1) });
            }
            _chart.Changed();
            return first;
        }
    }
}
