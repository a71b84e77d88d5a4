using BellaTro.RiskFinder.API.Helpers;
using BellaTro.RiskFinder.API.Models;
using BellaTro.RiskFinder.Engine;
using BellaTro.RiskFinder.Engine.IO;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using NPOI.XSSF.UserModel;

namespace BellaTro.RiskFinder.API.Tests;

/// <summary>
/// The Risk Finder service as Program starts it (log file in a temp folder), and a workbook made for inspection.
/// </summary>
public sealed class ServiceFixture : WebApplicationFactory<Program>
{
    /// <summary>
    /// One temp folder per fixture holds the log, the workbook and the exports; Dispose deletes it.
    /// </summary>
    public string Folder { get; } = Directory.CreateTempSubdirectory("riskfinder-api-").FullName;
    public string LogFile => Path.Combine(Folder, "service.log");
    public string WorkbookFile => Path.Combine(Folder, "prices.xlsx");

    public ServiceFixture()
    {
        // Prices with a hard-coded rate and a reference to an empty cell in each formula; saved as Excel saves it.
        var workbook = new XSSFWorkbook();
        workbook.GetProperties().CoreProperties.Modified = DateTime.Now;
        var sheet = workbook.CreateSheet("Prices");
        for (var r = 0; r < 4; r++)
        {
            var row = sheet.CreateRow(r);
            row.CreateCell(0).SetCellValue(10 * (r + 1));
            // Row 1 gives B1 = A1*1.21+D1 with A1 = 10; column D stays empty.
            row.CreateCell(1).SetCellFormula($"A{r + 1}*1.21+D{r + 1}");
        }
        using var stream = File.Create(WorkbookFile);
        workbook.Write(stream);
    }

    /// <summary>
    /// Sends the service log into the fixture folder, where the warmup test reads it.
    /// </summary>
    protected override void ConfigureWebHost(IWebHostBuilder builder) => builder.UseSetting("Logging:File:Path", LogFile);

    /// <summary>
    /// Inspects the workbook behind the licence check and puts the result in the cache as the inspect endpoint does.
    /// </summary>
    public InspectionCacheEntry CacheInspection()
    {
        var workbook = ExcelReader.LoadFile(WorkbookFile);
        var result = new ExcelInspector().Inspect(workbook);
        // The cache entry keeps the loaded workbook alongside the result.
        var entry = new InspectionCacheEntry { Guid = result.Guid, Result = result, Workbook = workbook };
        Services.GetRequiredService<ResultCache>().SetResult(entry);
        return entry;
    }

    protected override void Dispose(bool disposing)
    {
        // The host is stopped first, so the log file is released before the folder is deleted.
        base.Dispose(disposing);
        if (Directory.Exists(Folder))
        {
            Directory.Delete(Folder, true);
        }
    }
}
