/*
 * Home page block showing up to ten game modes: it loads all modes, keeps the first ten and lays
 * out the paginator's current page in a grid.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using GarriLor.Client.Abstractions;
using BpmServices.Contracts;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components.HomePage;

public partial class TopGameModes : ComponentBase
{
	private IReadOnlyCollection<GameModeDto> _gameModes = null!;
	private ItemsPaginatorHelper<GameModeDto> _gameModesPaginator = null!;

	[CascadingParameter]
	public Breakpoint Breakpoint { get; set; }

	[Inject]
	private LongOperationExecutor LongOperationExecutor { get; set; } = null!;

	[Inject]
	private IGameModesService GameModesService { get; set; } = null!;

	private async Task LoadGameModesAsync()
	{
		_gameModes = await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError(() => GameModesService.GetGameModes(CancellationToken.None), [], showError: true);
		// Take on an empty result is simply empty, and ToList stores the trimmed set so later
		// enumeration doesn't rerun the query; for example, 14 modes become 10.
		_gameModes = _gameModes.Take(10).ToList();
	}

	private void RenderGameModes(RenderTreeBuilder builder)
	{
		foreach (var gameMode in _gameModesPaginator.PageItems)
		{
			builder.OpenComponent<MudItem>(16);
			// One card per row on xs, two from sm, three from md.
			builder.AddComponentParameter(17, "xs", 12);
			builder.AddComponentParameter(18, "sm", 6);
			builder.AddComponentParameter(19, "md", 4);
			builder.AddAttribute(20, "ChildContent", (RenderFragment)(itemBuilder => RenderGameModeCard(itemBuilder, gameMode)));
			builder.CloseComponent();
		}
	}
}
