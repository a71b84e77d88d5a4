// Replacement for Aspose.Cells (a commercial library that cannot be had here): the workbook's links to other
// workbooks, read from the xlsx externalLink parts (DocumentFormat.OpenXml) or the .xls SupBook records.
using System;
using System.Collections.Generic;
using System.Linq;
using NPOI.HSSF.Record;
using NPOI.HSSF.UserModel;

namespace Aspose.Cells
{
    public class ExternalLink
    {
        internal ExternalLink(string originalDataSource, bool isVisible)
        {
            OriginalDataSource = originalDataSource == null ? null : Uri.UnescapeDataString(originalDataSource);
            DataSource = ToPath(originalDataSource);
            IsVisible = isVisible;
        }

        /// <summary>The linked workbook: a local path (file URIs decoded), a relative path or a URL.</summary>
        public string DataSource { get; set; }

        /// <summary>The link target as stored in the file (URI escapes decoded).</summary>
        public string OriginalDataSource { get; }

        public bool IsVisible { get; }

        private static string ToPath(string target)
        {
            if (string.IsNullOrEmpty(target))
            {
                return target;
            }
            if (target.StartsWith("file:", StringComparison.OrdinalIgnoreCase)
                && Uri.TryCreate(target, UriKind.Absolute, out var uri))
            {
                var path = Uri.UnescapeDataString(uri.AbsolutePath);
                if (path.Length > 2 && path[0] == '/' && path[2] == ':')
                {
                    path = path.Substring(1);
                }
                return string.IsNullOrEmpty(uri.Host) ? path.Replace('/', '\\') : @"\\" + uri.Host + path.Replace('/', '\\');
            }
            return target.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? target : Uri.UnescapeDataString(target);
        }
    }

    public class ExternalLinkCollection : Drawing.ObjectCollection<ExternalLink>
    {
        internal ExternalLinkCollection(Workbook workbook)
            : base(() => Read(workbook))
        {
        }

        private static IEnumerable<ExternalLink> Read(Workbook workbook)
        {
            // IsVisible is a fixed true for every link read here, for .xls and xlsx alike, whereas
            // in Aspose.Cells it tells whether Excel shows the link.
            if (workbook.Npoi is HSSFWorkbook h)
            {
                foreach (var record in h.InternalWorkbook.Records.OfType<SupBookRecord>().Where(r => r.IsExternalReferences))
                {
                    yield return new ExternalLink(record.URL, true);
                }
                yield break;
            }
            var wbPart = workbook.OpenXml()?.WorkbookPart;
            if (wbPart == null)
            {
                yield break;
            }
            // In the order of the workbook's externalReferences (the [n] indices formulas use).
            var references = wbPart.Workbook.ExternalReferences?
                .Elements<DocumentFormat.OpenXml.Spreadsheet.ExternalReference>()
                .Select(r => r.Id?.Value).ToList() ?? new List<string>();
            foreach (var id in references)
            {
                if (id == null || wbPart.GetPartById(id) is not DocumentFormat.OpenXml.Packaging.ExternalWorkbookPart part)
                {
                    continue;
                }
                var external = part.ExternalLink;
                var book = external?.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.ExternalBook>();
                if (book?.Id?.Value is not { } relId)
                {
                    continue;
                }
                var relationship = part.ExternalRelationships.FirstOrDefault(r => r.Id == relId);
                if (relationship != null)
                {
                    yield return new ExternalLink(relationship.Uri.OriginalString, true);
                }
            }
        }
    }
}
