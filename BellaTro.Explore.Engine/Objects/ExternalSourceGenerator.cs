/*
 * Builds the list of external workbook sources for an Aspose Cells workbook from two places: its
 * external links and the data sources of its pivot tables. Link entries come first, then pivot
 * entries. Each path is resolved to a full path by one of two GetFullPath overloads, falling back
 * to the workbook's AbsolutePath for relative references. A failing external link stops the whole
 * run with a rethrown, annotated exception, while a failing pivot source is passed over.
 */
using Aspose.Cells;
using Aspose.Cells.Pivot;
using Microsoft.Extensions.Logging;
using BellaTro.Explore.Model.Objects;
using Workbook = Aspose.Cells.Workbook;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BellaTro.Explore.Engine.Utility;
using XLParser;

namespace BellaTro.Explore.Engine.Objects;

public class ExternalSourceGenerator
{
    private readonly Workbook                _workbook;
    public ExternalSourceGenerator(Workbook i) => _workbook = i;
        
    public List<ExternalSource> GetObjects()
    {
        List<ExternalSource> objects = new List<ExternalSource>();
        
        objects.AddRange(GetFromExternalLinks());
        objects.AddRange(GetFromPivotTables());
        
        return objects;
    }

    private IEnumerable<ExternalWorkbook> GetFromExternalLinks()
    {
        List<ExternalWorkbook> objects = new List<ExternalWorkbook>();
        // One entry per link, with no de-duplication, unlike the pivot sources below.
        foreach (ExternalLink link in _workbook.Worksheets.ExternalLinks)
        {
            try
            {
                string fileName = GetFileName(link);
                string fullPath = GetFullPath(link);

                objects.Add(new ExternalWorkbook(fileName, fullPath, !link.IsVisible));
            }
            catch (Exception e)
            {
                // Tags the exception with the link's source and rethrows with "throw;" so the
                // original stack trace survives for the caller.
                e.Data["ErrorMessage"] = $"Error at workbook link {link.DataSource}";
                throw;
            }
        }
        return objects;
    }

    /// <summary>
    /// When Path.GetFileName gives an empty result for a non-null source, the text after the last
    /// backslash is used; with no backslash, LastIndexOf returns -1 and the whole string is kept.
    /// </summary>
    private string GetFileName(ExternalLink i)
    {
        string result = Path.GetFileName(i.DataSource);
        if (string.IsNullOrEmpty(result) && i.DataSource != null)
        {
            result = i.DataSource.Substring(i.DataSource.LastIndexOf('\\') + 1);
        }
        return result;
    }
    
    /// <summary>
    /// Web addresses pass through unchanged and fully qualified paths are normalized. A relative
    /// OriginalDataSource is resolved against the workbook's AbsolutePath, so "..\Data\a.xlsx" with
    /// base "C:\Reports" becomes "C:\Data\a.xlsx". Otherwise the result is null.
    /// </summary>
    private string GetFullPath(ExternalLink i)
    {
        if (i.DataSource.StartsWith("http://") || i.DataSource.StartsWith("https://"))
        {
            return i.DataSource;
        }
        if (Path.IsPathFullyQualified(i.DataSource))
        {
            return Path.GetFullPath(i.DataSource);
        }
        if (!Path.IsPathFullyQualified(i.OriginalDataSource) && _workbook.AbsolutePath != null && Path.IsPathFullyQualified(_workbook.AbsolutePath))
        {
            return Path.GetFullPath(i.OriginalDataSource, _workbook.AbsolutePath);
        }
        return null;
    }

    private IEnumerable<ExternalWorkbook> GetFromPivotTables()
    {
        // Keeps only pivot sources containing bracketed text, such as "[Book1.xlsx]Sheet1!A1:C10",
        // which marks a reference into another workbook.
        IEnumerable<string> pivotDataSources = _workbook.Worksheets
            .SelectMany(x => x.PivotTables)
            .Where(x => x.DataSource != null)
            .SelectMany(x => x.GetSource(true))
            .Where(x => Regex.IsMatch(x, @"\[.*\]"));
        List<ExternalWorkbook> objects = new List<ExternalWorkbook>();
        foreach (string externalPath in pivotDataSources)
        {
            try
            {
                // Only the first parsed reference of each source string is used.
                ParserReference x = new FormulaAnalyzer(externalPath).ParserReferences().First();
                string fullPath = GetFullPath(x);

                // The lambda's x shadows the reference above and compares against entries already
                // collected, so each full path is listed once.
                if (fullPath == null || objects.Any(x => x.FullPath == fullPath))
                {
                    continue;
                }
                string fileName = Path.GetFileName(fullPath);

                objects.Add(new ExternalWorkbook(fileName, fullPath, true));
            }
            catch 
            {
            }
        }

        return objects;
    }

    /// <summary>
    /// A reference with both folder and file name is combined as is. A bare file name is resolved
    /// against the workbook's AbsolutePath. With no file name it returns null, which the caller
    /// skips.
    /// </summary>
    private string GetFullPath(ParserReference i)
    {
        if (i.FilePath != null && i.FileName != null)
        {
            return Path.Combine(i.FilePath, i.FileName);
        }
        if (i.FilePath == null && i.FileName != null)
        {
            return Path.GetFullPath(i.FileName, _workbook.AbsolutePath);
        }
        return null;
    }
}
