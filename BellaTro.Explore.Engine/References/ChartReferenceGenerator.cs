/*
 * Turns each chart into references to the workbook objects its data formulas point at, yielding
 * them lazily as the caller enumerates. Pivot charts are analyzed through their data source.
 * Ordinary charts are analyzed through every series' X and Y values plus the axis labels, but only
 * when those strings start with '='. Results for one chart pass through a set, so one target seen
 * in several formulas yields one reference.
 */
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using BellaTro.Explore.Engine.DTO;
using BellaTro.Explore.Model.Objects;
using BellaTro.Explore.Model.References;

namespace BellaTro.Explore.Engine.References;

public class ChartReferenceGenerator : ReferenceGenerator
{
    private readonly List<Chart> _charts;

    public ChartReferenceGenerator(List<Chart> charts, ReferenceObjects excelObjects, ILogger logger) : base(excelObjects, logger)
    {
        _charts = charts;
    }

    public IEnumerable<ChartReference> GetReferences()
    {
        foreach (Chart chart in _charts)
        {
            // The inherited field is overwritten for each chart before that chart's formulas are
            // analyzed.
            _currentWorksheet = chart.Worksheet;

            HashSet<IExcelObject> objects = new();
            if (chart.IsPivotChart)
            {
                // Drops everything up to and including the first ']', so "[a]b" becomes "b". With
                // no ']', IndexOf gives -1, Remove(0, 0) runs, and the string stays unchanged.
                string formatted = chart.DataSource.Remove(0, chart.DataSource.IndexOf(']') + 1);
                objects.UnionWith(AnalyzeFormula(formatted, $"chart {chart.Worksheet}!{chart.Name}"));
            }
            else
            {
                foreach (ChartSeries serie in chart.Series)
                {
                    if (serie.XValues != null && serie.XValues.StartsWith('='))
                    {
                        objects.UnionWith(AnalyzeFormula(serie.XValues, $"chart {chart.Worksheet}!{chart.Name}"));
                    }
                    if (serie.YValues != null && serie.YValues.StartsWith('='))
                    {
                        objects.UnionWith(AnalyzeFormula(serie.YValues, $"chart {chart.Worksheet}!{chart.Name}"));
                    }
                }

                if (chart.AxisLabels != null && chart.AxisLabels.StartsWith('='))
                {
                    objects.UnionWith(AnalyzeFormula(chart.AxisLabels, $"chart {chart.Worksheet}!{chart.Name}"));
                }
            }

            // Duplicates are collapsed as the set's default equality judges them, across series,
            // axis labels and the data source alike.
            foreach (IExcelObject obj in objects)
            {
                yield return new ChartReference
                {
                    From = chart,
                    To = obj
                };
            }
        }
    }
}
