/*
 * Opens Excel workbook files through Aspose.Cells, with the license applied once in the static
 * constructor. LoadFile resolves the full path, checks that the file exists and has a supported
 * extension, then builds the workbook. If opening fails with an IOException whose HResult low 16
 * bits equal 32, it opens a copy placed in a fresh temporary folder instead. Library failures are
 * wrapped in the engine's own exception types.
 */
using Aspose.Cells;

namespace BellaTro.Explore.Engine.IO;

public static class ExcelReader
{
    /// <summary>
    /// Runs once, before the first use of LoadFile, so the license is set before any Workbook is
    /// built here.
    /// </summary>
    static ExcelReader()
    {
        AsposeComponentLicenser.SetValidKey();
    }
    
    public static Workbook LoadFile(string filePath)
    {
        var fullPath = Path.GetFullPath(filePath);
        var fileName = Path.GetFileName(fullPath);
        // The dot is stripped and the text lowercased so that "Book.XLSX" matches the "xlsx" case
        // label.
        var extension = Path.GetExtension(fullPath).TrimStart('.').ToLower();
        
        if (!File.Exists(fullPath))
            throw new FileNotFoundException($"File not found: {fileName}");
        
        switch(extension)
        {
            case "xls":
            case "xlt":
            case "xlsb":
            case "xlsm":
            case "xltm":
            case "xlsx":
            case "xltx":
                // The inner catch only reroutes the HResult case. Errors thrown by
                // TryOpenFromTempFolder still reach the outer catches, so a password error on the
                // copy still becomes PasswordProtectedFileException and anything else becomes
                // InvalidFileException.
                try
                {
                    try
                    {
                        return new Workbook(fullPath);
                    }
                    catch (IOException e) when ((e.HResult & 0xFFFF) == 32)
                    {
                        return TryOpenFromTempFolder(fullPath, fileName);
                    }
                }
                catch (CellsException e) when (e.Code == ExceptionType.IncorrectPassword)
                {
                    throw new PasswordProtectedFileException($"Unable to read password-protected Excel file.", e);
                }
                catch (Exception e)
                {
                    throw new InvalidFileException("Unable to read this Excel file.", e);
                }

            default:
                throw new UnsupportedFileException($"Unsupported file extension: {fileName}");
        }
    }

    /// <summary>
    /// The random subfolder keeps copies from clashing while the copy keeps the original file name
    /// and extension. The finally block removes the copy and the folder whether or not opening
    /// succeeds.
    /// </summary>
    private static Workbook TryOpenFromTempFolder(string path, string fileName)
    {
        var tempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        var tempPath = Path.Combine(tempFolder, fileName);
        
        Directory.CreateDirectory(tempFolder);
        File.Copy(path, tempPath);

        try
        {
            // Because the FileName property is set from the temp folder,
            // we have to pass the FileName explicitly to Aspose.
            return new Workbook(tempPath) { FileName = path };
        }
        finally
        {
            File.Delete(tempPath);
            Directory.Delete(tempFolder);
        }
    }
}
