/*
 * Loads Excel workbooks through Aspose.Cells, and the static constructor applies the license
 * before any load. LoadFile resolves the path, checks that the file exists, then dispatches on the
 * lowercased extension; unlisted extensions throw UnsupportedFileException. A sharing violation
 * falls back to opening a copy in a fresh temp folder. Load failures are mapped to
 * PasswordProtectedFileException or InvalidFileException.
 */
using Aspose.Cells;
using System;
using System.IO;

namespace BellaTro.RiskFinder.Engine.IO;

/// <summary>
/// Can be used to load Excel files in Aspose.Cells.Workbook instances.
/// </summary>
public static class ExcelReader
{
    static ExcelReader()
    {
        AsposeComponentLicenser.SetValidKey();
    }

    public static Workbook LoadFile(string path)
    {
        string fullPath = Path.GetFullPath(path);
        string fileName = Path.GetFileName(fullPath);
        // For "Book.XLSX" this yields "xlsx".
        string extension = Path.GetExtension(fullPath).TrimStart('.').ToLower();

        if (!File.Exists(fullPath))
        {
            // Only the file name goes in the message, not the full path.
            throw new FileNotFoundException($"File not found: {fileName}");
        }

        switch (extension)
        {
            case "xls":
            case "xlt":
            case "xlsb":
            case "xlsm":
            case "xltm":
            case "xlsx":
            case "xltx":
                try
                {
                    Workbook result;
                    // The catch below tests the low word of HResult against 32, the Windows
                    // sharing-violation code.
                    try
                    {
                        // First try normally.
                        result = new Workbook(fullPath);
                    }
                    catch (IOException ex) when ((ex.HResult & 0xFFFF) == 32)
                    {
                        // Sharing violation; file is probably in use by Excel.
                        // Try opening it from a temp folder.
                        result = TryOpenFromTempFolder(fullPath, fileName);
                    }
                    return result;
                }
                catch (CellsException ex) when (ex.Code == ExceptionType.Password)
                {
                    // This clause comes before the general handler, so password errors keep their
                    // own type, including those raised by the temp-folder fallback.
                    throw new PasswordProtectedFileException("Unable to read password-protected Excel file.", ex);
                }
                catch (Exception ex)
                {
                    // Any other failure, including a failed temp copy, is wrapped with the
                    // original as inner exception.
                    throw new InvalidFileException("Unable to read this Excel file.", ex);
                }
            default: throw new UnsupportedFileException($"Unsupported file extension: {fileName}");
        }
    }

    private static Workbook TryOpenFromTempFolder(string sourcePath, string fileName)
    {
        // A random subfolder lets the copy keep its original file name.
        string tempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        string tempPath = Path.Combine(tempFolder, fileName);

        Directory.CreateDirectory(tempFolder);
        File.Copy(sourcePath, tempPath);

        try
        {
            // FileName is reset to the source path so the workbook reports the real location.
            return new Workbook(tempPath)
            {
                FileName = sourcePath,
            };
        }
        finally
        {
            // Runs whether loading succeeds or throws; the file goes first because
            // Directory.Delete needs an empty folder.
            File.Delete(tempPath);
            Directory.Delete(tempFolder);
        }
    }
}
