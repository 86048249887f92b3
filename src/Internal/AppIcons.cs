/*
 * Supplies SVG icons as AppIcon pairs of view box and inner markup. Each icon is looked up by name
 * in two maps: MudIcons holds the markup, either MudBlazor Material paths or the flag markup
 * defined here, and the per-instance map holds view boxes built from the same keys. Flags get a
 * 640x480 view box and every other icon gets 24x24. The named properties and the string indexer
 * read both maps the same way.
 */
using Microsoft.Extensions.Localization;
using MudBlazor;

namespace GarriLor.Client.Internal;

/// <summary>
/// Keeps the view box with the markup, because the flag paths and the Material paths use different
/// coordinate spaces.
/// </summary>
public readonly struct AppIcon(string viewBox, string iconData)
{
    public string ViewBox { get; } = viewBox;

    public string IconData { get; } = iconData;
}

internal sealed class AppIcons
{
    /// <summary>
    /// Every property builds a new AppIcon on each read. Each key used by these properties is
    /// present in MudIcons.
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
    /// These keys are the only names the indexer accepts; any other name throws
    /// KeyNotFoundException. exclamation-triangle has no named property and can only be reached
    /// through the indexer.
    /// </summary>
    private static readonly Dictionary<string, string> MudIcons = new()
    {
        { "players", Icons.Material.Filled.Group },
        { "difficulty", Icons.Material.Filled.Extension },
        { "flag-georgia", FlagGeorgia640X480 },
        { "flag-russia", FlagRussia640X480 },
        { "flag-uk", FlagUk640X480 },
        { "google-maps-location", Icons.Material.Filled.LocationOn },
        { "yandex-maps-location", Icons.Material.Filled.Place },
        { "exclamation-triangle", Icons.Material.Filled.Warning },
        { "arrow-right", Icons.Material.Filled.ArrowRightAlt },
        { "arrow-left", Icons.Material.Filled.ArrowLeft }
    };

    /// <summary>
    /// Built from the MudIcons keys in the constructor, so both maps always have the same keys.
    /// </summary>
    private readonly Dictionary<string, string> _iconNameToViewBoxMap;

    // MudBlazor 7 has no flag icons, so the three flags are drawn here on a 640x480 field.
    private const string FlagGeorgia640X480 = "<path fill=\"#fff\" d=\"M0 0h640v480H0z\"/><path fill=\"#f00\" d=\"M272 0h96v480h-96z\"/><path fill=\"#f00\" d=\"M0 192h640v96H0z\"/>"
        + "<path fill=\"#f00\" d=\"M122 64h28v42h42v28h-42v42h-28v-42H80v-28h42zM490 64h28v42h42v28h-42v42h-28v-42h-42v-28h42zM122 304h28v42h42v28h-42v42h-28v-42H80v-28h42zM490 304h28v42h42v28h-42v42h-28v-42h-42v-28h42z\"/>";

    private const string FlagRussia640X480 = "<path fill=\"#fff\" d=\"M0 0h640v160H0z\"/><path fill=\"#0039a6\" d=\"M0 160h640v160H0z\"/><path fill=\"#d52b1e\" d=\"M0 320h640v160H0z\"/>";

    private const string FlagUk640X480 = "<path fill=\"#012169\" d=\"M0 0h640v480H0z\"/><path stroke=\"#fff\" stroke-width=\"80\" d=\"M0 0l640 480M640 0L0 480\"/>"
        + "<path stroke=\"#c8102e\" stroke-width=\"30\" d=\"M0 0l640 480M640 0L0 480\"/><path stroke=\"#fff\" stroke-width=\"140\" d=\"M320 0v480M0 240h640\"/>"
        + "<path stroke=\"#c8102e\" stroke-width=\"80\" d=\"M320 0v480M0 240h640\"/>";

    public AppIcons(IStringLocalizer<AppIcons> localizer)
    {
        _localizer = localizer;
        // The "flag-" prefix picks the view box: "flag-uk" gets "0 0 640 480", while "players"
        // gets "0 0 24 24". A new flag must keep this prefix and be drawn on 640x480.
        _iconNameToViewBoxMap = MudIcons.Keys.ToDictionary(name => name, name => name.StartsWith("flag-") ? "0 0 640 480" : "0 0 24 24");
    }

    /// <summary>
    /// Looks an icon up by the name that text templates give it.
    /// </summary>
    public AppIcon this[string iconName] => new(_iconNameToViewBoxMap[iconName], MudIcons[iconName]);
}
