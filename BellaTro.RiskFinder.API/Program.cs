/*
 * Builds and runs the web host: file logging with its own format and filter, source-generated JSON
 * metadata put first in the resolver chain, an in-memory cache with result cache, result storage,
 * a license helper and a warmup hosted service. The endpoint groups are then mapped on the built
 * app, and app.Run blocks until shutdown.
 */
using BellaTro.RiskFinder.API.Endpoints;
using BellaTro.RiskFinder.API.Helpers;
using BellaTro.RiskFinder.API.Json;
using BellaTro.Tools.Licensing;

var builder = WebApplication.CreateBuilder(args);

// Log to file (settings in the "Logging:File" section).
builder.Logging.AddFile(builder.Configuration.GetSection("Logging:File"), options =>
{
    options.FormatLogEntry = LogHelper.FormatLogEntry;
    options.FilterLogEntry = LogHelper.FilterLogEntry;
});

// Json serialization through the source generation context.
builder.Services.ConfigureHttpJsonOptions(options => options.SerializerOptions.TypeInfoResolverChain.Insert(0, SourceGenerationContext.Default));

// Services used by the endpoints.
builder.Services.AddMemoryCache();
builder.Services.AddSingleton<ResultCache>();
builder.Services.AddSingleton<ResultStorage>();
// The instance is built here, during registration, so the license settings path and configuration
// are read at startup.
builder.Services.AddSingleton(new LicenseHelper(ApplicationHelper.GetLicenseSettingsPath(), ApplicationHelper.GetLicenseConfiguration(builder.Configuration)));
builder.Services.AddHostedService<WarmupService>();

var app = builder.Build();

// Endpoints.
InitializeEndpoint.Create(app);
InspectEndpoint.Create(app);
PictureEndpoint.Create(app);
ExportEndpoint.Create(app);
AiExportEndpoint.Create(app);
ProgressEndpoints.Create(app);

app.Run();
