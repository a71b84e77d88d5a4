/*
 * Runs each Risk Finder HTTP endpoint in process through the ServiceFixture's client and checks
 * status codes, content types and the files each endpoint writes. Without a valid licence,
 * initialize reports the refusal and inspect answers 403. The other tests get past that by putting
 * an inspection straight into the ResultCache with CacheInspection and addressing it by its Guid.
 * xUnit shares one fixture, and so one host, temp folder, cache and log file, across the class,
 * while each test makes its own cache entry.
 */
using System.Net;
using System.Net.Http.Json;
using BellaTro.RiskFinder.API.Models;
using BellaTro.RiskFinder.Model.Findings;
using BellaTro.Tools.Licensing;
using NPOI.XSSF.UserModel;

namespace BellaTro.RiskFinder.API.Tests;

/// <summary>
/// Each endpoint through the handlers as Program maps them; behind the licence from an inspection result in the cache.
/// </summary>
public class EndpointTests(ServiceFixture service) : IClassFixture<ServiceFixture>
{
    /// <summary>
    /// xUnit builds a new test-class instance for each test, so each test gets its own client, but
    /// every client talks to the one shared host.
    /// </summary>
    private readonly HttpClient _client = service.CreateClient();

    /// <summary>
    /// The run relies on there being no valid licence: LicenseValid must be false and the message
    /// must equal Refusal. The saved-files map must be present even when nothing has been saved.
    /// </summary>
    [Fact]
    public async Task Initialize_ReportsVersionRefusedLicenceAndSavedFiles()
    {
        var response = await _client.GetFromJsonAsync<InitializeResponse>("/api/initialize");

        Assert.False(string.IsNullOrEmpty(response!.ApiVersion));
        Assert.False(response.LicenseValid);
        Assert.Equal(Refusal, response.LicenseMessage);
        Assert.Null(response.Inspections);
        Assert.NotNull(response.SavedFiles);
    }

    /// <summary>
    /// The empty-file case expects 400 rather than 403, so the service checks the file argument
    /// before the licence.
    /// </summary>
    [Theory]
    [InlineData("/api/inspect?file=", HttpStatusCode.BadRequest)]
    [InlineData("/api/inspect?file=prices.xlsx", HttpStatusCode.Forbidden)]
    public async Task Inspect_NeedsAFileAndAValidLicence(string url, HttpStatusCode expected)
    {
        var response = await _client.GetAsync(url);

        Assert.Equal(expected, response.StatusCode);
        if (expected == HttpStatusCode.Forbidden)
        {
            Assert.Equal(Refusal, await response.Content.ReadAsStringAsync());
        }
    }

