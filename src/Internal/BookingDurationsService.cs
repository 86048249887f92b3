/*
 * Implements IBookingDurationsService over HTTP by sending GET requests to api/booking-durations,
 * or to that route plus an id, through an ApiRequestExecutor.
 */
using BpmServices.Contracts;
using Microsoft.Extensions.Logging;
using GarriLor.Client.Abstractions;

namespace GarriLor.Client.Internal;

internal sealed partial class BookingDurationsService(
    HttpClient httpClient,
    ErrorPresenter errorPresenter,
    ILogger<BookingDurationsService> logger)
    : IBookingDurationsService
{
    /// <summary>
    /// One executor per service instance, sharing the injected HttpClient, ErrorPresenter and
    /// logger.
    /// </summary>
    ApiRequestExecutor _apiRequestExecutor = new(httpClient, errorPresenter, logger);

    /// <summary>
    /// The `!` only silences nullable warnings; a null result would reach the caller unchanged.
    /// </summary>
    public async Task<IReadOnlyList<BookingDurationDto>> GetBookingDurations(CancellationToken cancellationToken)
        => (await _apiRequestExecutor.ExecuteGetApiRequest<BookingDurationDto[]>("api/booking-durations", cancellationToken))!;

    public async Task<BookingDurationDto> GetBookingDuration(Guid bookingDurationId, CancellationToken cancellationToken)
        => (await _apiRequestExecutor.ExecuteGetApiRequest<BookingDurationDto>($"api/booking-durations/{bookingDurationId}", cancellationToken))!;
}
