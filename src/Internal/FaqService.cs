using BpmServices.Contracts;
using Microsoft.Extensions.Logging;
using GarriLor.Client.Abstractions;

namespace GarriLor.Client.Internal;

internal sealed partial class FaqService(
    HttpClient httpClient,
    IApiNameGenerator apiNameGenerator,
    IApiUrlHelper apiUrlHelper,
    IApiResponseProcessor apiResponseProcessor,
    IErrorPresenter errorPresenter,
    ILogger<FaqService> logger)
    : IFaqService
{
    /// <summary>
    /// Routes FAQ requests through the shared executor, so errors reach the user and the log.
    /// </summary>
    ApiRequestExecutor _apiRequestExecutor = new(httpClient, errorPresenter, logger);
}
