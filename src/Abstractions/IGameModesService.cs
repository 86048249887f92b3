/*
 * Contract for reading game modes, either all of them or one by its id.
 */
using BpmServices.Contracts;

namespace GarriLor.Client.Abstractions;

public interface IGameModesService
{
    Task<IReadOnlyList<GameModeDto>> GetGameModes(CancellationToken cancellationToken);
    
    Task<GameModeDto> GetGameMode(Guid gameModeId, CancellationToken cancellationToken);
}
