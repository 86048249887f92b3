/*
 * Keeps a dialog open while a booking is being paid. It can start the payment and open the payment
 * address it gets back. It polls the booking every three seconds until the status leaves
 * BeingPaid. It then closes with a success or failure link as the dialog result, and the caller
 * decides where to go.
 */
using BpmServices.Contracts;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;
using GarriLor.Client.Abstractions;
using GarriLor.Client.Internal;
using static GarriLor.Client.Internal.ApplicationLinks;

namespace GarriLor.Client.Components.CheckoutPage;

public partial class PaymentWaitingDialog : ComponentBase, IDisposable
{
	/// <summary>
	/// Shared by the polling loop; once the timer is disposed, WaitForNextTickAsync returns false
	/// and the loop ends.
	/// </summary>
	private readonly PeriodicTimer _periodicTimer = new(TimeSpan.FromSeconds(3));

	[Parameter]
	public Guid BookingId { get; set; }

	[CascadingParameter]
	public MudDialogInstance MudDialog { get; set; } = null!;

	[Inject]
	private JsWindowService JsWindowService { get; set; } = null!;

	[Inject]
	private LongOperationExecutor LongOperationExecutor { get; set; } = null!;

	[Inject]
	private IBookingService BookingService { get; set; } = null!;

	[Inject]
	private IStringLocalizer<PaymentWaitingDialog> Localizer { get; set; } = null!;

	private async Task PollBookingStatusAsync()
	{
		while (await _periodicTimer.WaitForNextTickAsync())
		{
			var booking = await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError(() => BookingService.GetBooking(BookingId, CancellationToken.None));
			// A failed fetch comes back as null and is simply retried on the next tick.
			if (booking is null)
				continue;

			// Paid maps to SuccessBooking, BeingPaid to null so polling goes on, and any other
			// status to PaymentFailed.
			IApplicationLink? resultLink = booking.Status switch
			{
				BookingStatus.BeingPaid => null,
				BookingStatus.Paid => new SuccessBooking(BookingId),
				_ => new PaymentFailed(BookingId)
			};

			if (resultLink is not null)
			{
				MudDialog.Close(resultLink);
				break;
			}
		}
	}

	private async Task StartPaymentAsync()
	{
		// Errors are shown here, and if the call fails no window is opened.
		var paymentResponse = await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError(() => BookingService.StartPayment(BookingId, CancellationToken.None), showError: true);
		if (paymentResponse is not null)
			await JsWindowService.OpenAsync(paymentResponse.PaymentUri.ToString());
	}
}
