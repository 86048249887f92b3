/*
 * Starts the WebAssembly client. It mounts the root components, registers shared and client-side
 * services, builds the host, initializes the culture service and then runs.
 */
using System.Threading.Tasks;
using GarriLor.Client.Abstractions;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Extensions.DependencyInjection.Extensions;
using GarriLor.Client.Extensions;
using GarriLor.Client.Internal;

namespace GarriLor.Client;

internal class Program
{
    static async Task Main(string[] args)
    {
        // Outside a browser, Main returns without doing anything.
        if (OperatingSystem.IsBrowser())
        {
            var builder = WebAssemblyHostBuilder.CreateDefault(args);
            builder.RootComponents.Add<Components.RoutesWithBreakpoint>("#app");
            builder.RootComponents.Add<HeadOutlet>("head::after");
            builder.Services.AddCommonClientAndServerServices();
            // The TryAdd calls keep any registration already made for the same service type, for
            // example by AddCommonClientAndServerServices.
            builder.Services.TryAddScoped<HttpClient>(sp =>
            {
                // Relative request paths resolve against the app's own base URL. The timeout is
                // raised to three minutes from HttpClient's default of 100 seconds.
                var httpClient = new HttpClient { BaseAddress = new Uri(builder.HostEnvironment.BaseAddress) };
                httpClient.Timeout = TimeSpan.FromMinutes(3);
                return httpClient;
            });
            builder.Services.TryAddScoped<ApiRequestExecutor>();
            builder.Services.TryAddScoped<IBookingService, BookingService>();
            builder.Services.TryAddScoped<IGameModesService, GameModesService>();
            builder.Services.TryAddScoped<IWorkingCalendarService, WorkingCalendarService>();
            builder.Services.TryAddScoped<IFaqService, FaqService>();
            builder.Services.TryAddScoped<IBookingTimeSlotsService, BookingTimeSlotsService>();
            builder.Services.TryAddScoped<IBookingDurationsService, BookingDurationsService>();
            builder.Services.TryAddSingleton<ICultureService, CultureService>();
        
            var host = builder.Build();
        
            // The cast requires the ICultureService registration to be CultureService. Initialize
            // runs before RunAsync so culture is set up before the app starts.
            var cultureService = (CultureService)host.Services.GetRequiredService<ICultureService>();
            cultureService.Initialize();

            await host.RunAsync();
        }
    }
}
