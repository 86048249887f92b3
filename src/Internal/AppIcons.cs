using Microsoft.Extensions.Localization;
using MudBlazor;

namespace GarriLor.Client.Internal;

/// <summary>
/// Pairs an SVG viewBox with the path data that is drawn inside it.
/// </summary>
public readonly struct AppIcon(string viewBox, string iconData)
{
    public string ViewBox { get; } = viewBox;

    public string IconData { get; } = iconData;
}

internal sealed class AppIcons
{
    /// <summary>
    /// Each access builds a new AppIcon from two dictionary lookups, so a key missing from either
    /// map throws KeyNotFoundException.
    /// </summary>
    public AppIcon Players => new(_iconNameToViewBoxMap["players"], MudIcons["players"]);

    public AppIcon Difficulty => new(_iconNameToViewBoxMap["difficulty"], MudIcons["difficulty"]);

    public AppIcon FlagGeorgia => new(_iconNameToViewBoxMap["flag-georgia"], MudIcons["flag-georgia"]);

    public AppIcon FlagRussia => new(_iconNameToViewBoxMap["flag-russia"], MudIcons["flag-russia"]);

    public AppIcon FlagUK => new(_iconNameToViewBoxMap["flag-uk"], MudIcons["flag-uk"]);

    public AppIcon GoogleMapsLocation => new(_iconNameToViewBoxMap["google-maps-location"], MudIcons["google-maps-location"]);

    public AppIcon YandexMapsLocation => new(_iconNameToViewBoxMap["yandex-maps-location"], MudIcons["yandex-maps-location"]);

    public AppIcon ArrowLeft => new(_iconNameToViewBoxMap["arrow-left"], MudIcons["arrow-left"]);

    public AppIcon ArrowRight => new(_iconNameToViewBoxMap["arrow-right"], MudIcons["arrow-right"]);

    // ReSharper disable once NotAccessedField.Local
    private IStringLocalizer<AppIcons> _localizer;

    /// <summary>
    /// Keys must match those in _iconNameToViewBoxMap, because every property indexes both maps
    /// with the same name.
    /// </summary>
    private static readonly Dictionary<string, string> MudIcons = new()
    {
        { "players", Icons.Material.Filled.Group },
        { "difficulty", Icons.Material.Filled.Extension },
        { "flag-georgia", Icons.Custom.Flags.Georgia },
        { "flag-russia", Icons.Custom.Flags.Russia },
        { "flag-uk", Icons.Custom.Flags.UnitedKingdom },
        { "google-maps-location", Icons.Custom.Brands.GoogleMaps },
        { "yandex-maps-location", Icons.Custom.Brands.Yandex },
        { "exclamation-triangle", Icons.Material.Filled.Warning },
        { "arrow-right", Icons.Material.Filled.ArrowRightAlt },
        { "arrow-left", Icons.Material.Filled.ArrowLeft }
    };

    /// <summary>
    /// Holds the viewBox for each icon name, keyed exactly like MudIcons.
    /// </summary>
    private readonly Dictionary<string, string> _iconNameToViewBoxMap;
}
