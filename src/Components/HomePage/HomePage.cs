/*
 * Root page that builds the landing screen in order: a hero section with a headline and two
 * buttons, the top game modes, the how-to-play steps, a strip of logo images and the FAQ block.
 * The logo strip is built once in OnInitialized and reused as a stored fragment on every render.
 * One button navigates through ApplicationNavigator with a typed link, and the other uses a plain
 * Href.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components.HomePage;

[Route("/")]
public class HomePage : ComponentBase
{
    /// <summary>
    /// File names under images/logos; each name also serves as that image's alt text.
    /// </summary>
    private static readonly string[] LogoImages = ["1xBet.png", "BetBoom.png", "Fonbet.png", "Winline.png", "Melbet.png", "Leonbets.png"];

    /// <summary>
    /// Assigned in OnInitialized, which runs before the first render, so BuildRenderTree never sees
    /// it null.
    /// </summary>
    private RenderFragment _logoRenderFragment = null!;

    [Inject] private ApplicationNavigator ApplicationNavigator { get; set; } = null!;

    [Inject]
    private IStringLocalizer<HomePage> Localizer { get; set; } = null!;

    protected override void OnInitialized()
    {
        _logoRenderFragment = builder =>
        {
            // Sequence numbers 0 to 3 repeat on each iteration, as usual for loops in render code,
            // so the diff matches logos by position.
            foreach (var logoImage in LogoImages)
            {
                builder.OpenComponent<MudImage>(0);
                builder.AddComponentParameter(1, "Src", $"images/logos/{logoImage}");
                builder.AddComponentParameter(2, "Alt", logoImage);
                builder.AddComponentParameter(3, "Height", 48);
                builder.CloseComponent();
            }
        };
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "section");
        builder.AddAttribute(1, "class", $"d-flex flex-column align-center gap-6 {UiConstants.DefaultSidePaddingClass} {UiConstants.DefaultYPaddingClass}");
        builder.OpenComponent<MudText>(2);
        builder.AddComponentParameter(3, "Typo", Typo.h1);
        builder.AddComponentParameter(4, "Align", Align.Center);
        builder.AddComponentParameter(5, "ChildContent", (RenderFragment)(text => text.AddContent(6, Localizer["LED panel games, board games and parties"].Value)));
        builder.CloseComponent();
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "d-flex flex-wrap justify-center gap-4");
        builder.OpenComponent<MudButton>(9);
        builder.AddComponentParameter(10, "Variant", Variant.Filled);
        builder.AddComponentParameter(11, "Color", Color.Primary);
        // Navigates in code with a typed PlayNow link instead of a fixed URL.
        builder.AddComponentParameter(12, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ApplicationNavigator.NavigateTo(new ApplicationLinks.PlayNow())));
        builder.AddComponentParameter(13, "ChildContent", (RenderFragment)(text => text.AddContent(14, Localizer["Play now"].Value)));
        builder.CloseComponent();
        builder.OpenComponent<MudButton>(15);
        builder.AddComponentParameter(16, "Variant", Variant.Outlined);
        builder.AddComponentParameter(17, "Color", Color.Primary);
        builder.AddComponentParameter(18, "Href", "/selectEntertainment");
        builder.AddComponentParameter(19, "ChildContent", (RenderFragment)(text => text.AddContent(20, Localizer["Choose entertainment"].Value)));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        // These sections take no parameters; TopGameModes and ReadyToHelp fetch their own data.
        builder.OpenComponent<TopGameModes>(21);
        builder.CloseComponent();
        builder.OpenComponent<StartPlayAlgorithm>(22);
        builder.CloseComponent();

        builder.OpenElement(23, "section");
        builder.AddAttribute(24, "class", $"d-flex flex-wrap justify-center align-center gap-8 {UiConstants.DefaultSidePaddingClass} {UiConstants.DefaultYPaddingClass}");
        // The stored fragment emits its MudImage components here, inside this section's wrapping
        // flex layout.
        builder.AddContent(25, _logoRenderFragment);
        builder.CloseElement();

        builder.OpenComponent<ReadyToHelp>(26);
        builder.CloseComponent();
    }
}
