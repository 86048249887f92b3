/*
 * Takes a CSS class from its parent and gets a localizer typed to this component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;

namespace GarriLor.Client.Components;

public partial class WeOnMap
{
    [Parameter] public string Class { get; set; }
    [Inject] private IStringLocalizer<WeOnMap> Localizer { get; set; }
}
