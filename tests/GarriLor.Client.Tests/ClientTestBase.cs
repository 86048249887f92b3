using Bunit;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using GarriLor.Client.Abstractions;
using GarriLor.Client.Extensions;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Tests;

/// <summary>
/// A bUnit context whose container is joined as Program joins it, with the backend stand-in
/// running in the test process; only the browser's "CultureService" script module is stood in for.
/// </summary>
public abstract class ClientTestBase : BunitContext, IClassFixture<WebApplicationFactory<global::Program>>
{
    protected const string SupportedCulturesJson =
        """[{"name":"en","displayName":"English","languageName":"English"},{"name":"ka","displayName":"ქართული","languageName":"Georgian"},{"name":"ru","displayName":"Русский","languageName":"Russian"}]""";

    protected ClientTestBase(WebApplicationFactory<global::Program> backend, string pageCulture = "en")
    {
        Backend = backend;
        JSInterop.Mode = JSRuntimeMode.Loose;
        Services.AddSingleton<IConfiguration>(new ConfigurationBuilder()
            .AddJsonFile(Path.Combine(AppContext.BaseDirectory, "wwwroot", "appsettings.json"), optional: false)
            .Build());
        Services.AddCommonClientAndServerServices();
        // bUnit registers a placeholder HttpClient first, so this one is added rather than tried.
        Services.AddScoped(_ => backend.CreateClient());
        Services.TryAddScoped<IBookingService, BookingService>();
        Services.TryAddScoped<IGameModesService, GameModesService>();
        Services.TryAddScoped<IWorkingCalendarService, WorkingCalendarService>();
        Services.TryAddScoped<IFaqService, FaqService>();
        Services.TryAddScoped<IBookingTimeSlotsService, BookingTimeSlotsService>();
        Services.TryAddScoped<IBookingDurationsService, BookingDurationsService>();
        var cultureService = new CultureService(() => pageCulture, () => SupportedCulturesJson);
        cultureService.Initialize();
        Services.TryAddSingleton<ICultureService>(cultureService);
    }

    protected WebApplicationFactory<global::Program> Backend { get; }
}
