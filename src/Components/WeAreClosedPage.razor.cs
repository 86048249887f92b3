/*
 * Routes /weClosed to a page drawn inside EmptyMainLayout, with an injected text template
 * processor and a localizer typed to this page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using GarriLor.Client.Components.Layout;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components;

[Layout(typeof(EmptyMainLayout))]
[Route("/weClosed")]
public partial class WeAreClosedPage : ComponentBase
{
    [Inject] private TextTemplateProcessor TextTemplateProcessor { get; set; }
    [Inject] private IStringLocalizer<WeAreClosedPage> Localizer { get; set; }
}
