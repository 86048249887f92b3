/*
 * Contract for finding free booking time: which days have free slots for a duration and product,
 * then one day's slots.
 */
using BpmServices.Contracts;

namespace GarriLor.Client.Abstractions;

public interface IBookingTimeSlotsService
{
    Task<IReadOnlyList<DateOnlyDto>> GetDaysWithFreeSlots(Guid bookingDurationId, Guid productId, CancellationToken cancellationToken);
    
    Task<IReadOnlyList<TimeSlotDto>> GetFreeTimeSlots(Guid bookingDurationId, DateOnlyDto date, Guid productId, CancellationToken cancellationToken);
}
