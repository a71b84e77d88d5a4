using BellaTro.SourceInspector.API.Helpers;
using BellaTro.SourceInspector.Engine.IO;
using BellaTro.SourceInspector.Model;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using NPOI.XSSF.UserModel;

namespace BellaTro.SourceInspector.Tests;

/// <summary>
/// The Source Inspector service as Program starts it (log file in a temp folder), and a workbook made for analysis.
/// </summary>
public sealed class ServiceFixture : WebApplicationFactory<Program>
{
    /// <summary>
    /// One folder per fixture, deleted in Dispose.
    /// </summary>
    public string Folder { get; } = Directory.CreateTempSubdirectory("sourceinspector-api-").FullName;
    /// <summary>
    /// ConfigureWebHost points the file logger here, so the initialize test can read it.
    /// </summary>
    public string LogFile => Path.Combine(Folder, "service.log");
    public string WorkbookFile => Path.Combine(Folder, "prices.xlsx");

    public ServiceFixture()
    {
        // A total over prices that each add a hard-coded tax to an amount, plus an empty fee cell and a rate linked
        // from rates.xlsx.
        var workbook = new XSSFWorkbook();
        var sheet = workbook.CreateSheet("Prices");
        // A1:A3 = 10, 20, 30, and B1:B3 = 12.1, 24.2, 36.3, so SUM(B1:B3) is 72.6. C4 is never
        // created and stays an empty cell.
        for (var r = 0; r < 3; r++)
        {
            var row = sheet.CreateRow(r);
            row.CreateCell(0).SetCellValue(10 * (r + 1));
            row.CreateCell(1).SetCellFormula($"A{r + 1}*1.21");
        }
        var total = sheet.CreateRow(3);
        total.CreateCell(1).SetCellFormula("SUM(B1:B3)+C4+D4");
        // D4 needs a cell, because AddExternalLink finds it with Single and would throw without
        // it. Its value is then replaced by the link formula.
        total.CreateCell(3).SetCellValue(0);
        using (var stream = File.Create(WorkbookFile))
        {
            workbook.Write(stream);
        }
        SourceDetectionTests.AddExternalLink(WorkbookFile, "D4", "[1]Rates!A1");
    }

    protected override void ConfigureWebHost(IWebHostBuilder builder) => builder.UseSetting("Logging:File:Path", LogFile);

    /// <summary>
    /// Analyzes the total behind the licence check and puts workbook and result in the cache as the analyze endpoint does.
    /// </summary>
    public SourceInspectionResult CacheAnalysis()
    {
        var cache = Services.GetRequiredService<ResultCache>();
        var workbook = ExcelReader.LoadFile(WorkbookFile);
        // The workbook is cached under its path and the result under its Guid, which the export
        // route looks up.
        cache.SetWorkbook(WorkbookFile, workbook);
        var result = new Engine.SourceInspector().Analyze(workbook, "Prices", "B4", CancellationToken.None);
        cache.SetResult(result);
        return result;
    }

    protected override void Dispose(bool disposing)
    {
        // The service is disposed first so it releases the log file before the folder is deleted.
        base.Dispose(disposing);
        if (Directory.Exists(Folder))
        {
            Directory.Delete(Folder, true);
        }
    }
}
