/*
 * Code-behind for the site footer. It receives the breakpoint as a cascading value, injects the
 * link catalog and navigator, and injects two localizers. A static array lists the footer links,
 * and a get-only property holds the map-links fragment.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components;

public partial class AppFooter
{
    [CascadingParameter]
    public Breakpoint Breakpoint { get; set; }

    [Inject]
    private ApplicationLinks ApplicationLinks { get; set; } = default!;

    [Inject]
    private ApplicationNavigator ApplicationNavigator { get; set; } = default!;

    /// <summary>
    /// Typed to ContactsPage, so the footer can read strings kept in the contacts page's resources
    /// rather than duplicating them.
    /// </summary>
    [Inject]
    private IStringLocalizer<ContactsPage> ContactsPageLocalizer { get; set; } = default!;

    [Inject]
    private IStringLocalizer<AppFooter> Localizer { get; set; } = default!;

    /// <summary>
    /// Order sets footer display order; each link's OpenInNewTab says whether it opens in a new
    /// tab.
    /// </summary>
    private static readonly IApplicationLink[] Links =
    [
        new ApplicationLinks.TermsAndConditions(),
        new ApplicationLinks.PrivacyPolicy(),
        new ApplicationLinks.CookiesPolicy(),
        new ApplicationLinks.Contacts()
    ];
    
    /// <summary>
    /// Get-only auto-property, so it can only be assigned in a constructor or initializer of this
    /// class.
    /// </summary>
    private RenderFragment WeOnMapFragment { get; }
}
