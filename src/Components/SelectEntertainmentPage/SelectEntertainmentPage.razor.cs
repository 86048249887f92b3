/*
 * Maps the /selectEntertainment route to a page that gets a text template processor, navigator,
 * icon set and a localizer typed to this page by injection; its four render-fragment fields stay
 * null until assigned.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using GarriLor.Client.Extensions;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components.SelectEntertainmentPage;

[Route("/selectEntertainment")]
public partial class SelectEntertainmentPage
{
    [Inject] private TextTemplateProcessor TextTemplateProcessor { get; set; }
    [Inject] private ApplicationNavigator ApplicationNavigator { get; set; }
    [Inject] private AppIcons AppIcons { get; set; }
    [Inject] private IStringLocalizer<SelectEntertainmentPage> Localizer { get; set; }
    private RenderFragment _ledPanelsDescription;
    private RenderFragment _ageRestrictionValue;
    private RenderFragment _boardDescription;
    private RenderFragment _partyDescription;
}
