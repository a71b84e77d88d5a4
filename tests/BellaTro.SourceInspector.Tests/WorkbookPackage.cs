using System.IO.Compression;
using DocumentFormat.OpenXml.Packaging;
using X = DocumentFormat.OpenXml.Spreadsheet;

namespace BellaTro.SourceInspector.Tests;

/// <summary>
/// Adds to a saved workbook the parts NPOI cannot write, as Excel writes them: a Power Query section and an external link.
/// </summary>
public static class WorkbookPackage
{
    /// <summary>
    /// Puts the section into a DataMashup custom XML part holding, in base64, the version, the package parts (a zip
    /// with Formulas/Section1.m), then empty permissions and metadata.
    /// </summary>
    public static void AddPowerQuerySection(WorkbookPart workbookPart, string section)
    {
        var parts = new MemoryStream();
        // leaveOpen keeps the stream usable after the archive is disposed. Disposing writes the
        // zip's central directory, so the length below is read only after that.
        using (var zip = new ZipArchive(parts, ZipArchiveMode.Create, true))
        using (var writer = new StreamWriter(zip.CreateEntry("Formulas/Section1.m").Open()))
        {
            writer.Write(section);
        }
        var data = new MemoryStream();
        using (var writer = new BinaryWriter(data))
        {
            // Version field, then the length-prefixed package parts.
            writer.Write(0);
            writer.Write((int)parts.Length);
            writer.Write(parts.ToArray());
            // Zero lengths for the permissions and metadata blocks, which stay empty.
            writer.Write(0);
            writer.Write(0);
        }
        using var part = new StreamWriter(workbookPart.AddCustomXmlPart(CustomXmlPartType.CustomXml).GetStream(FileMode.Create));
        part.Write($"<DataMashup xmlns=\"http://schemas.microsoft.com/DataMashup\">{Convert.ToBase64String(data.ToArray())}</DataMashup>");
    }

    /// <summary>Links the workbook to the file, which has the one sheet, as its next external link ([1] for the first).</summary>
    public static void AddExternalLink(WorkbookPart workbookPart, string file, string sheet)
    {
        var link = workbookPart.AddNewPart<ExternalWorkbookPart>();
        var target = link.AddExternalRelationship("http://schemas.openxmlformats.org/officeDocument/2006/relationships/externalLinkPath", new Uri(file, UriKind.Relative));
        link.ExternalLink = new X.ExternalLink(new X.ExternalBook(new X.SheetNames(new X.SheetName { Val = sheet })) { Id = target.Id });
        // The workbook schema places externalReferences after sheets, so the element goes right
        // after it.
        workbookPart.Workbook.InsertAfter(new X.ExternalReferences(new X.ExternalReference { Id = workbookPart.GetIdOfPart(link) }), workbookPart.Workbook.Sheets);
    }
}
