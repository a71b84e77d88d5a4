using System;
using System.IO;

namespace BellaTro.SourceInspector.Engine.IO;

public static class ExcelReader
{
    /// <summary>
    /// Runs once before the first LoadFile call, so the license is set before any Workbook is
    /// created.
    /// </summary>
    static ExcelReader()
    {
        AsposeComponentLicenser.SetValidKey();
    }

    /// <summary>
    /// Loads an excel workbook file with Aspose.
    /// When a file is locked, we try to open it from a copy in a temporary folder.
    /// </summary>
    /// <param name="filePath">Full path to the input file.</param>
    /// <returns><see cref="Aspose.Cells.Workbook"/> of results.</returns>
    /// <exception cref="FileNotFoundException">When file does not exist.</exception>
    /// <exception cref="UnsupportedFileException">When file does not have a supported file extension.</exception>
    /// <exception cref="InvalidFileException">When Aspose throws an unknown error.</exception>
    /// <exception cref="PasswordProtectedFileException">When Aspose says you must supply a password to read this file.</exception>
    public static Aspose.Cells.Workbook LoadFile(string filePath)
    {
        var fullPath = Path.GetFullPath(filePath);
        var fileName = Path.GetFileName(fullPath);

        // Lowercased without the dot, so "Book.XLSX" matches "xlsx"; a name with no extension
        // reaches the default case.
        var extension = Path.GetExtension(fullPath).TrimStart('.').ToLower();

        // Existence is checked before the extension, so a missing file reports not found even with
        // an unsupported extension.
        if (!File.Exists(fullPath))
        {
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
                // Failures from the temp-copy retry are also wrapped here; CellsException codes
                // other than IncorrectPassword become InvalidFileException.
                try
                {
                    Aspose.Cells.Workbook result;
                    // Only a sharing violation (low 16 bits of HResult equal 32) retries from a
                    // copy.
                    try
                    {
                        result = new Aspose.Cells.Workbook(fullPath);
                    }
                    catch (IOException e) when ((e.HResult & 0xFFFF) == 32)
                    {
                        result = TryOpenFromTempFolder(fullPath, fileName);
                    }
                    return result;
                }
                catch (Aspose.Cells.CellsException e) when (e.Code == Aspose.Cells.ExceptionType.IncorrectPassword)
                {
                    throw new PasswordProtectedFileException("Unable to read password-protected Excel file.", e);
                }
                catch (Exception e)
                {
                    throw new InvalidFileException("Unable to read this Excel file.", e);
                }
            default:
                throw new UnsupportedFileException($"Unsupported file extension: {fileName}");
        }
    }

    private static Aspose.Cells.Workbook TryOpenFromTempFolder(string fullPath, string fileName)
    {
        var tempWorkFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        var tempFilePath = Path.Combine(tempWorkFolder, fileName);
        Directory.CreateDirectory(tempWorkFolder);
        File.Copy(fullPath, tempFilePath);
        try
        {
            // FileName is reset so the workbook reports the original path, not the temp copy.
            return new Aspose.Cells.Workbook(tempFilePath) { FileName = fullPath };
        }
        finally
        {
            // The file goes first because Directory.Delete here needs an empty folder.
            File.Delete(tempFilePath);
            Directory.Delete(tempWorkFolder);
        }
    }
}

public class InvalidFileException(string message, Exception innerException) : Exception(message, innerException);
public class PasswordProtectedFileException(string message, Exception innerException) : Exception(message, innerException);
public class UnsupportedFileException(string message) : Exception(message);
