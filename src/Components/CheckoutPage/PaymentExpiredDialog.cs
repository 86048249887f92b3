using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;
using static GarriLor.Client.Internal.ApplicationLinks;

namespace GarriLor.Client.Components.CheckoutPage;

/// <summary>
/// Dialog shown when a payment has expired, closed through the cascaded dialog instance.
/// </summary>
public class PaymentExpiredDialog : ComponentBase
{
	[CascadingParameter]
	public MudDialogInstance MudDialog { get; set; } = null!;

	[Inject]
	private IStringLocalizer<PaymentExpiredDialog> Localizer { get; set; } = null!;
}
