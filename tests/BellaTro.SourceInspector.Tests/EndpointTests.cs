/*
 * Drives the service through an HttpClient from the shared ServiceFixture. It covers initialize,
 * the request checks that prepare and analyze make before the licence refusal, the JSON form of an
 * analysis result, and exporting a result to a workbook. The licence is refused, so the analyze
 * endpoint cannot produce a result. The last two tests therefore get theirs from CacheAnalysis,
 * which fills the ResultCache that export reads by the result's Guid.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.RegularExpressions;
using BellaTro.Tools.Licensing;
using Microsoft.AspNetCore.Http.Json;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using NPOI.XSSF.UserModel;

namespace BellaTro.SourceInspector.Tests;

/// <summary>
/// Each job of the service, called through the routes Program maps.
/// </summary>
public class EndpointTests(ServiceFixture service) : IClassFixture<ServiceFixture>
{
    /// <summary>
    /// xUnit makes a new instance per test, so each test gets its own client to the one service of
    /// the class fixture.
    /// </summary>
    private readonly HttpClient _client = service.CreateClient();

    [Fact]
    public async Task Initialize_ReportsVersionAndRefusedLicence_AndLogsToFile()
    {
        // GetFromJsonAsync throws on a non-success status, so this call also requires the endpoint
        // to succeed.
        var response = await _client.GetFromJsonAsync<JsonElement>("/api/initialize");

        Assert.False(string.IsNullOrEmpty(response.GetProperty("apiVersion").GetString()));
        Assert.False(response.GetProperty("licenseValid").GetBoolean());
        Assert.Equal(RefusalMessage(), response.GetProperty("licenseMessage").GetString());
        var log = await File.ReadAllTextAsync(service.LogFile);
        // Multiline lets ^ match at any line start, so the startup line may sit anywhere in the
        // log. It must carry a millisecond timestamp, the INFO level and [0].
        Assert.Matches(new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3} INFO \[0\] === BellaTro Source Inspector", RegexOptions.Multiline), log);
    }

    /// <summary>
    /// Empty parameters get 400 with their own message while filled-in requests get 403, which
    /// holds only if the request is checked before the licence.
    /// </summary>
    [Theory]
    [InlineData("/api/prepare?file=", HttpStatusCode.BadRequest, "No file selected for analysis.")]
    [InlineData("/api/prepare?file=prices.xlsx", HttpStatusCode.Forbidden, null)]
    [InlineData("/api/analyze?file=prices.xlsx&worksheet=&cellRange=B4", HttpStatusCode.BadRequest, "No worksheet selected.")]
    [InlineData("/api/analyze?file=prices.xlsx&worksheet=Prices&cellRange=B4", HttpStatusCode.Forbidden, null)]
    public async Task PrepareAndAnalyze_CheckTheRequestThenRefuseWithoutLicence(string url, HttpStatusCode status, string? message)
    {
        var response = await _client.GetAsync(url);

        Assert.Equal(status, response.StatusCode);
        // Contains rather than Equal lets the body wrap the text. Rows with a null message expect
        // the refusal text.
        Assert.Contains(message ?? RefusalMessage(), await response.Content.ReadAsStringAsync());
    }

    // The licensing stand-in's answer when it refuses.
    private static string RefusalMessage()
    {
        // The return value is ignored. Only the out message is used, as the refusal text the
        // endpoints must repeat.
        new LicenseHelper().ValidateLicense(out var message);
        return message;
    }

    [Fact]
    public void AnalyzeResult_ServedAsJson_CarriesEachObjectsDetails()
    {
        var result = service.CacheAnalysis();
        // These are the app's own serializer options, so the property names checked below match
        // what clients of the endpoint receive.
        var options = service.Services.GetRequiredService<IOptions<JsonOptions>>().Value.SerializerOptions;

        var json = JsonSerializer.SerializeToElement(result, options);

        var objects = json.GetProperty("objects").EnumerateArray().ToList();
        Assert.Equal("Prices", objects[0].GetProperty("worksheet").GetString());
        Assert.Equal("B4", objects[0].GetProperty("address").GetString());
        Assert.Equal("SUM(B1:B3)+C4+D4", objects[0].GetProperty("formula").GetString().TrimStart('='));
        Assert.Equal(result.Endpoints, json.GetProperty("endpoints").EnumerateArray().Select(x => x.GetInt32()));
    }

    [Fact]
    public async Task Export_WritesTheWorkbookWithSourceOverview()
    {
        var result = service.CacheAnalysis();
        var destination = Path.Combine(service.Folder, "export.xlsx");

        // A fresh Guid is never in the cache, so this request shows the not-found answer: status
        // 500 with a plain-text message.
        var missing = await _client.PostAsJsonAsync($"/api/analyze/{Guid.NewGuid()}/export", new { destination });
        var response = await _client.PostAsJsonAsync($"/api/analyze/{result.Guid}/export", new { destination });

        Assert.Equal(HttpStatusCode.InternalServerError, missing.StatusCode);
        Assert.Equal("Analysis result not found. Please refresh the analysis.", await missing.Content.ReadAsStringAsync());
        Assert.True(response.StatusCode == HttpStatusCode.OK, await response.Content.ReadAsStringAsync());
        var body = await response.Content.ReadFromJsonAsync<JsonElement>();
        Assert.Equal("Export successful", body.GetProperty("message").GetString());
        Assert.Equal(destination, body.GetProperty("path").GetString());
        using var stream = File.OpenRead(destination);
        var export = new XSSFWorkbook(stream);
        Assert.Equal(["Source Overview", "Prices"], Enumerable.Range(0, export.NumberOfSheets).Select(export.GetSheetName));
        Assert.Equal("A1*1.21", export.GetSheet("Prices").GetRow(0).GetCell(1).CellFormula);
        // The overview lists each source with its type.
        var overview = export.GetSheet("Source Overview");
        // GetRow and GetCell may return null for empty rows and cells, hence the null-conditional
        // calls. Column B (index 1) holds the type.
        var types = Enumerable.Range(0, overview.LastRowNum + 1).Select(r => overview.GetRow(r)?.GetCell(1)?.ToString()).ToList();
        // SkipWhile finds the header row, and the three rows after it must list these types in
        // this order.
        Assert.Equal(["Data range", "Formula constant", "Empty cell"], types.SkipWhile(x => x != "Source type").Skip(1).Take(3));
        // The external workbook links to its file, the inspection point into the copied sheet.
        var links = overview.GetHyperlinkList();
        Assert.Equal(result.Workbooks[1].FullPath, Assert.Single(links, x => x.Type == NPOI.SS.UserModel.HyperlinkType.File).Address);
        // A Document hyperlink addresses a cell inside the exported file, here B4 on the copied
        // Prices sheet.
        Assert.Contains(links, x => x.Type == NPOI.SS.UserModel.HyperlinkType.Document && x.Address == "Prices!B4");
        // The inspection point B4 is highlighted in the copied sheet.
        Assert.Equal(NPOI.SS.UserModel.FillPattern.SolidForeground, export.GetSheet("Prices").GetRow(3).GetCell(1).CellStyle.FillPattern);
    }
}
