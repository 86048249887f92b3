/*
 * Implements IBookingTimeSlotsService over HTTP with GET requests to api/time-slots, passing the
 * duration, the product and, for slots, the date as query parameters.
 */
using BpmServices.Contracts;
using Microsoft.Extensions.Logging;
using GarriLor.Client.Abstractions;

namespace GarriLor.Client.Internal;

internal sealed partial class BookingTimeSlotsService(
    HttpClient httpClient,
    ErrorPresenter errorPresenter,
    ILogger<BookingTimeSlotsService> logger)
    : IBookingTimeSlotsService
{
    ApiRequestExecutor _apiRequestExecutor = new(httpClient, errorPresenter, logger);

    /// <summary>
    /// Guids format with hyphens and no braces, so they need no escaping in the query.
    /// </summary>
    public async Task<IReadOnlyList<DateOnlyDto>> GetDaysWithFreeSlots(Guid bookingDurationId, Guid productId, CancellationToken cancellationToken)
        => (await _apiRequestExecutor.ExecuteGetApiRequest<DateOnlyDto[]>(
            $"api/time-slots/days?bookingDurationId={bookingDurationId}&productId={productId}", cancellationToken))!;

    /// <summary>
    /// The date is sent as year-month-day with zero padding: the year takes four digits, Month 3
    /// becomes "03" and Day 7 becomes "07".
    /// </summary>
    public async Task<IReadOnlyList<TimeSlotDto>> GetFreeTimeSlots(Guid bookingDurationId, DateOnlyDto date, Guid productId, CancellationToken cancellationToken)
        => (await _apiRequestExecutor.ExecuteGetApiRequest<TimeSlotDto[]>(
            $"api/time-slots?bookingDurationId={bookingDurationId}&productId={productId}&date={date.Year:D4}-{date.Month:D2}-{date.Day:D2}",
            cancellationToken))!;
}
