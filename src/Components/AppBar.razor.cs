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
    /// Array order is the order the links appear; the link wrapper type picks how each one is
    /// rendered.
    /// </summary>
    private static readonly IApplicationLink[] Links =
    [
        new ApplicationLiteLink(ApplicationLinks.Deals),
        new ApplicationLiteLink(ApplicationLinks.Arrival),
        new ApplicationDocumentLink(ApplicationLinks.Clinic),
        new ApplicationLiteLink(ApplicationLinks.Waybill),
        new ApplicationLiteLink(ApplicationLinks.Referral),
        new ApplicationAsideLocLink(ApplicationLinks.Forms),
        new ApplicationAsideLiteLink(ApplicationLinks.StatementVerification),
        new ApplicationAsideLiteLink(ApplicationLinks.ComplaintsRegister),
        new ApplicationDocumentLink(ApplicationLinks.Relocation),
        new ApplicationAsideLocLink(ApplicationLinks.KbmBonusReplenishment),
        new ApplicationAsideLiteLink(ApplicationLinks.About),
        new ApplicationLiteLink(ApplicationLinks.Contacts)
    ];

    /// <summary>
    /// Held so the navigation handler can be removed on Dispose; otherwise the component would keep
    /// getting events after removal.
    /// </summary>
    private IDisposable? _navigationSubscription;

    /// <summary>
    /// State of the mobile menu.
    /// </summary>
    private bool _navMenuOpened;
}
