/*
 * Holds two static templates for map links, each a left-placed icon followed by a link to the
 * venue address. It injects a TextTemplateProcessor and keeps two nullable fields for the Google
 * and Yandex render fragments.
 */
using GarriLor.Client.Internal;
using Microsoft.AspNetCore.Components;

namespace GarriLor.Client.Components;

public partial class WeOnMapLinks
{
    /// <summary>
    /// Both templates are built once per type: a map-location icon and a link to the venue's
    /// address in that map service.
    /// </summary>
    private static readonly TextTemplateProcessor.TemplateData GoogleTemplate = new()
    {
        Items =
        [
            new TextTemplateProcessor.AppIcon { IconName = "google-maps-location", Location = TextTemplateProcessor.AppIcon.IconLocation.Left },
            new TextTemplateProcessor.Link { Href = UiConstants.GoogleAddressLink, DisplayValue = "Google Maps", Target = "_blank" },
        ]
    };
    /// <summary>
    /// Same shape as the Google template, with the Yandex address and label; Target "_blank" opens
    /// the map in a new tab.
    /// </summary>
    private static readonly TextTemplateProcessor.TemplateData YandexTemplate = new()
    {
        Items =
        [
            new TextTemplateProcessor.AppIcon { IconName = "yandex-maps-location", Location = TextTemplateProcessor.AppIcon.IconLocation.Left },
            new TextTemplateProcessor.Link { Href = UiConstants.YandexAddressLink, DisplayValue = "Yandex Maps", Target = "_blank" },
        ]
    };

    [Inject]
    private TextTemplateProcessor TextTemplateProcessor { get; set; } = default!;

    /// <summary>
    /// Both fragments stay null until something assigns them.
    /// </summary>
    private RenderFragment? _googleFragment;
    private RenderFragment? _yandexFragment;
}
