/*
 * Builds and runs the web host: file logging with a custom entry format, an in-memory cache, a
 * result cache and a license helper as singletons, source-generated JSON metadata first in the
 * resolver chain, then the initialize, prepare, analyze and export endpoints.
 */
using BellaTro.SourceInspector.API.Endpoints;
using BellaTro.SourceInspector.API.Helpers;
using BellaTro.SourceInspector.API.Json;
using BellaTro.Tools.Licensing;

var builder = WebApplication.CreateBuilder(args);

builder.Logging.AddFile(builder.Configuration.GetSection("Logging:File"), options =>
{
    options.FormatLogEntry = LogHelper.FormatLogEntry;
});

builder.Services.AddMemoryCache();
builder.Services.AddSingleton<ResultCache>();
builder.Services.AddSingleton(new LicenseHelper(
    ApplicationHelper.GetLicenseSettingsPath(),
    ApplicationHelper.GetLicenseConfiguration(builder.Configuration)));

builder.Services.ConfigureHttpJsonOptions(options =>
{
    options.SerializerOptions.TypeInfoResolverChain.Insert(0, SourceGenerationContext.Default);
});

var app = builder.Build();

InitializeEndpoint.Create(app);
PrepareEndpoint.Create(app);
AnalyzeEndpoint.Create(app);
ExportEndpoint.Create(app);

app.Run();
