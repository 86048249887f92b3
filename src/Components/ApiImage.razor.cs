/*
 * Parameters of an image component: an optional image id, plus a CSS class, an inline style and a
 * MudBlazor object-fit mode.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace GarriLor.Client.Components;

public partial class ApiImage
{
    [Parameter]
    public Guid? ImageId { get; set; }

    [Parameter]
    public string? Class { get; set; }

    [Parameter]
    public string? Style { get; set; }

    [Parameter]
    public ObjectFit ObjectFit { get; set; }
}