    [Fact]
    public async Task Picture_DrawsTheFindingCellsAsPng()
    {
        // The fixture's formulas hold a hard-coded rate and a reference to an empty cell, so at
        // least one CellFinding is expected for the picture to draw.
        var entry = service.CacheInspection();
        var finding = entry.Result.Findings.OfType<CellFinding>().First();

        var response = await _client.GetAsync($"/api/inspect/{entry.Guid}/picture?findingId={finding.Id}");

        Assert.Equal("image/png", response.Content.Headers.ContentType?.MediaType);
        // Besides the header, the body's first four bytes must match the PNG signature, so a body
        // with the wrong content but the right header still fails.
        Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, (await response.Content.ReadAsByteArrayAsync())[..4]);
        var notFound = await _client.GetAsync($"/api/inspect/{Guid.NewGuid()}/picture?findingId={finding.Id}");
        // An unknown Guid gives 500, not 404.
        Assert.Equal(HttpStatusCode.InternalServerError, notFound.StatusCode);
    }

    [Fact]
    public async Task Export_WritesSummaryAndDetailsSheets()
    {
        var entry = service.CacheInspection();
        // Writing inside the fixture folder means the export is removed when the fixture is
        // disposed.
        var destination = Path.Combine(service.Folder, "export.xlsx");

        var response = await _client.PostAsJsonAsync($"/api/inspect/{entry.Guid}/export", ExportOf(destination));

        Assert.Equal(destination, (await response.Content.ReadFromJsonAsync<ExportResponse>())!.Path);
        using var export = new XSSFWorkbook(destination);
        // The summary table totals the Total column.
        var summary = ((XSSFSheet)export.GetSheet("Summary")).GetTables().Single().GetCTTable().tableColumns.tableColumn;
        Assert.Equal("Total", Assert.Single(summary, c => c.totalsRowFunction == NPOI.OpenXmlFormats.Spreadsheet.ST_TotalsRowFunction.sum).name);
        var details = export.GetSheet("Details");
        Assert.True(details.LastRowNum >= entry.Result.Findings.Count);
        // The "Find it" and "Fix it" columns hold the findings' texts without markup.
        var texts = Enumerable.Range(0, details.LastRowNum + 1).SelectMany(r => new[] { details.GetRow(r)?.GetCell(6), details.GetRow(r)?.GetCell(7) })
            .Select(x => x?.ToString()).OfType<string>().SkipWhile(x => x != "Find it").Skip(2).ToList();
        Assert.NotEmpty(texts);
        // Fails on the start of an HTML tag, an HTML entity such as &amp; or a bold ** marker.
        Assert.All(texts, x => Assert.DoesNotMatch(@"<[a-zA-Z/]|&[a-z]+;|\*\*", x));
        var noDestination = await _client.PostAsJsonAsync($"/api/inspect/{entry.Guid}/export", ExportOf(""));
        Assert.Equal(HttpStatusCode.BadRequest, noDestination.StatusCode);
    }

    [Fact]
    public async Task AiExport_WritesTheExportAndThePrompt()
    {
        var entry = service.CacheInspection();
        // Empty status and note maps, so the prompt is the only input that matters.
        var request = new AiExportRequest { Prompt = "Explain these risks.", FindingStatuses = [], FindingNotes = [], InspectionNotes = [] };

        var response = await _client.PostAsJsonAsync($"/api/inspect/{entry.Guid}/ai-export", request);

        var files = (await response.Content.ReadFromJsonAsync<AiExportResponse>())!;
        Assert.True(File.Exists(files.ExportPath));
        Assert.Equal(request.Prompt, File.ReadAllText(files.PromptPath));
        // Removes the folder the service chose for the export, since it lies outside the fixture
        // folder.
        Directory.Delete(Path.GetDirectoryName(files.ExportPath)!, true);
        // A prompt of only whitespace counts as missing and must give 400.
        request.Prompt = " ";
        var noPrompt = await _client.PostAsJsonAsync($"/api/inspect/{entry.Guid}/ai-export", request);
        Assert.Equal(HttpStatusCode.BadRequest, noPrompt.StatusCode);
    }

    [Fact]
    public async Task Progress_IsSavedRestoredAndDeleted()
    {
        var entry = service.CacheInspection();
        var finding = entry.Result.Findings[0];
        // Statuses and notes are keyed by the finding's Id.
        var request = new SaveRequest { FindingStatuses = new() { [finding.Id] = "acceptable" }, FindingNotes = new() { [finding.Id] = "Checked." }, InspectionNotes = [] };
        var url = $"/api/inspect/{entry.Guid}";

        (await _client.PostAsJsonAsync($"{url}/save-progress", request)).EnsureSuccessStatusCode();
        var restored = await _client.GetFromJsonAsync<RestoreResponse>($"{url}/restore-progress");
        var initialized = await _client.GetFromJsonAsync<InitializeResponse>("/api/initialize");
        (await _client.DeleteAsync($"{url}/delete-progress")).EnsureSuccessStatusCode();

        Assert.Equal("acceptable", restored!.FindingStatuses[finding.Id]);
        Assert.Equal("Checked.", restored.FindingNotes[finding.Id]);
        Assert.Contains(service.WorkbookFile, initialized!.SavedFiles.Keys);
        Assert.Equal(HttpStatusCode.InternalServerError, (await _client.GetAsync($"{url}/restore-progress")).StatusCode);
        // Guid.Empty is refused as a missing id.
        var noId = await _client.PostAsJsonAsync($"/api/inspect/{Guid.Empty}/save-progress", request);
        Assert.Equal(HttpStatusCode.BadRequest, noId.StatusCode);
    }

    [Fact]
    public async Task ImportProgress_ReadsBackAnExportedFile()
    {
        var entry = service.CacheInspection();
        var finding = entry.Result.Findings[0];
        var export = ExportOf(Path.Combine(service.Folder, "progress.xlsx"));
        // Only one status is set, so the import must give back exactly one entry.
        export.FindingStatuses[finding.Id.ToString()] = "unacceptable";
        (await _client.PostAsJsonAsync($"/api/inspect/{entry.Guid}/export", export)).EnsureSuccessStatusCode();

        var imported = await _client.GetFromJsonAsync<RestoreResponse>($"/api/inspect/{entry.Guid}/import-progress?file={Uri.EscapeDataString(export.Destination)}");

        Assert.Equal("unacceptable", Assert.Single(imported!.FindingStatuses).Value);
        var noFile = await _client.GetAsync($"/api/inspect/{entry.Guid}/import-progress");
        Assert.Equal(HttpStatusCode.BadRequest, noFile.StatusCode);
    }

    [Fact]
    public async Task Warmup_InspectsTheEmbeddedSampleAtStart()
    {
        // Reading Services starts the host, and with it the warmup. The loop below polls for up to
        // 600 × 100 ms, or 60 seconds.
        _ = service.Services;
        for (var i = 0; i < 600 && !ReadLog().Contains("Engine warmup finished"); i++)
        {
            await Task.Delay(100);
        }

        // Also pins the log line format: date, time to milliseconds, INFO, a bracketed 0, then the
        // message.
        Assert.Matches(@"\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3} INFO \[0\] Engine warmup finished\.", ReadLog());
    }

    /// <summary>
    /// Gives "" when the licence is valid. In that case Initialize fails on LicenseValid anyway.
    /// </summary>
    private static string Refusal => new LicenseHelper().ValidateLicense(out var message) ? "" : message;

    private static ExportRequest ExportOf(string destination) =>
        new() { Destination = destination, FindingStatuses = [], FindingNotes = [], InspectionNotes = [] };

    private string ReadLog()
    {
        if (!File.Exists(service.LogFile))
        {
            return "";
        }
        // FileShare.ReadWrite lets the file open while the service's logger still holds it open
        // for writing.
        using var reader = new StreamReader(new FileStream(service.LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
        return reader.ReadToEnd();
    }
}
