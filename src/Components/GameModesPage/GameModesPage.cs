/*
 * Page at /game-modes that loads all game modes on initialization and hands them to GameModesList
 * inside a titled PageContainer.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using GarriLor.Client.Abstractions;
using BpmServices.Contracts;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components.GameModesPage;

[Route("/game-modes")]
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
		// With [] as the default, a failed load leaves an empty collection instead of null.
		_gameModes = await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError(() => GameModesService.GetGameModes(CancellationToken.None), [], showError: true);
	}

	protected override async Task OnInitializedAsync()
	{
		await LoadGameModesAsync();
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<PageContainer>(0);
		builder.AddComponentParameter(1, nameof(PageContainer.Title), Localizer["Game modes"].Value);
		builder.AddComponentParameter(2, nameof(PageContainer.ChildContent), (RenderFragment)(content =>
		{
			// Null only before loading completes. Blazor renders once while OnInitializedAsync is
			// still awaiting, so the list is left out on that first pass.
			if (_gameModes is not null)
			{
				content.OpenComponent<GameModesList>(3);
				content.AddComponentParameter(4, nameof(GameModesList.GameModes), _gameModes);
				content.CloseComponent();
			}
		}));
		builder.CloseComponent();
	}
}
