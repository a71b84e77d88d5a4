/*
 * Turns a saved xlsx into an xlsm that carries VBA modules. SaveAsXlsm renames the file, adds the
 * compound file from CreateVbaProject as a zip entry, and patches the content types and workbook
 * relationships to register that entry as the VBA project. The compound file has a PROJECT stream
 * listing the modules and a VBA storage with the dir stream and one stream per module. The dir and
 * module streams pass through Compress. Each module's name is written to all three places from
 * Module.Name, so they always agree.
 */
using System.IO.Compression;
using System.Text;
using OpenMcdf;

namespace BellaTro.RiskFinder.Tests;

/// <summary>
/// Writes a VBA project (vbaProject.bin, [MS-OVBA]) with OpenMcdf and puts it into a saved xlsx, which makes it an xlsm.
/// Streams are stored in MS-OVBA compressed containers made of chunks that hold literal tokens only.
/// </summary>
public static class VbaProjectWriter
{
    /// <summary>
    /// IsDocument selects the Document= line in PROJECT and the 0x0022 type record in dir instead
    /// of the standard-module forms. Code may use any line endings.
    /// </summary>
    public record Module(string Name, bool IsDocument, string Code);

    private static readonly Encoding Ansi = Encoding.Latin1;

    public static string SaveAsXlsm(string xlsxPath, params Module[] modules)
    {
        var xlsmPath = Path.ChangeExtension(xlsxPath, ".xlsm");
        File.Move(xlsxPath, xlsmPath);
        using var zip = ZipFile.Open(xlsmPath, ZipArchiveMode.Update);
        using (var stream = zip.CreateEntry("xl/vbaProject.bin").Open())
        {
            stream.Write(CreateVbaProject(modules));
        }
        // Changing the main part's content type marks the package as macro-enabled, and the
        // Override gives the new bin entry its content type. If a searched string is absent,
        // Replace leaves the text unchanged without error.
        Replace(zip, "[Content_Types].xml", text => text
            .Replace("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml", "application/vnd.ms-excel.sheet.macroEnabled.main+xml")
            .Replace("</Types>", "<Override PartName=\"/xl/vbaProject.bin\" ContentType=\"application/vnd.ms-office.vbaProject\"/></Types>"));
        Replace(zip, "xl/_rels/workbook.xml.rels", text => text
            .Replace("</Relationships>", "<Relationship Id=\"rIdVba\" Type=\"http://schemas.microsoft.com/office/2006/relationships/vbaProject\" Target=\"vbaProject.bin\"/></Relationships>"));
        return xlsmPath;
    }

    private static void Replace(ZipArchive zip, string entryName, Func<string, string> change)
    {
        var entry = zip.GetEntry(entryName)!;
        string text;
        using (var reader = new StreamReader(entry.Open()))
        {
            text = reader.ReadToEnd();
        }
        // The reader is closed before this point because Delete throws for an open entry. Deleting
        // first also keeps a single entry under the name, since CreateEntry would add a duplicate
        // beside it.
        entry.Delete();
        using var writer = new StreamWriter(zip.CreateEntry(entryName).Open());
        writer.Write(change(text));
    }

    private static byte[] CreateVbaProject(Module[] modules)
    {
        using var memory = new MemoryStream();
        using (var root = RootStorage.Create(memory, OpenMcdf.Version.V3, StorageModeFlags.LeaveOpen))
        {
            var project = new StringBuilder("ID=\"{00000000-0000-0000-0000-000000000000}\"\r\n");
            foreach (var module in modules)
            {
                project.Append(module.IsDocument ? $"Document={module.Name}/&H00000000\r\n" : $"Module={module.Name}\r\n");
            }
            project.Append("Name=\"VBAProject\"\r\n");
            // PROJECT lines end in CRLF and are encoded as Latin-1, the same encoding as the dir
            // names and the module source.
            Write(root, "PROJECT", Ansi.GetBytes(project.ToString()));

            var vba = root.CreateStorage("VBA");
            Write(vba, "_VBA_PROJECT", [0xCC, 0x61, 0xFF, 0xFF, 0x00, 0x00, 0x00]);
            Write(vba, "dir", Compress(CreateDirStream(modules)));
            foreach (var module in modules)
            {
                // Each module stream starts with its VB_Name line and holds plain source from
                // offset 0, which is what the MODULEOFFSET record in dir declares. Line endings
                // are normalized to CRLF first.
                Write(vba, module.Name, Compress(Ansi.GetBytes($"Attribute VB_Name = \"{module.Name}\"\r\n" + module.Code.ReplaceLineEndings("\r\n"))));
            }
        }
        return memory.ToArray();
    }

    private static void Write(Storage storage, string name, byte[] bytes)
    {
        using var stream = storage.CreateStream(name);
        stream.Write(bytes);
    }

