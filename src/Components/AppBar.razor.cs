/*
 * Code-behind for the top application bar. It receives the current MudBlazor breakpoint as a
 * cascading value and injects the link catalog, the framework NavigationManager and the app's
 * ApplicationNavigator. A fixed static array sets which links show and in what order. It also
 * keeps a navigation subscription handle and a menu-open flag as its state.
 */
using MudBlazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components;

public partial class AppBar : IDisposable
{
    [CascadingParameter]
    public Breakpoint Breakpoint { get; set; }

    [Inject]
    private ApplicationLinks ApplicationLinks { get; set; } = default!;

    [Inject]
    private NavigationManager NavigationManager { get; set; } = default!;

    [Inject]
    private ApplicationNavigator ApplicationNavigator { get; set; } = default!;

    /// <summary>
    /// Array order is the order the links appear; each link's OpenInNewTab picks how it opens.
    /// </summary>
    private static readonly IApplicationLink[] Links =
    [
        new ApplicationLinks.GameModes(),
        new ApplicationLinks.Faq(),
        new ApplicationLinks.Contacts(),
        new ApplicationLinks.PlayNow()
    ];

    /// <summary>
    /// Nullable, so the component can hold no subscription; the class is IDisposable, and this is
    /// the handle it keeps.
    /// </summary>
    private IDisposable? _navigationSubscription;

    /// <summary>
    /// Whether the navigation menu is open; it starts false, so the menu starts closed.
    /// </summary>
    private bool _navMenuOpened;
}
