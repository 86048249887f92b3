/*
 * Implements IBookingService over HTTP: a GET reads a booking, and every other operation is a POST
 * under api/bookings, sent through one ApiRequestExecutor. Commands on an existing booking put its
 * id in the route; only creation and confirmation send a body.
 */
using BpmServices.Contracts;
using Microsoft.Extensions.Logging;
using GarriLor.Client.Abstractions;

namespace GarriLor.Client.Internal;

internal sealed partial class BookingService(
    HttpClient httpClient,
    ErrorPresenter errorPresenter,
    ILogger<BookingService> logger)
    : IBookingService
{
    /// <summary>
    /// Built once per instance from the injected HttpClient, ErrorPresenter and logger.
    /// </summary>
    ApiRequestExecutor _apiRequestExecutor = new(httpClient, errorPresenter, logger);

    public async Task<BookingDto> GetBooking(Guid bookingId, CancellationToken cancellationToken)
        => (await _apiRequestExecutor.ExecuteGetApiRequest<BookingDto>($"api/bookings/{bookingId}", cancellationToken))!;

    /// <summary>
    /// Returns the executor's task directly, with no async state machine.
    /// </summary>
    public Task<Guid> CreateBooking(CreateBookingRequest request, CancellationToken cancellationToken)
        => _apiRequestExecutor.ExecuteApiRequest<CreateBookingRequest, Guid>("api/bookings", HttpMethod.Post, request, cancellationToken);

    /// <summary>
    /// The booking id appears twice, in the route and inside the request body; the object-typed
    /// response is dropped, so callers see only completion.
    /// </summary>
    public Task ConfirmBooking(ConfirmBookingRequest request, CancellationToken cancellationToken)
        => _apiRequestExecutor.ExecuteApiRequest<ConfirmBookingRequest, object>(
            $"api/bookings/{request.BookingId}/confirm", HttpMethod.Post, request, cancellationToken);

    /// <summary>
    /// Sends no body; awaiting lets `!` apply, which only silences the nullable warning.
    /// </summary>
    public async Task<StartPaymentResponse> StartPayment(Guid bookingId, CancellationToken cancellationToken)
        => (await _apiRequestExecutor.ExecuteApiRequest<object, StartPaymentResponse>(
            $"api/bookings/{bookingId}/payment", HttpMethod.Post, null, cancellationToken))!;

    public Task CancelBooking(Guid bookingId, CancellationToken cancellationToken)
        => _apiRequestExecutor.ExecuteApiRequest<object, object>($"api/bookings/{bookingId}/cancel", HttpMethod.Post, null, cancellationToken);

    public Task<Guid> RecreateCanceledBooking(Guid canceledBookingId, CancellationToken cancellationToken)
        => _apiRequestExecutor.ExecuteApiRequest<object, Guid>($"api/bookings/{canceledBookingId}/recreate", HttpMethod.Post, null, cancellationToken);
}
