using Bunit;
using BpmServices.Contracts;
using BpmServices.Server;
using Microsoft.AspNetCore.Components;
using MudBlazor;
using MudBlazor.Services;
using GarriLor.Client.Components;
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
public abstract class ClientTestBase : BunitContext, IClassFixture<WebApplicationFactory<global::Program>>, IAsyncLifetime
{
    protected const string SupportedCulturesJson =
        """[{"name":"en","displayName":"English","languageName":"English"},{"name":"ka","displayName":"ქართული","languageName":"Georgian"},{"name":"ru","displayName":"Русский","languageName":"Russian"}]""";

    protected ClientTestBase(WebApplicationFactory<global::Program> backend, string pageCulture = "en")
    {
        Backend = backend;
        // Pages load from the backend over HTTP, so what they show may take a moment.
        DefaultWaitTimeout = TimeSpan.FromSeconds(5);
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

    Task IAsyncLifetime.InitializeAsync() => Task.CompletedTask;

    // MudBlazor's services dispose only asynchronously.
    Task IAsyncLifetime.DisposeAsync() => DisposeAsync().AsTask();

    protected VenueStore Store => Backend.Services.GetRequiredService<VenueStore>();

    protected NavigationManager Navigation => Services.GetRequiredService<NavigationManager>();

    /// <summary>
    /// The program's root component, opened at the given address in a desktop or a phone-sized
    /// window (MudBlazor reads the window's size through the browser).
    /// </summary>
    protected IRenderedComponent<RoutesWithBreakpoint> RenderApp(string uri, bool phone = false)
    {
        JSInterop.Setup<BrowserWindowSize>("mudResizeListener.getBrowserWindowSize")
            .SetResult(new BrowserWindowSize { Width = phone ? 390 : 1280, Height = 900 });
        Navigation.NavigateTo(uri);
        return Render<RoutesWithBreakpoint>();
    }

    /// <summary>
    /// A booking made through the stand-in at the first free slot of the day after tomorrow, in the
    /// venue's time.
    /// </summary>
    protected Guid CreateBooking(Guid productId, bool confirm = true, VenueStore? store = null)
    {
        store ??= Store;
        var duration = Store.Durations.First(duration => duration.ProductId == productId);
        var slot = store.GetFreeSlots(duration.Id, productId, VenueDay(2))[0];
        var id = store.CreateBooking([new BookingProductDto(productId, slot.StartTime, duration.Id, null)]);
        if (confirm)
        {
            store.ConfirmBooking(id, new ConfirmBookingRequest(id, "Anna", null, null));
        }

        return id;
    }

    /// <summary>
    /// Clicks the rendered button whose text holds the given text, once there is one enabled.
    /// </summary>
    protected static void ClickButton(IRenderedComponent<IComponent> cut, string text)
    {
        bool IsWanted(AngleSharp.Dom.IElement button) => button.TextContent.Contains(text) && !button.HasAttribute("disabled");
        cut.WaitForAssertion(() => Assert.Contains(cut.FindAll("button"), IsWanted));
        cut.FindAll("button").First(IsWanted).Click();
    }

    /// <summary>
    /// The calls of one browser function, answered at once and kept apart from the others: the
    /// renderer and MudBlazor's own calls add to <c>JSInterop.Invocations</c> while a test reads it.
    /// </summary>
    protected IReadOnlyCollection<JSRuntimeInvocation> RecordCalls(string identifier)
    {
        var handler = JSInterop.SetupVoid(identifier, _ => true);
        handler.SetVoidResult();
        return handler.Invocations;
    }

    protected void WaitForUri(IRenderedComponent<IComponent> cut, string uriEnd, int seconds = 5)
        => cut.WaitForAssertion(() => Assert.EndsWith(uriEnd, Navigation.Uri), TimeSpan.FromSeconds(seconds));

    protected DateOnly VenueDay(int daysFromToday)
        => DateOnly.FromDateTime(DateTime.UtcNow + Store.TimeZone.UtcOffset).AddDays(daysFromToday);
}
