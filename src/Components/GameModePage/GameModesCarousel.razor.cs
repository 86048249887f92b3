/*
 * Carousel component that renders the current page of the supplied game modes as a horizontal row
 * of cards, taking its items from a paginator over the collection.
 */
using System;
using System.Collections.Generic;
using BpmServices.Contracts;
using Microsoft.AspNetCore.Components;
using MudBlazor;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components.GameModePage;

public partial class GameModesCarousel : ComponentBase
{
    private ItemsPaginatorHelper<GameModeDto> _gameModesPaginator;

    [Parameter]
    public required IReadOnlyCollection<GameModeDto> GameModes { get; set; }

    [CascadingParameter]
    public required Breakpoint Breakpoint { get; set; }

    private RenderFragment CardsFragment => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex flex-row gap-4 align-self-stretch");
        // This valueless attribute carries the scoped CSS identifier, so the isolated stylesheet's
        // rules apply to this hand-built div.
        builder.AddAttribute(2, "b-z5rinp1phn");

        // A null paginator renders an empty row instead of throwing.
        foreach (GameModeDto gameMode in _gameModesPaginator?.PageItems ?? Array.Empty<GameModeDto>())
        {
            builder.OpenComponent<GameModeCard>(3);
            builder.AddComponentParameter(4, "GameMode", gameMode);
            builder.CloseComponent();
        }

        builder.CloseElement();
    };
}
