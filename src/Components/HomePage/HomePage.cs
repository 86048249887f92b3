using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components.HomePage;

[Route("/")]
public class HomePage : ComponentBase
{
    /// <summary>
    /// Static file names of the logo images, shared by every instance of the page.
    /// </summary>
    private static readonly string[] LogoImages = ["1xBet.png", "BetBoom.png", "Fonbet.png", "Winline.png", "Melbet.png", "Leonbets.png"];

    /// <summary>
    /// Built later, so it must be assigned before the first render uses it.
    /// </summary>
    private RenderFragment _logoRenderFragment = null!;

    [Inject] private ApplicationNavigator ApplicationNavigator { get; set; } = null!;

    [Inject]
    private IStringLocalizer<HomePage> Localizer { get; set; } = null!;
}
