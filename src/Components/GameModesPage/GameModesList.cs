/*
 * Lays out the current page of game modes as grid items whose width depends on how many fit in one
 * row.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using BpmServices.Contracts;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components.GameModesPage;

public partial class GameModesList : ComponentBase
{
	private int _itemsPerRow;
	private ItemsPaginatorHelper<GameModeDto> _gameModesPaginator = null!;

	[Parameter]
	public IReadOnlyCollection<GameModeDto> GameModes { get; set; } = null!;

	[CascadingParameter]
	public Breakpoint Breakpoint { get; set; }

	private void RenderGameModes(RenderTreeBuilder builder)
	{
		foreach (var gameMode in _gameModesPaginator.PageItems)
		{
			builder.OpenComponent<MudItem>(4);
			// Splits the 12-column grid evenly: with 3 items per row, each item gets xs 4.
			builder.AddComponentParameter(5, "xs", 12 / _itemsPerRow);
			builder.AddAttribute(6, "ChildContent", (RenderFragment)(itemBuilder => RenderGameModeItem(itemBuilder, gameMode)));
			builder.CloseComponent();
		}
	}
}
