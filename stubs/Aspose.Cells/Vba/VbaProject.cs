// Replacement for Aspose.Cells (a commercial library that cannot be had here): the VBA project of a workbook, read
// with OpenMcdf from the compound file that holds it (xl/vbaProject.bin of an xlsm/xltm, the _VBA_PROJECT_CUR storage of
// an .xls). The module list comes from the project's "dir" stream and "PROJECT" stream, the module sources from the
// module streams, decompressed and decrypted as the VBA file format ([MS-OVBA]) specifies.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Cells.Drawing;
using OpenMcdf;

namespace Aspose.Cells.Vba
{
    public enum VbaModuleType
    {
        Procedural,
        Document,
        Class,
        Designer,
    }

    public class VbaModule
    {
        internal VbaModule(string name, VbaModuleType type, string codes)
        {
            Name = name;
            Type = type;
            Codes = codes;
        }

        public string Name { get; set; }

        public VbaModuleType Type { get; }

        /// <summary>The module's source text, including its "Attribute ..." lines.</summary>
        public string Codes { get; set; }
    }

    public class VbaModuleCollection : ObjectCollection<VbaModule>
    {
        internal VbaModuleCollection(IEnumerable<VbaModule> modules) : base(() => modules)
        {
        }
    }

    public class VbaProject
    {
        static VbaProject()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        private VbaProject(IEnumerable<VbaModule> modules, bool isProtected)
        {
            Modules = new VbaModuleCollection(modules);
            IsProtected = isProtected;
        }

        public VbaModuleCollection Modules { get; }

        /// <summary>True when the project is locked (protection state set, or a password given).</summary>
        public bool IsProtected { get; }

        /// <summary>The VBA project of the workbook, or null when it has none.</summary>
        internal static VbaProject Read(Workbook workbook)
        {
            var vbaPart = workbook.OpenXml()?.WorkbookPart?.VbaProjectPart;
            if (vbaPart != null)
            {
                using var stream = vbaPart.GetStream(FileMode.Open, FileAccess.Read);
                using var memory = new MemoryStream();
                stream.CopyTo(memory);
                memory.Position = 0;
                using var root = RootStorage.Open(memory, StorageModeFlags.None);
                return Read(root);
            }
            var bytes = workbook.SourceBytes;
            if (bytes != null && bytes.Length > 8 && bytes[0] == 0xD0 && bytes[1] == 0xCF && bytes[2] == 0x11 && bytes[3] == 0xE0)
            {
                using var root = RootStorage.Open(new MemoryStream(bytes, false), StorageModeFlags.None);
                return root.TryOpenStorage("_VBA_PROJECT_CUR", out var project) ? Read(project) : null;
            }
            return null;
        }

        private static VbaProject Read(Storage project)
        {
            if (!project.TryOpenStorage("VBA", out var vba) || !vba.TryOpenStream("dir", out var dirStream))
            {
                return null;
            }
            var dir = VbaCompression.Decompress(ReadAll(dirStream), 0);
            var modules = DirModules(dir, out var codePage);
            var encoding = Encoding.GetEncoding(codePage);
            var projectText = project.TryOpenStream("PROJECT", out var projectStream) ? encoding.GetString(ReadAll(projectStream)) : "";
            var kinds = new Dictionary<string, VbaModuleType>(StringComparer.OrdinalIgnoreCase);
            var protection = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var line in projectText.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var index = line.IndexOf('=');
                if (index <= 0)
                {
                    continue;
                }
                var key = line.Substring(0, index);
                var value = line.Substring(index + 1);
                switch (key)
                {
                    case "Document":
                        kinds[value.Split('/')[0]] = VbaModuleType.Document;
                        break;
                    case "Class":
                        kinds[value] = VbaModuleType.Class;
                        break;
                    case "BaseClass":
                        kinds[value] = VbaModuleType.Designer;
                        break;
                    case "Module":
                        kinds[value] = VbaModuleType.Procedural;
                        break;
                    case "CMG":
                    case "DPB":
                        protection[key] = value.Trim('"');
                        break;
                }
            }

            var result = new List<VbaModule>();
            foreach (var module in modules)
            {
                if (!vba.TryOpenStream(module.StreamName ?? module.Name, out var moduleStream))
                {
                    continue;
                }
                var source = VbaCompression.Decompress(ReadAll(moduleStream), module.Offset);
                var type = module.Procedural ? VbaModuleType.Procedural
                    : kinds.TryGetValue(module.Name, out var kind) && kind != VbaModuleType.Procedural ? kind : VbaModuleType.Class;
                // Each module's source is decoded once here into a plain string with no link back
                // to the workbook's VBA storage, so assigning Codes later changes only that
                // string, unlike Aspose.Cells, where edited module code is saved with the
                // workbook.
                result.Add(new VbaModule(module.Name, type, encoding.GetString(source)));
            }
            return new VbaProject(result, IsLocked(protection));
        }

        /// <summary>Protection state (CMG) not zero, or a password (DPB longer than the one-byte "no password").</summary>
        private static bool IsLocked(Dictionary<string, string> protection)
        {
            var state = protection.TryGetValue("CMG", out var cmg) ? VbaCompression.Decrypt(cmg) : null;
            var password = protection.TryGetValue("DPB", out var dpb) ? VbaCompression.Decrypt(dpb) : null;
            return state != null && state.Any(b => b != 0) || password != null && password.Length > 1;
        }

        private sealed class DirModule
        {
            internal string Name;
            internal string StreamName;
            internal int Offset;
            internal bool Procedural;
        }

        /// <summary>The modules listed in the decompressed dir stream, and the project's code page.</summary>
        private static List<DirModule> DirModules(byte[] dir, out int codePage)
        {
            codePage = 1252;
            var modules = new List<DirModule>();
            DirModule current = null;
            var position = 0;
            while (position + 6 <= dir.Length)
            {
                int id = BitConverter.ToUInt16(dir, position);
                var size = (int)BitConverter.ToUInt32(dir, position + 2);
                position += 6;
                if (id == 0x0009)
                {
                    // PROJECTVERSION: the "size" is a reserved 4, followed by 6 bytes of version.
                    position += 6;
                    continue;
                }
                if (position + size > dir.Length)
                {
                    break;
                }
                var data = new byte[size];
                Array.Copy(dir, position, data, 0, size);
                position += size;
                switch (id)
                {
                    case 0x0003:
                        codePage = BitConverter.ToUInt16(data, 0);
                        break;
                    case 0x0019:
                        current = new DirModule { Name = Encoding.GetEncoding(codePage).GetString(data) };
                        modules.Add(current);
                        break;
                    case 0x0047 when current != null:
                        current.Name = Encoding.Unicode.GetString(data);
                        break;
                    case 0x001A when current != null:
                        current.StreamName = Encoding.GetEncoding(codePage).GetString(data);
                        break;
                    case 0x0032 when current != null:
                        current.StreamName = Encoding.Unicode.GetString(data);
                        break;
                    case 0x0031 when current != null:
                        current.Offset = (int)BitConverter.ToUInt32(data, 0);
                        break;
                    case 0x0021 when current != null:
                        current.Procedural = true;
                        break;
                    case 0x0010:
                        return modules;
                }
            }
            return modules;
        }

        private static byte[] ReadAll(Stream stream)
        {
            using (stream)
            {
                using var memory = new MemoryStream();
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }
}