    /// <summary>The dir stream: project information, then one record group per module.</summary>
    private static byte[] CreateDirStream(Module[] modules)
    {
        var dir = new MemoryStream();
        // Every record written here is a 2-byte id, then a 4-byte size, then the data. An empty
        // array gives a 6-byte record of size 0.
        void Record(ushort id, byte[] data)
        {
            dir.Write(BitConverter.GetBytes(id));
            dir.Write(BitConverter.GetBytes(data.Length));
            dir.Write(data);
        }

        Record(0x0001, BitConverter.GetBytes(3));                 // PROJECTSYSKIND: 64-bit Windows
        Record(0x0002, BitConverter.GetBytes(0x0409));            // PROJECTLCID
        Record(0x0014, BitConverter.GetBytes(0x0409));            // PROJECTLCIDINVOKE
        Record(0x0003, BitConverter.GetBytes((ushort)1252));      // PROJECTCODEPAGE
        Record(0x0004, Ansi.GetBytes("VBAProject"));              // PROJECTNAME
        Record(0x0005, []);                                       // PROJECTDOCSTRING
        Record(0x0040, []);
        Record(0x0006, []);                                       // PROJECTHELPFILEPATH
        Record(0x003D, []);
        Record(0x0007, BitConverter.GetBytes(0));                 // PROJECTHELPCONTEXT
        Record(0x0008, BitConverter.GetBytes(0));                 // PROJECTLIBFLAGS
        // This record is written by hand because its size field reads 4 while 6 bytes follow, and
        // Record would write the size as 6.
        dir.Write([0x09, 0x00, 0x04, 0x00, 0x00, 0x00, 1, 0, 0, 0, 0, 0]); // PROJECTVERSION: reserved size 4, major 1, minor 0
        Record(0x000C, []);                                       // PROJECTCONSTANTS
        Record(0x003C, []);
        Record(0x000F, BitConverter.GetBytes((ushort)modules.Length)); // PROJECTMODULES
        Record(0x0013, BitConverter.GetBytes((ushort)0xFFFF));    // PROJECTCOOKIE
        foreach (var module in modules)
        {
            Record(0x0019, Ansi.GetBytes(module.Name));           // MODULENAME
            Record(0x0047, Encoding.Unicode.GetBytes(module.Name));
            Record(0x001A, Ansi.GetBytes(module.Name));           // MODULESTREAMNAME
            Record(0x0032, Encoding.Unicode.GetBytes(module.Name));
            Record(0x001C, []);                                   // MODULEDOCSTRING
            Record(0x0048, []);
            Record(0x0031, BitConverter.GetBytes(0));             // MODULEOFFSET: the source starts the stream
            Record(0x001E, BitConverter.GetBytes(0));             // MODULEHELPCONTEXT
            Record(0x002C, BitConverter.GetBytes((ushort)0xFFFF)); // MODULECOOKIE
            Record(module.IsDocument ? (ushort)0x0022 : (ushort)0x0021, []); // MODULETYPE
            Record(0x002B, []);                                   // module terminator
        }
        Record(0x0010, []);                                       // dir terminator
        return dir.ToArray();
    }

    /// <summary>
    /// A compressed container: full 4096-byte chunks are stored raw, the last one as literal tokens only
    /// (a flag byte of 0 before every 8 bytes).
    /// </summary>
    private static byte[] Compress(byte[] data)
    {
        var container = new MemoryStream();
        // The container starts with the signature byte 0x01. Empty input yields only that byte.
        container.WriteByte(0x01);
        for (var start = 0; start < data.Length; start += 4096)
        {
            var chunk = data.AsSpan(start, Math.Min(4096, data.Length - start));
            if (chunk.Length == 4096)
            {
                // In 0x3FFF the size bits 0xFFF mean 4095 + 3 = 4098 bytes, a 2-byte header plus
                // 4096 raw bytes. It carries signature 0x3000 with compressed flag bit 15 clear.
                container.Write(BitConverter.GetBytes((ushort)0x3FFF));
                container.Write(chunk);
                continue;
            }
            var body = new MemoryStream();
            // Each group of up to 8 bytes gets a zero flag byte, so every byte is a literal token.
            // For example, 20 bytes give 3 flag bytes and a 23-byte body.
            for (var i = 0; i < chunk.Length; i += 8)
            {
                body.WriteByte(0);
                body.Write(chunk.Slice(i, Math.Min(8, chunk.Length - i)));
            }
            // Header: chunk size - 3 in the low 12 bits (at most 4095), signature 0b011, compressed flag.
            Assert.True(body.Length + 2 - 3 <= 0xFFF, "The last chunk is too long for literal tokens only.");
            // For that 23-byte body the chunk is 25 bytes with its header, 22 after subtracting 3,
            // which gives header 0xB016. The assert allows last chunks of up to 3640 bytes (455
            // flags, a 4095-byte body); longer ones fail the test.
            container.Write(BitConverter.GetBytes((ushort)(0xB000 | (int)(body.Length + 2 - 3))));
            body.WriteTo(container);
        }
        return container.ToArray();
    }
}
