using GarriLor.Client.Internal;
using Microsoft.AspNetCore.Components;

namespace GarriLor.Client.Components;

public partial class WeOnMapLinks
{
    /// <summary>
    /// Both templates are built once per type and share one Id, coordinate pair and zoom; Google
    /// takes latitude first, Yandex takes longitude first.
    /// </summary>
    private static readonly TextTemplateProcessor.TemplateData GoogleTemplate = new(
        $"{MapLinks.GoogleRoot}/place/{MapLinks.Id}/@{MapLinks.Latitude},{MapLinks.Longitude},{MapLinks.Zoom}/data=!4m6!3m5!1s{MapLinks.Id}!8m2!3d{MapLinks.Latitude}!4d{MapLinks.Longitude}!16s%2Fg%2F{MapLinks.Id}"
    );
    /// <summary>
    /// %2C, %5B and %5D are an encoded comma and square brackets, so they stay literal in the query
    /// string.
    /// </summary>
    private static readonly TextTemplateProcessor.TemplateData YandexTemplate = new(
        $"{MapLinks.YandexRoot}?ll={MapLinks.Longitude}%2C{MapLinks.Latitude}&mode=poi&poi%5Bpoint%5D={MapLinks.Longitude}%2C{MapLinks.Latitude}&poi%5Buri%5D=ymapsbm1%3A%2F%2Forg%3Foid%3D{MapLinks.Id}&z={MapLinks.Zoom}"
    );

    [Inject]
    private TextTemplateProcessor TextTemplateProcessor { get; set; } = default!;

    private RenderFragment? _googleFragment;
    private RenderFragment? _yandexFragment;
}
