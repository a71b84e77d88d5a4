/*
 * Hosts the web service in memory through WebApplicationFactory and calls its endpoints over
 * HttpClient, with one factory and host shared by every test in the class.
 * LicenseHelper.ValidateLicense returns false in this build, so initialize reports the refusal and
 * analyze answers 403. The tests that need a result therefore run the engine directly through
 * TestWorkbook.Analyze. They put that result in the ResultCache the host resolves, then call the
 * export endpoints with its Guid. The last test builds a second host with an extra logger to watch
 * the start-up warmup.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using BellaTro.Explore.API.Helpers;
using BellaTro.Explore.API.Models;
using BellaTro.Explore.Engine.IO;
using BellaTro.Explore.Model;
using BellaTro.Tools.Licensing;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace BellaTro.Explore.Tests;

/// <summary>
/// The service's jobs, through the endpoints and services as Program joins them.
/// </summary>
public class ApiTests(WebApplicationFactory<Program> factory) : IClassFixture<WebApplicationFactory<Program>>
{
    /// <summary>
    /// Report!A1 doubles Data!A1 (2), which gives the workbook exactly one cross-sheet reference.
    /// The serialization test counts on that single reference, and the filtered export's table
    /// ranges follow from this layout.
    /// </summary>
    private static void BuildSample(XSSFWorkbook workbook)
    {
        var data = workbook.CreateSheet("Data");
        data.CreateRow(0).CreateCell(0).SetCellValue(2);
        var report = workbook.CreateSheet("Report");
        report.CreateRow(0).CreateCell(0).SetCellFormula("Data!A1*2");
    }

    /// <summary>Puts the engine's result in the cache as the analyze endpoint does (the licence stand-in refuses).</summary>
    private AnalysisResult CacheResult()
    {
        // The endpoints find the entry only under the Guid the engine gave the result; an unknown
        // Guid makes export answer 500, as the missing case below shows.
        var result = TestWorkbook.Analyze(BuildSample);
        factory.Services.GetRequiredService<ResultCache>().SetResult(new AnalysisCacheEntry { Guid = result.Guid, Result = result });
        return result;
    }

    private static string RefusalMessage()
    {
        // The message is read from a new LicenseHelper rather than copied as text, so these
        // assertions follow whatever ValidateLicense returns.
        new LicenseHelper().ValidateLicense(out var message);
        return message;
    }

    [Fact]
    public async Task Initialize_ReportsVersionAndRefusedLicense()
    {
        var response = await factory.CreateClient().GetFromJsonAsync<InitializeResponse>("/api/initialize");

        Assert.Equal("1.6.6", response!.ApiVersion);
        Assert.False(response.LicenseValid);
        Assert.Equal(RefusalMessage(), response.LicenseMessage);
    }

    /// <summary>
    /// An empty file name is rejected with 400 even though the licence would also refuse. So the
    /// file check comes before the licence check, and any non-empty path, existing or not, reaches
    /// the licence and gets 403.
    /// </summary>
    [Theory]
    [InlineData("", HttpStatusCode.BadRequest)]
    [InlineData("/tmp/any.xlsx", HttpStatusCode.Forbidden)]
    public async Task Analyze_RefusesWithoutFileOrLicense(string file, HttpStatusCode status)
    {
        var message = status == HttpStatusCode.Forbidden ? RefusalMessage() : "No file selected for analysis.";
        var response = await factory.CreateClient().GetAsync("/api/analyze?file=" + Uri.EscapeDataString(file));

        Assert.Equal(status, response.StatusCode);
        Assert.Contains(message, await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public void Analyze_BehindLicense_ResultSerializesThroughServiceJson()
    {
        var result = TestWorkbook.Analyze(BuildSample);
        // The host's own JsonOptions are used, so the property names and value shapes match what
        // the endpoints send, such as camelCase "worksheets" and "isOutput".
        var options = factory.Services.GetRequiredService<IOptions<JsonOptions>>().Value.SerializerOptions;

        using var json = JsonDocument.Parse(JsonSerializer.Serialize(result, options));

        // "worksheets" is a JSON object keyed by id rather than an array, so the Report sheet is
        // found by its "name" property.
        var report = json.RootElement.GetProperty("worksheets").EnumerateObject()
            .Single(x => x.Value.GetProperty("name").GetString() == "Report").Value;
        // Each entry of a worksheet's formulas list must serialize as a string, not as a nested
        // object.
        Assert.Equal(JsonValueKind.String, report.GetProperty("formulas")[0].ValueKind);
        Assert.True(report.GetProperty("isOutput").GetBoolean());
        // The one reference is Report!A1 reading Data!A1.
        Assert.Equal(1, json.RootElement.GetProperty("totalReferences").GetInt32());
    }

    [Fact]
    public void Analyze_BehindLicense_RefusesUnsupportedFile()
    {
        var path = TestWorkbook.Save(BuildSample, ".csv");

        Assert.Throws<UnsupportedFileException>(() => ExcelReader.LoadFile(path));
    }

    [Fact]
    public async Task Export_WritesWorkbookOfCachedResult()
    {
        var result = CacheResult();
        // Each run writes into its own new temporary folder, so files from earlier runs cannot be
        // mistaken for this export.
        var destination = Path.Combine(Directory.CreateTempSubdirectory().FullName, "export.xlsx");
        var client = factory.CreateClient();

        var response = await client.PostAsJsonAsync($"/api/analyze/{result.Guid}/export", new ExportRequest { Destination = destination });
        // The Guid is unknown to the cache, and the endpoint answers 500 rather than 404.
        var missing = await client.PostAsJsonAsync($"/api/analyze/{Guid.NewGuid()}/export", new ExportRequest { Destination = destination });

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        using var export = new XSSFWorkbook(destination);
        Assert.NotNull(export.GetSheet("Summary"));
        Assert.Equal(HttpStatusCode.InternalServerError, missing.StatusCode);

        // One worksheet's export lists that worksheet only, and its tables lose the worksheet column.
        var report = Path.Combine(Path.GetDirectoryName(destination)!, "report.xlsx");
        await client.PostAsJsonAsync($"/api/analyze/{result.Guid}/export", new ExportRequest { Destination = report, FilterWorksheet = "Report" });
        using var filtered = new XSSFWorkbook(report);
        // The ranges pin the filtered layout: two tables side by side from row 3, the first two
        // columns wide and the second five, with column C between them.
        var tables = ((XSSFSheet)filtered.GetSheet("Cells")).GetTables().ToDictionary(t => t.Name, t => t.GetCTTable().@ref);
        Assert.Equal("A3:B5", tables["TableCells1"]);
        Assert.Equal("D3:H5", tables["TableCells2"]);
    }

    [Fact]
    public async Task AiExport_WritesExportAndPrompt()
    {
        var result = CacheResult();
        var client = factory.CreateClient();

        var response = await client.PostAsJsonAsync($"/api/analyze/{result.Guid}/ai-export", new AiExportRequest { Prompt = "Explain this model." });
        // A prompt of whitespace only is refused with 400.
        var noPrompt = await client.PostAsJsonAsync($"/api/analyze/{result.Guid}/ai-export", new AiExportRequest { Prompt = " " });

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        var paths = await response.Content.ReadFromJsonAsync<AiExportResponse>();
        Assert.True(File.Exists(paths!.ExportPath));
        // The prompt is written to its own file unchanged.
        Assert.Equal("Explain this model.", File.ReadAllText(paths.PromptPath));
        Assert.Equal(HttpStatusCode.BadRequest, noPrompt.StatusCode);
    }

    [Fact]
    public async Task Warmup_AnalyzesSampleAtStart()
    {
        var logs = new ListLoggerProvider();
        // WithWebHostBuilder builds a separate host with the list logger added. Creating a client
        // starts that host, and starting it sets off the warmup.
        using var app = factory.WithWebHostBuilder(b => b.ConfigureLogging(l => l.AddProvider(logs)));
        app.CreateClient();

        // This polls every 100 ms, at most 300 times, so the warmup gets about 30 seconds to log
        // its message.
        for (var i = 0; i < 300 && !logs.Has("Engine warmup finished"); i++)
        {
            await Task.Delay(100);
        }

        Assert.True(logs.Has("Engine warmup finished"));
    }

    /// <summary>
    /// One object serves as the provider and as every logger it hands out. Its list is locked
    /// because the warmup may log from another thread while the test reads it.
    /// </summary>
    private sealed class ListLoggerProvider : ILoggerProvider, ILogger
    {
        private readonly List<string> _messages = [];
        /// <summary>
        /// Matches by prefix, since the warmup message may carry more text after its opening words.
        /// </summary>
        public bool Has(string start) { lock (_messages) return _messages.Any(x => x.StartsWith(start)); }
        public ILogger CreateLogger(string categoryName) => this;
        public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;
        public bool IsEnabled(LogLevel logLevel) => true;
        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
        {
            lock (_messages) _messages.Add(formatter(state, exception));
        }
        public void Dispose() { }
    }
}
