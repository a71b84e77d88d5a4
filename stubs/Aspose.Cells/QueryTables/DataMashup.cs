// Replacement for Aspose.Cells (a commercial library that cannot be had here): the Power Query package of a workbook.
// Excel keeps it in a custom XML part whose root element <DataMashup> holds, base64-encoded, a binary stream: a version,
// then length-prefixed blocks: the package parts (a zip with Formulas/Section1.m), the permissions, and the metadata
// (a version, an XML document that describes each query, and a zip of further content).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Xml.Linq;
using Aspose.Cells.Drawing;

namespace Aspose.Cells.QueryTables
{
    public class DataMashup
    {
        private const string MashupNamespace = "http://schemas.microsoft.com/DataMashup";

        private DataMashup(IEnumerable<PowerQueryFormula> formulas)
        {
            PowerQueryFormulas = new PowerQueryFormulaCollection(formulas);
        }

        public PowerQueryFormulaCollection PowerQueryFormulas { get; }

        /// <summary>The Power Query package of the workbook, or null when it has none.</summary>
        internal static DataMashup Read(Workbook workbook)
        {
            var workbookPart = workbook.OpenXml()?.WorkbookPart;
            if (workbookPart == null)
            {
                return null;
            }
            foreach (var part in workbookPart.CustomXmlParts)
            {
                XDocument document;
                try
                {
                    document = PartXml.Load(part);
                }
                catch (Exception)
                {
                    continue;
                }
                if (document.Root?.Name == XName.Get("DataMashup", MashupNamespace))
                {
                    return Parse(Convert.FromBase64String(document.Root.Value.Trim()));
                }
            }
            return null;
        }

        private static DataMashup Parse(byte[] data)
        {
            using var reader = new BinaryReader(new MemoryStream(data));
            reader.ReadInt32(); // version
            var packageParts = reader.ReadBytes(reader.ReadInt32());
            reader.ReadBytes(reader.ReadInt32()); // permissions
            var metadata = reader.ReadBytes(reader.ReadInt32());

            string section;
            using (var zip = new ZipArchive(new MemoryStream(packageParts), ZipArchiveMode.Read))
            {
                var entry = zip.Entries.FirstOrDefault(e => e.FullName.StartsWith("Formulas/", StringComparison.OrdinalIgnoreCase)
                                                            && e.FullName.EndsWith(".m", StringComparison.OrdinalIgnoreCase));
                if (entry == null)
                {
                    return new DataMashup(Enumerable.Empty<PowerQueryFormula>());
                }
                using var stream = entry.Open();
                using var text = new StreamReader(stream, Encoding.UTF8);
                section = text.ReadToEnd();
            }

            var items = ReadMetadata(metadata, out var groups);
            var formulas = new List<PowerQueryFormula>();
            foreach (var (name, expression) in MSection.SharedMembers(section))
            {
                items.TryGetValue(name, out var entries);
                entries ??= new Dictionary<string, string>();
                entries.TryGetValue("QueryGroupID", out var groupId);
                var groupName = groupId != null ? GroupPath(groups, groupId) : null;
                var meta = ParameterValue(expression);
                if (meta != null)
                {
                    formulas.Add(new PowerQueryFormulaParameter(name, expression, groupName, meta));
                }
                else
                {
                    var isFunction = entries.TryGetValue("ResultType", out var resultType) && resultType == "Function"
                                     || IsFunctionExpression(expression);
                    formulas.Add(new PowerQueryFormula(name, expression,
                        isFunction ? PowerQueryFormulaType.Function : PowerQueryFormulaType.Formula, groupName));
                }
            }
            return new DataMashup(formulas);
        }

