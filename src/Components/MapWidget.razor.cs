/*
 * Map component whose only parameter is a CSS class supplied by the parent.
 */
using Microsoft.AspNetCore.Components;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components;

public partial class MapWidget
{
    [Parameter]
    public string? Class { get; set; }
}
