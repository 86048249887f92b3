/*
 * Contract for a booking's life, from reading and creating it through confirmation and payment to
 * cancelling it and recreating a canceled one.
 */
using BpmServices.Contracts;

namespace GarriLor.Client.Abstractions;

public interface IBookingService
{
    Task<BookingDto> GetBooking(Guid bookingId, CancellationToken cancellationToken);
    
    Task<Guid> CreateBooking(CreateBookingRequest request, CancellationToken cancellationToken);
    
    Task ConfirmBooking(ConfirmBookingRequest request, CancellationToken cancellationToken);

    Task<StartPaymentResponse> StartPayment(Guid bookingId, CancellationToken cancellationToken);
    
    Task CancelBooking(Guid bookingId, CancellationToken cancellationToken);
    
    /// <summary>
    /// Takes the canceled booking's id and yields a Guid.
    /// </summary>
    Task<Guid> RecreateCanceledBooking(Guid canceledBookingId, CancellationToken cancellationToken);
}
