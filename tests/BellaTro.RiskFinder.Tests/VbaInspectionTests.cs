/*
 * Builds a one-cell workbook for each theory row and turns it into an xlsm that carries the row's
 * VBA modules through VbaProjectWriter. It inspects the file the way TestWorkbook does and checks
 * which inspections, from id 114 upward, report findings.
 */
using NPOI.XSSF.UserModel;
using static BellaTro.RiskFinder.Tests.VbaProjectWriter;

namespace BellaTro.RiskFinder.Tests;

public class VbaInspectionTests
{
    private const string WorkbookBase = "Attribute VB_Base = \"0{00020819-0000-0000-C000-000000000046}\"\n";

    /// <summary>
    /// Calculate holds 110 assignment lines. With the VB_Name line and CRLF endings that comes to
    /// about 3,250 bytes, under the 3,640 bytes that Compress lets a literal-only last chunk hold.
    /// </summary>
    private static readonly string LongSub = "Sub Calculate()\n" + string.Concat(Enumerable.Range(1, 110).Select(i => $"    Range(\"A{i}\").Value = {i}\n")) + "End Sub\n";

    public static TheoryData<Module[], int[]> Projects => new()
    {
        // A recorded macro that runs on closing, with no error handling anywhere.
        { [new("Module1", false, "Sub Auto_Close()\n'\n' Macro1 Macro\n'\n    Range(\"A1\").Select\nEnd Sub\n")], [114, 115, 118] },
        // Workbook events run automatically only in the workbook's own module.
        { [new("ThisWorkbook", true, WorkbookBase + "Private Sub Workbook_BeforeClose(Cancel As Boolean)\n    On Error Resume Next\nEnd Sub\n")], [115] },
        { [new("Module1", false, "Sub Workbook_BeforeClose()\n    On Error Resume Next\nEnd Sub\n")], [] },
        // One long procedure that holds nearly all the code.
        { [new("Module1", false, LongSub), new("Module2", false, "Function Twice(x)\n    On Error GoTo Fail\n    Twice = 2 * x\nFail:\nEnd Function\n")], [116, 117] },
    };

    [Theory]
    [MemberData(nameof(Projects))]
    public void VbaInspections_FindTheirIssuesInTheModules(Module[] modules, int[] expectedInspections)
    {
        var workbook = new XSSFWorkbook();
        TestWorkbook.SetCell(workbook, "A1", 1);
        // Save returns the xlsx path, and SaveAsXlsm moves that file to .xlsm and adds the
        // project, so only the returned path exists afterwards.
        var path = SaveAsXlsm(TestWorkbook.Save(workbook), modules);

        var result = TestWorkbook.Inspect(path);

        Assert.Equal(modules.Select(m => m.Name), result.VbaModules.Select(m => m.Name));
        // Distinct and Order compare only which inspections fired, not how often or in what order,
        // so the expected ids are written in ascending order. Ids below 114 are left out of the
        // check.
        Assert.Equal(expectedInspections, result.Findings.Where(f => f.InspectionId >= 114).Select(f => f.InspectionId).Distinct().Order());
    }
}
