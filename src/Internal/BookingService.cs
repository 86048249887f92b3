using BpmServices.Contracts;
using Microsoft.Extensions.Logging;
using GarriLor.Client.Abstractions;

namespace GarriLor.Client.Internal;

internal sealed partial class BookingService(
    HttpClient httpClient,
    IErrorPresenter errorPresenter,
    ILogger<BookingService> logger)
    : IBookingService
{
    /// <summary>
    /// Shares the executor pattern with the other API services, using the same HttpClient and error
    /// reporting.
    /// </summary>
    ApiRequestExecutor _apiRequestExecutor = new(httpClient, errorPresenter, logger);
}
