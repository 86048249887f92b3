/*
 * Registers, in one call, the MudBlazor, browser local storage, localization and options services
 * plus the app's own UI helpers. All helpers are scoped except SocialMediaService, a singleton
 * shared by every scope.
 */
using Blazored.LocalStorage;
using Microsoft.Extensions.Options;
using MudBlazor;
using MudBlazor.Services;
using GarriLor.Client.Internal;
using GarriLor.Client.Options;

namespace GarriLor.Client.Extensions;

public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Registers what the components inject, apart from the backend's services and the culture
    /// service, which the host adds.
    /// </summary>
    public static IServiceCollection AddCommonClientAndServerServices(this IServiceCollection services)
    {
        services.AddMudServices(configuration =>
        {
            // Snackbars, which ErrorPresenter uses to show errors, appear at the bottom center of
            // the screen.
            configuration.SnackbarConfiguration.PositionClass = Defaults.Classes.Position.BottomCenter;
        });
        services.AddBlazoredLocalStorage();
        services.AddLocalization();
        // Binds ResourceOptions to the configuration section named by ResourceOptions.SectionName;
        // ApplicationUrlHelper reads its SupportedCultures.
        services.AddOptions<ResourceOptions>().BindConfiguration(ResourceOptions.SectionName);
        services.AddScoped<ErrorPresenter>();
        services.AddScoped<LongOperationExecutor>();
        services.AddScoped<LoaderOverlayService>();
        services.AddScoped<JsWindowService>();
        services.AddScoped<LocalStorage>();
        services.AddScoped<ApplicationLinks>();
        services.AddScoped<ApplicationNavigator>();
        services.AddScoped<ApplicationUrlHelper>();
        services.AddScoped<AppIcons>();
        services.AddScoped<TextTemplateProcessor>();
        services.AddScoped<SharedLocalizableStrings>();
        services.AddScoped<TimeSpanHumanizer>();
        // As a singleton it outlives every scope, so it must not take any scoped service from this
        // list as a dependency.
        services.AddSingleton<SocialMediaService>();
        return services;
    }
}
