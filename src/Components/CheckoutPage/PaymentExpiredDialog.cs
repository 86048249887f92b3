/*
 * Shows a modal telling the user that the time to pay for a booking has run out, with one
 * localized OK button that closes it. It fills the two fragment parameters of MudDialog, content
 * and actions, and closes itself through the cascaded dialog instance.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;

namespace GarriLor.Client.Components.CheckoutPage;

public class PaymentExpiredDialog : ComponentBase
{
	[CascadingParameter]
	public MudDialogInstance MudDialog { get; set; } = null!;

	[Inject]
	private IStringLocalizer<PaymentExpiredDialog> Localizer { get; set; } = null!;

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<MudBlazor.MudDialog>(0);
		// Sequence numbers inside the nested fragments continue from the outer ones; each only has
		// to stay fixed for its position so the diff can match it.
		builder.AddComponentParameter(1, nameof(MudBlazor.MudDialog.DialogContent), (RenderFragment)(contentBuilder =>
		{
			contentBuilder.OpenComponent<MudText>(2);
			contentBuilder.AddComponentParameter(3, nameof(MudText.ChildContent), (RenderFragment)(textBuilder =>
				textBuilder.AddContent(4, Localizer["The time to pay for this booking has run out. Please book again."])));
			contentBuilder.CloseComponent();
		}));
		builder.AddComponentParameter(5, nameof(MudBlazor.MudDialog.DialogActions), (RenderFragment)(actionsBuilder =>
		{
			actionsBuilder.OpenComponent<MudButton>(6);
			actionsBuilder.AddComponentParameter(7, nameof(MudButton.Color), Color.Primary);
			actionsBuilder.AddComponentParameter(8, nameof(MudButton.OnClick), EventCallback.Factory.Create<MouseEventArgs>(this, () => MudDialog.Close()));
			actionsBuilder.AddComponentParameter(9, nameof(MudButton.ChildContent), (RenderFragment)(buttonBuilder =>
				buttonBuilder.AddContent(10, Localizer["OK"])));
			actionsBuilder.CloseComponent();
		}));
		builder.CloseComponent();
	}
}
