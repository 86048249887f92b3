/*
 * Implements IGameModesService over HTTP, sending GET requests to api/game-modes for the list and
 * to that route plus an id for one mode, through an ApiRequestExecutor.
 */
using BpmServices.Contracts;
using Microsoft.Extensions.Logging;
using GarriLor.Client.Abstractions;

namespace GarriLor.Client.Internal;

internal sealed partial class GameModesService(
    HttpClient httpClient,
    ErrorPresenter errorPresenter,
    ILogger<GameModesService> logger)
    : IGameModesService
{
    /// <summary>
    /// One executor per service instance, built from the injected HttpClient, ErrorPresenter and
    /// logger.
    /// </summary>
    ApiRequestExecutor _apiRequestExecutor = new(httpClient, errorPresenter, logger);

    public async Task<IReadOnlyList<GameModeDto>> GetGameModes(CancellationToken cancellationToken)
        => (await _apiRequestExecutor.ExecuteGetApiRequest<GameModeDto[]>("api/game-modes", cancellationToken))!;

    public async Task<GameModeDto> GetGameMode(Guid gameModeId, CancellationToken cancellationToken)
        => (await _apiRequestExecutor.ExecuteGetApiRequest<GameModeDto>($"api/game-modes/{gameModeId}", cancellationToken))!;
}
