using BpmServices.Contracts;
using Microsoft.Extensions.Logging;
using GarriLor.Client.Abstractions;

namespace GarriLor.Client.Internal;

internal sealed partial class GameModesService(
    HttpClient httpClient,
    IApiNameGenerator apiNameGenerator,
    IApiUrlHelper apiUrlHelper,
    IApiResponseProcessor apiResponseProcessor,
    IErrorPresenter errorPresenter,
    ILogger<GameModesService> logger)
    : IGameModesService
{
    /// <summary>
    /// Routes game mode requests through the shared executor, so errors reach the user and the log.
    /// </summary>
    ApiRequestExecutor _apiRequestExecutor = new(httpClient, errorPresenter, logger);
}
