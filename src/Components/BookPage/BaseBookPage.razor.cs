/*
 * Base class for the booking pages. Each subclass supplies the product id, a localizer and the
 * page content. Chosen slots are gathered in _selectedProducts, and NavigateToConfirmBooking sends
 * them all in one create-booking request. It then navigates to the confirmation page with the id
 * that comes back.
 */
using BpmServices.Contracts;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using GarriLor.Client.Abstractions;
using GarriLor.Client.Internal;
using static GarriLor.Client.Internal.ApplicationLinks;

namespace GarriLor.Client.Components.BookPage;

public abstract partial class BaseBookPage : ComponentBase
{
    /// <summary>
    /// Products pile up across selections and are never cleared here, so every product added before
    /// NavigateToConfirmBooking goes into the same booking.
    /// </summary>
    private readonly List<BookingProductDto> _selectedProducts = new();
    [Inject] protected LongOperationExecutor LongOperationExecutor { get; set; }
    [Inject] private ApplicationNavigator ApplicationNavigator { get; set; }
    [SupplyParameterFromQuery] public DateTime? BookingDate { get; set; }
    [SupplyParameterFromQuery] public Guid? BookingDurationId { get; set; }
    [Inject] private IBookingService BookingService { get; set; }
    protected abstract IStringLocalizer StringLocalizer { get; }
    protected RenderFragment RenderBase => ChildContent;
    protected abstract RenderFragment ChildContent { get; }
    protected abstract Guid ProductId { get; }

    protected async Task NavigateToConfirmBooking()
    {
        // No cancellation token is passed, so the request cannot be cancelled from this component.
        Guid bookingId = await BookingService.CreateBooking(new CreateBookingRequest(_selectedProducts.ToArray()), CancellationToken.None);
        // Navigation happens only after CreateBooking returns an id; if that call throws, the page
        // stays where it is.
        ApplicationNavigator.NavigateTo<ConfirmBooking>(new ConfirmBooking(bookingId));
    }
}
