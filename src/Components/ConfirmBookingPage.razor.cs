/*
 * Loads a booking and the list of booking durations once the page initializes, then totals the
 * booking's duration from each product's matching duration entry. Checkout runs the confirmation
 * request through LongOperationExecutor. A confirmed booking moves on to the checkout route. If
 * the executor reports failure, the page waits seven seconds and then goes back to the booking's
 * page. The name, phone and email fields are sent as they stand when checkout starts.
 */
using BpmServices.Contracts;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;
using GarriLor.Client.Abstractions;
using GarriLor.Client.Extensions;
using GarriLor.Client.Internal;
using static GarriLor.Client.Internal.ApplicationLinks;

namespace GarriLor.Client.Components
{
	[Route("/confirm-booking/{BookingId:guid}")]
	public partial class ConfirmBookingPage : ComponentBase
	{
		[Parameter]
		public Guid BookingId { get; set; }

		[CascadingParameter]
		public required WorkingTimeZoneDto WorkingTimeZone { get; set; }

		[Inject]
		private SharedLocalizableStrings SharedLocalizableStrings { get; set; } = null!;

		[Inject]
		private TimeSpanHumanizer TimeSpanHumanizer { get; set; } = null!;

		[Inject]
		private ApplicationNavigator ApplicationNavigator { get; set; } = null!;

		[Inject]
		private TextTemplateProcessor TextTemplateProcessor { get; set; } = null!;

		[Inject]
		private IStringLocalizer<ConfirmBookingPage> Localizer { get; set; } = null!;

		[Inject]
		private LongOperationExecutor LongOperationExecutor { get; set; } = null!;

		[Inject]
		private IBookingDurationsService BookingDurationsService { get; set; } = null!;

		[Inject]
		private IBookingService BookingService { get; set; } = null!;

		private BookingDto? _booking;
		/// <summary>
		/// Stays null while the booking is missing or any product lacks a duration entry; a booking
		/// with no products gets TimeSpan.Zero.
		/// </summary>
		private TimeSpan? _bookingDuration;
		private bool _formIsValid;
		private string? _name;
		private string? _email;
		private string? _phone;
		private RenderFragment _agreementText = null!;

		protected override async Task OnInitializedAsync()
		{
			// Built once from the localized template, so later culture changes do not rebuild it.
			_agreementText = TextTemplateProcessor.CreateRenderFragment(Localizer["AgreementTemplate"]);

			// An empty collection is passed as the value to use on error, which makes the duration
			// check below fail for any booking that has products.
			var bookingDurations = await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError(
				() => BookingDurationsService.GetBookingDurations(CancellationToken.None),
				[]);

			// No default is given here, so _booking is null when the executor falls back to its
			// default.
			_booking = await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError(
				() => BookingService.GetBooking(BookingId, CancellationToken.None));

			// Without a duration entry for each product, for example when loading the durations
			// failed, the total is unknown and stays null.
			if (_booking is not null
				&& _booking.Products.All(product => bookingDurations.Any(bookingDuration => bookingDuration.Id == product.BookingDurationId)))
			{
				// Only TotalBookingDuration reaches the result. For example, products at 10:00 for
				// 60 min and at 10:30 for 30 min give 11:00 after the first product, then 11:30,
				// and a total of 90 min.
				_bookingDuration = _booking
					.Products
					.OrderBy(static product => product.StartingDateUtc)
					.Aggregate(
						seed: (StartingTimeUtc: DateTime.MinValue, TotalBookingDuration: TimeSpan.Zero),
						func: (aggregate, product) =>
						{
							// The product's own duration is found by its BookingDurationId, since a
							// product may have several durations.
							var currentBookingDuration = bookingDurations
								.First(bookingDuration => bookingDuration.Id == product.BookingDurationId);

							var adjustStartingAndAddDurationTimeStamp = Math.Max(
								val1: aggregate.StartingTimeUtc.Ticks,
								val2: product.StartingDateUtc.Ticks)
								+
								currentBookingDuration.Duration.Ticks;

							return (
								new DateTime(adjustStartingAndAddDurationTimeStamp),
								aggregate.TotalBookingDuration + currentBookingDuration.Duration);
						},
						resultSelector: static result => result.TotalBookingDuration);
			}
		}

		private async Task CheckoutWithFakePaymentAsync()
		{
			// The null-forgiving operator only silences the compiler: _name goes into the request
			// as whatever the form holds, and phone and email may be null.
			await BookingService.ConfirmBooking(
				new ConfirmBookingRequest(BookingId, _name!, _phone, _email),
				CancellationToken.None);

			ApplicationNavigator.NavigateTo(
				new Checkout(BookingId));
		}

		private async Task DoCheckoutAsync()
		{
			// The two string arguments are keys, one for the error shown on failure and one for
			// the dialog content; the result is tested with is false.
			var wasBookingSuccessfullyCompletedPayment = await LongOperationExecutor.ExecuteLongOperation(
				sendRequestDelegate: BookTimeWithPaymentAsync,
				showErrorMessageOnFailKey: "FailedBooking",
				dialogContentText: "RedirectToBookingPage");

			if (wasBookingSuccessfullyCompletedPayment is false)
			{
				await Task.Delay(TimeSpan.FromSeconds(7));
				// Depends on _booking having loaded, because the null-forgiving operator adds no
				// check.
				ApplicationNavigator.NavigateTo(_booking!.GetBookingPageLink());
			}
		}

		/// <summary>
		/// Passed as the executor's delegate, so checkout goes through
		/// CheckoutWithFakePaymentAsync.
		/// </summary>
		private async Task BookTimeWithPaymentAsync()
		{
			await CheckoutWithFakePaymentAsync();
		}
	}
}
