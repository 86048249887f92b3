/*
 * Contact links component that can hide the phone entry. Its text comes from the contacts page's
 * localizer, not a localizer of its own.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components;

public partial class OurContactsLinks
{
    [Parameter]
    public bool HidePhone { get; set; }

    [Inject]
    private IStringLocalizer<ContactsPage> ContactsPageLocalizer { get; set; } = null!;
}
