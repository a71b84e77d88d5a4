using BellaTro.Explore.Engine;
using BellaTro.Explore.Engine.IO;
using BellaTro.Explore.Model;
using NPOI.XSSF.UserModel;

namespace BellaTro.Explore.Tests;

/// <summary>
/// Makes a workbook with NPOI in a temp folder and runs it through the engine as the analyze endpoint does.
/// </summary>
internal static class TestWorkbook
{
    public static string Save(Action<XSSFWorkbook> build, string extension = ".xlsx")
    {
        var workbook = new XSSFWorkbook();
        build(workbook);
        // Each call gets a new, uniquely named temp folder, so workbooks from different tests
        // never overwrite each other.
        var folder = Directory.CreateTempSubdirectory("bellatro-explore-tests").FullName;
        var path = Path.Combine(folder, "Test" + extension);
        using (var stream = File.Create(path))
        {
            workbook.Write(stream);
        }
        return path;
    }

    public static AnalysisResult Analyze(Action<XSSFWorkbook> build)
    {
        // The saved path goes through ExcelReader.LoadFile, so the engine reads the file from disk
        // and not the NPOI object.
        return new ExcelAnalyzer().Analyze(ExcelReader.LoadFile(Save(build)));
    }
}
