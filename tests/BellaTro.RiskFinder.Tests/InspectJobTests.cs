/*
 * Runs the whole inspection on small built workbooks and checks the result's shape rather than
 * single inspections. This covers ids, the sorted order, summaries per level and per category,
 * sheet visibility, the file name and VBA. It also pins the InspectionInfo catalogue: how many
 * categories and inspections there are, and that each inspection belongs to one category.
 * ExcelReader.LoadFile must refuse a missing file, an unsupported extension and a bad .xlsx with
 * distinct exceptions.
 */
using BellaTro.RiskFinder.Engine.IO;
using BellaTro.RiskFinder.Inspections;
using NPOI.XSSF.UserModel;

namespace BellaTro.RiskFinder.Tests;

public class InspectJobTests
{
    [Fact]
    public void Inspect_GivesFindingsOfSeveralCategoriesWithSummariesAndSheets()
    {
        // A hard-coded rate, a lookup and a hidden sheet are mixed to give at least three
        // categories. Index 1 is the second sheet, "Hidden", which is expected after Sheet1.
        var result = TestWorkbook.Inspect(
            ["A1", 10, "A2", 20, "A3", "=A1*1.21", "A4", "=VLOOKUP(A1,C1:D2,2)", "Hidden!A1", "secret"],
            workbook => workbook.SetSheetHidden(1, NPOI.SS.UserModel.SheetState.Hidden));

        var categories = result.Findings.Select(f => InspectionInfo.Inspections[f.InspectionId].Category).Distinct().ToList();
        Assert.True(categories.Count >= 3, $"categories: {string.Join(", ", categories)}");

        // The storage and the export read a finding by its id as an index.
        Assert.Equal(Enumerable.Range(0, result.Findings.Count), result.Findings.Select(f => f.Id));
        // SortedFindings must be a reordering of exactly the finding ids, with none missing or
        // repeated.
        Assert.Equal(result.Findings.Select(f => f.Id).Order(), result.SortedFindings.Order());
        Assert.Equal(result.Findings.Count, result.FindingSummary.TotalCount);
        // Each finding falls into exactly one of the three levels.
        Assert.Equal(result.Findings.Count, result.FindingSummary.RiskCount + result.FindingSummary.WeaknessCount + result.FindingSummary.ObservationCount);
        // Every catalogue category appears in the result, even one with no findings.
        Assert.Equal(InspectionInfo.Categories.Count, result.Categories.Count);
        Assert.Equal(result.Findings.Count, result.Categories.Sum(c => c.FindingSummary.TotalCount));
        Assert.Equal(["Sheet1", "Hidden"], result.Worksheets.Select(w => w.Name));
        Assert.True(result.Worksheets[1].IsHidden);
        Assert.EndsWith(".xlsx", result.Workbook.FileName);
        Assert.Empty(result.VbaModules);
    }

    [Fact]
    public void InspectionInfo_ListsEveryInspectionOnceInItsCategory()
    {
        var categorized = InspectionInfo.Categories.SelectMany(c => c.Inspections).ToList();

        // These counts must be updated whenever an inspection or category is added or removed.
        Assert.Equal(11, InspectionInfo.Categories.Count);
        Assert.Equal(56, InspectionInfo.Inspections.Count);
        // Comparing the sorted sequences proves that each inspection sits in exactly one category,
        // with none left out and none doubled.
        Assert.Equal(InspectionInfo.Inspections.Keys.Order(), categorized.Order());
        Assert.Equal("Excel Errors", InspectionInfo.Categories[0].Name);
    }

    public static TheoryData<string, Type> Mistakes => new()
    {
        { "missing.xlsx", typeof(FileNotFoundException) },
        { "notes.txt", typeof(UnsupportedFileException) },
        { "not-a-workbook.xlsx", typeof(InvalidFileException) },
    };

    [Theory]
    [MemberData(nameof(Mistakes))]
    public void LoadFile_RefusesWhatIsNoWorkbook(string fileName, Type exceptionType)
    {
        var path = Path.Combine(TestWorkbook.Folder, fileName);
        // missing.xlsx is never written, so it is absent. The other two hold plain text: the .txt
        // is refused by its extension, and the .xlsx by its content.
        if (fileName is "notes.txt" or "not-a-workbook.xlsx")
        {
            File.WriteAllText(path, "just some text");
        }

        Assert.Throws(exceptionType, () => ExcelReader.LoadFile(path));
    }
}
