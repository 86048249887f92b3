/*
 * Contract for reading booking durations: the whole list, or one duration by its id.
 */
using BpmServices.Contracts;

namespace GarriLor.Client.Abstractions;

public interface IBookingDurationsService
{
    Task<IReadOnlyList<BookingDurationDto>> GetBookingDurations(CancellationToken cancellationToken);
    
    Task<BookingDurationDto> GetBookingDuration(Guid bookingDurationId, CancellationToken cancellationToken);
}