        /// <summary>For "value meta [IsParameterQuery=true, ...]" the value text; null for anything else.</summary>
        private static string ParameterValue(string expression)
        {
            var index = expression.LastIndexOf(" meta ", StringComparison.Ordinal);
            if (index < 0)
            {
                index = expression.LastIndexOf("meta [", StringComparison.Ordinal) - 1;
            }
            if (index < 0 || !expression.Substring(index).Replace(" ", "").Contains("IsParameterQuery=true", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return expression.Substring(0, index).Trim();
        }

        /// <summary>"(x as number) =&gt; ..." or "each ..." at the top of the expression.</summary>
        private static bool IsFunctionExpression(string expression)
        {
            var text = expression.TrimStart();
            if (text.StartsWith("each ", StringComparison.Ordinal))
            {
                return true;
            }
            if (!text.StartsWith("(", StringComparison.Ordinal))
            {
                return false;
            }
            var close = text.IndexOf(')');
            if (close < 0)
            {
                return false;
            }
            var rest = text.Substring(close + 1).TrimStart();
            if (rest.StartsWith("as ", StringComparison.Ordinal))
            {
                var arrow = rest.IndexOf("=>", StringComparison.Ordinal);
                return arrow > 0 && !rest.Substring(3, arrow - 3).Trim().Contains(' ');
            }
            return rest.StartsWith("=>", StringComparison.Ordinal);
        }

        /// <summary>The metadata entries per query name, and the query groups (id to (name, parent id)).</summary>
        private static Dictionary<string, Dictionary<string, string>> ReadMetadata(byte[] metadata, out Dictionary<string, (string Name, string Parent)> groups)
        {
            var result = new Dictionary<string, Dictionary<string, string>>();
            groups = new Dictionary<string, (string, string)>();
            if (metadata.Length < 8)
            {
                return result;
            }
            using var reader = new BinaryReader(new MemoryStream(metadata));
            reader.ReadInt32(); // version
            var xml = reader.ReadBytes(reader.ReadInt32());
            XDocument document;
            using (var stream = new MemoryStream(xml))
            {
                document = XDocument.Load(stream);
            }
            foreach (var item in document.Descendants().Where(e => e.Name.LocalName == "Item"))
            {
                var location = item.Elements().FirstOrDefault(e => e.Name.LocalName == "ItemLocation");
                var type = location?.Elements().FirstOrDefault(e => e.Name.LocalName == "ItemType")?.Value;
                var path = location?.Elements().FirstOrDefault(e => e.Name.LocalName == "ItemPath")?.Value;
                var entries = item.Descendants().Where(e => e.Name.LocalName == "Entry")
                    .GroupBy(e => e.Attr("Type") ?? "")
                    .ToDictionary(g => g.Key, g => EntryValue(g.First().Attr("Value")));
                if (type == "Formula" && path != null)
                {
                    var name = Uri.UnescapeDataString(path.Substring(path.IndexOf('/') + 1));
                    result[name] = entries;
                }
                else if (type == "AllFormulas" && entries.TryGetValue("QueryGroups", out var json) && !string.IsNullOrEmpty(json))
                {
                    using var groupDocument = JsonDocument.Parse(json);
                    foreach (var group in groupDocument.RootElement.EnumerateArray())
                    {
                        var id = group.TryGetProperty("Id", out var idValue) ? idValue.GetString() : null;
                        var parent = group.TryGetProperty("ParentId", out var parentValue) && parentValue.ValueKind == JsonValueKind.String
                            ? parentValue.GetString() : null;
                        if (id != null)
                        {
                            groups[id] = (group.TryGetProperty("Name", out var nameValue) ? nameValue.GetString() : id, parent);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>Entry values start with a type letter (s = string, l = number, b = bool, d = date, ...).</summary>
        private static string EntryValue(string value) => string.IsNullOrEmpty(value) ? value : value.Substring(1);

        private static string GroupPath(Dictionary<string, (string Name, string Parent)> groups, string id)
        {
            var names = new List<string>();
            var seen = new HashSet<string>();
            while (id != null && seen.Add(id) && groups.TryGetValue(id, out var group))
            {
                names.Insert(0, group.Name);
                id = group.Parent;
            }
            return names.Count == 0 ? null : string.Join("/", names);
        }
    }
}
