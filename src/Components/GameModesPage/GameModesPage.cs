using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using GarriLor.Client.Abstractions;
using BpmServices.Contracts;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components.GameModesPage;

/// <summary>
/// Full list of game modes, with no cap, unlike the home page.
/// </summary>
[Route("/gameModes")]
public class GameModesPage : ComponentBase
{
	private IReadOnlyCollection<GameModeDto> _gameModes = null!;

	[Inject]
	private IStringLocalizer<GameModesPage> Localizer { get; set; } = null!;

	[Inject]
	private LongOperationExecutor LongOperationExecutor { get; set; } = null!;

	[Inject]
	private IGameModesService GameModesService { get; set; } = null!;

	private async Task LoadGameModesAsync()
	{
		// An empty list on error lets the list component render with nothing rather than null.
		_gameModes = await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError(() => GameModesService.GetAllAsync(), [], showError: true);
	}
}
