/*
 * Builds and runs the web host: file logging with a custom entry format, an in-memory cache with a
 * result cache, a license helper and a warmup hosted service, source-generated JSON metadata, and
 * then the endpoint groups are mapped on the built app before it runs.
 */
using BellaTro.Explore.API.Endpoints;
using BellaTro.Explore.API.Helpers;
using BellaTro.Explore.API.Json;
using BellaTro.Tools.Licensing;

var builder = WebApplication.CreateBuilder(args);

// Logging to file.
builder.Logging.AddFile(builder.Configuration.GetSection("Logging:File"),
    options => options.FormatLogEntry = LogHelper.FormatLogEntry);

// Services.
builder.Services.AddMemoryCache();
builder.Services.AddSingleton<ResultCache>();
// With a factory, the license helper is built the first time it is resolved, not while services
// are registered.
builder.Services.AddSingleton(_ => new LicenseHelper(ApplicationHelper.GetLicenseSettingsPath(),
    ApplicationHelper.GetLicenseConfiguration(builder.Configuration)));
builder.Services.AddHostedService<WarmupService>();

// JSON.
builder.Services.ConfigureHttpJsonOptions(options =>
    options.SerializerOptions.TypeInfoResolverChain.Insert(0, SourceGenerationContext.Default));

var app = builder.Build();

// Endpoints.
InitializeEndpoint.Create(app);
AnalyzeEndpoint.Create(app);
ExportEndpoint.Create(app);
AiExportEndpoint.Create(app);

app.Run();

