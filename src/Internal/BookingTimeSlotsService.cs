using BpmServices.Contracts;
using Microsoft.Extensions.Logging;
using GarriLor.Client.Abstractions;

namespace GarriLor.Client.Internal;

internal sealed partial class BookingTimeSlotsService(
    HttpClient httpClient,
    IApiNameGenerator apiNameGenerator,
    IApiUrlHelper apiUrlHelper,
    IApiResponseProcessor apiResponseProcessor,
    IErrorPresenter errorPresenter,
    ILogger<BookingTimeSlotsService> logger)
    : IBookingTimeSlotsService
{
    /// <summary>
    /// Routes slot requests through the shared executor so failures are reported consistently.
    /// </summary>
    ApiRequestExecutor _apiRequestExecutor = new(httpClient, errorPresenter, logger);
}
