using BpmServices.Contracts;
using Microsoft.Extensions.Logging;
using GarriLor.Client.Abstractions;

namespace GarriLor.Client.Internal;

internal sealed partial class BookingDurationsService(
    HttpClient httpClient,
    IApiNameGenerator apiNameGenerator,
    IApiUrlHelper apiUrlHelper,
    IApiResponseProcessor apiResponseProcessor,
    IErrorPresenter errorPresenter,
    ILogger<BookingDurationsService> logger)
    : IBookingDurationsService
{
    /// <summary>
    /// Each service makes its HTTP calls through this executor, which reports failures through the
    /// error presenter and logger.
    /// </summary>
    ApiRequestExecutor _apiRequestExecutor = new(httpClient, errorPresenter, logger);
}
