// Replacement for Aspose.Cells (a commercial library that cannot be had here): reading a workbook file with
// NPOI, telling its container format, and raising the errors the loaders of the BellaTro parts expect.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    internal static class WorkbookLoader
    {
        /// <summary>Sharing violation as Windows reports it (HRESULT 0x80070020): the loaders retry from a copy.</summary>
        private const int SharingViolation = unchecked((int)0x80070020);

        /// <summary>Reads a file; a lock held by another process surfaces as a sharing violation.</summary>
        internal static byte[] ReadFile(string path)
        {
            try
            {
                using var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
                using var memory = new MemoryStream();
                stream.CopyTo(memory);
                return memory.ToArray();
            }
            catch (IOException e) when (e.GetType() == typeof(IOException) && (e.HResult & 0xFFFF) != 32 && IsLockConflict(e))
            {
                throw new IOException($"The process cannot access the file '{path}' because it is being used by another process.", SharingViolation);
            }
        }

        // On Unix a conflicting lock is reported with EWOULDBLOCK/EAGAIN (11) or EACCES on a locked region.
        private static bool IsLockConflict(IOException e) => !OperatingSystem.IsWindows() && (e.HResult == 11 || e.HResult == 35);

        /// <summary>Opens the bytes of a workbook with NPOI and tells its format.</summary>
        internal static IWorkbook Open(byte[] bytes, string extension, out FileFormatType format)
        {
            extension = extension?.TrimStart('.').ToLowerInvariant();
            if (IsZip(bytes))
            {
                format = ZipFormat(bytes);
                try
                {
                    return new XSSFWorkbook(new MemoryStream(bytes), false);
                }
                catch (Exception e) when (e is not CellsException)
                {
                    throw new CellsException(ExceptionType.FileFormat, "The file is not a readable Excel workbook.", e);
                }
            }
            if (IsCompoundFile(bytes))
            {
                POIFSFileSystem fs;
                try
                {
                    fs = new POIFSFileSystem(new MemoryStream(bytes));
                }
                catch (Exception e)
                {
                    throw new CellsException(ExceptionType.FileFormat, "The file is not a readable Excel workbook.", e);
                }
                // Every encrypted file is refused with IncorrectPassword, because Open takes no
                // password, while Aspose.Cells decrypts such a file when a password is given in
                // its load options.
                if (fs.Root.HasEntry("EncryptionInfo") || fs.Root.HasEntry("EncryptedPackage"))
                {
                    throw new CellsException(ExceptionType.IncorrectPassword, "The workbook is protected by a password.");
                }
                format = extension == "xlt" ? FileFormatType.Xlt : FileFormatType.Excel97To2003;
                try
                {
                    return new HSSFWorkbook(fs.Root, true);
                }
                catch (Exception e) when (e.GetType().Name.Contains("Encrypted") || e.InnerException?.GetType().Name.Contains("Encrypted") == true)
                {
                    throw new CellsException(ExceptionType.IncorrectPassword, "The workbook is protected by a password.", e);
                }
                catch (Exception e)
                {
                    throw new CellsException(ExceptionType.FileFormat, "The file is not a readable Excel workbook.", e);
                }
            }
            throw new CellsException(ExceptionType.FileFormat, "The file is not an Excel workbook.");
        }

        private static bool IsZip(byte[] b) => b.Length > 4 && b[0] == 0x50 && b[1] == 0x4B && b[2] == 0x03 && b[3] == 0x04;

        private static bool IsCompoundFile(byte[] b) =>
            b.Length > 8 && b[0] == 0xD0 && b[1] == 0xCF && b[2] == 0x11 && b[3] == 0xE0 && b[4] == 0xA1 && b[5] == 0xB1;

        /// <summary>The format named by the content type of the workbook part; .xlsb is read by no served package.</summary>
        private static FileFormatType ZipFormat(byte[] bytes)
        {
            string contentTypes;
            try
            {
                using var zip = new ZipArchive(new MemoryStream(bytes), ZipArchiveMode.Read);
                var entry = zip.GetEntry("[Content_Types].xml")
                    ?? throw new CellsException(ExceptionType.FileFormat, "The file is not an Excel workbook.");
                using var reader = new StreamReader(entry.Open());
                contentTypes = reader.ReadToEnd();
            }
            catch (InvalidDataException e)
            {
                throw new CellsException(ExceptionType.FileFormat, "The file is not a readable Excel workbook.", e);
            }
            // An .xlsb package is refused here, though Aspose.Cells opens .xlsb workbooks.
            if (contentTypes.Contains("application/vnd.ms-excel.sheet.binary.macroEnabled.main"))
            {
                throw new CellsException(ExceptionType.FileFormat, "The Excel binary workbook format (.xlsb) is not supported.");
            }
            if (contentTypes.Contains("application/vnd.ms-excel.template.macroEnabled.main+xml"))
            {
                return FileFormatType.Xltm;
            }
            if (contentTypes.Contains("application/vnd.ms-excel.sheet.macroEnabled.main+xml"))
            {
                return FileFormatType.Xlsm;
            }
            if (contentTypes.Contains("application/vnd.openxmlformats-officedocument.spreadsheetml.template.main+xml"))
            {
                return FileFormatType.Xltx;
            }
            if (contentTypes.Contains("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml"))
            {
                return FileFormatType.Xlsx;
            }
            throw new CellsException(ExceptionType.FileFormat, "The file is not an Excel workbook.");
        }
    }
}
