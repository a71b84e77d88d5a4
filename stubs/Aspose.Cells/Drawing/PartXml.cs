// Replacement for Aspose.Cells (a commercial library that cannot be had here): reading the XML of the parts of an
// xlsx-family package (drawings, charts, tables, pivot tables, connections, ...) where NPOI has no API for them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using DocumentFormat.OpenXml.Packaging;

namespace Aspose.Cells.Drawing
{
    internal static class PartXml
    {
        internal static readonly XNamespace Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        internal static readonly XNamespace Rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        internal static readonly XNamespace Xdr = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing";
        internal static readonly XNamespace A = "http://schemas.openxmlformats.org/drawingml/2006/main";
        internal static readonly XNamespace C = "http://schemas.openxmlformats.org/drawingml/2006/chart";
        internal static readonly XNamespace Cx = "http://schemas.microsoft.com/office/drawing/2014/chartex";
        internal static readonly XNamespace A14 = "http://schemas.microsoft.com/office/drawing/2010/main";
        internal static readonly XNamespace X15 = "http://schemas.microsoft.com/office/spreadsheetml/2010/11/main";

        private static readonly ConditionalWeakTable<OpenXmlPart, XDocument> Cache = new();

        /// <summary>The part's XML (read once per part).</summary>
        internal static XDocument Load(OpenXmlPart part)
        {
            return Cache.GetValue(part, p =>
            {
                using var stream = p.GetStream(System.IO.FileMode.Open, System.IO.FileAccess.Read);
                return XDocument.Load(stream);
            });
        }

        /// <summary>The part that the relationship id points to from the given part (null when absent).</summary>
        internal static OpenXmlPart Related(OpenXmlPart part, string relationshipId)
        {
            if (part == null || string.IsNullOrEmpty(relationshipId))
            {
                return null;
            }
            return part.TryGetPartById(relationshipId, out var related) ? related : null;
        }

        /// <summary>The target of an external relationship of the part (null when absent).</summary>
        internal static string ExternalTarget(OpenXmlPart part, string relationshipId)
        {
            if (part == null || string.IsNullOrEmpty(relationshipId))
            {
                return null;
            }
            var relationship = part.ExternalRelationships.FirstOrDefault(r => r.Id == relationshipId) ??
                (ReferenceRelationship)part.HyperlinkRelationships.FirstOrDefault(r => r.Id == relationshipId);
            return relationship?.Uri.OriginalString;
        }

        internal static string Attr(this XElement element, XName name) => element?.Attribute(name)?.Value;

        internal static bool Bool(this XElement element, XName name, bool fallback = false)
        {
            var value = element.Attr(name);
            return value == null ? fallback : value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        internal static int Int(this XElement element, XName name, int fallback = 0) =>
            int.TryParse(element.Attr(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : fallback;

        internal static long Long(this XElement element, XName name, long fallback = 0) =>
            long.TryParse(element.Attr(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : fallback;

        /// <summary>The text of the child element (e.g. &lt;xdr:col&gt;3&lt;/xdr:col&gt;) as a number.</summary>
        internal static long ChildLong(this XElement element, XName name) =>
            long.TryParse(element?.Element(name)?.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : 0;

        /// <summary>The value of the "val" attribute of the child element (DrawingML style), or null.</summary>
        internal static string Val(this XElement element, XName name) => element?.Element(name).Attr("val");

        internal static IEnumerable<XElement> ElementsLocal(this XElement element, string localName) =>
            element?.Elements().Where(e => e.Name.LocalName == localName) ?? Enumerable.Empty<XElement>();
    }
}
