/*
 * Code-behind of a card that shows one GameModeDto. It takes the game mode and extra CSS class and
 * style from the parent, receives the current MudBlazor breakpoint by cascade, and injects a
 * localizer, a navigator and icons.
 */
using BpmServices.Contracts;

using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;

using MudBlazor;

using GarriLor.Client.Internal;

namespace GarriLor.Client.Components
{
    public partial class GameModeCard : ComponentBase
    {
        [Parameter] public GameModeDto GameMode { get; set; }
        [Parameter] public string Class { get; set; }
        [Parameter] public string Style { get; set; }

        /// <summary>
        /// This value is supplied by an enclosing cascading value, not by an attribute set where
        /// the card is used.
        /// </summary>
        [CascadingParameter] public Breakpoint Breakpoint { get; set; }

        [Inject] private IStringLocalizer<GameModeCard> Localizer { get; set; }
        [Inject] private ApplicationNavigator ApplicationNavigator { get; set; }
        [Inject] private AppIcons AppIcons { get; set; }
    }
}
