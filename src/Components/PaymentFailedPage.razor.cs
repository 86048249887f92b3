/*
 * Shown when payment for a booking fails. On initialization it loads the booking named in the
 * route. RetryPaymentAsync asks the booking service to recreate the canceled booking and, on
 * success, sends the user to checkout for the new booking. Both calls run through
 * LongOperationExecutor, so a failure yields a default value instead of an exception.
 */
using BpmServices.Contracts;

using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;

using System;
using System.Threading;
using System.Threading.Tasks;
using GarriLor.Client.Abstractions;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components
{
    [Route("/payment-failed/{BookingId:guid}")]
    public partial class PaymentFailedPage : ComponentBase
    {
        private BookingDto _booking;

        /// <summary>
        /// The :guid route constraint means only URLs whose last segment parses as a GUID reach
        /// this page.
        /// </summary>
        [Parameter] public Guid BookingId { get; set; }

        [Inject] private LongOperationExecutor LongOperationExecutor { get; set; }
        [Inject] private ApplicationNavigator ApplicationNavigator { get; set; }
        [Inject] private SharedLocalizableStrings SharedLocalizableStrings { get; set; }
        [Inject] private IBookingService BookingService { get; set; }
        [Inject] private IStringLocalizer<PaymentFailedPage> Localizer { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // On error _booking stays null, the default for a reference type.
            _booking = await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError<BookingDto>(
                LoadBookingAsync);
        }

        private async Task RetryPaymentAsync()
        {
            Guid? newBookingId = await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError<Guid?>(
                RecreateBookingAsync);

            // A null id can come from a failed call (the default of Guid?) or from the service
            // itself. In either case the user stays on this page.
            if (newBookingId.HasValue)
            {
                ApplicationNavigator.NavigateTo(new ApplicationLinks.Checkout(newBookingId.Value));
            }
        }

        /// <summary>
        /// Always uses the BookingId from the route, so changing the route value changes which
        /// booking is loaded.
        /// </summary>
        private async Task<BookingDto> LoadBookingAsync() => await BookingService.GetBooking(BookingId, CancellationToken.None);

        private async Task<Guid?> RecreateBookingAsync()
        {
            Guid? createdBookingId = await BookingService.RecreateCanceledBooking(BookingId, CancellationToken.None);

            return createdBookingId;
        }
    }
}
