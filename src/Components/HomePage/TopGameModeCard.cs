using Microsoft.AspNetCore.Components;
using BpmServices.Contracts;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components.HomePage;

/// <summary>
/// Card for one game mode that navigates through ApplicationNavigator.
/// </summary>
public class TopGameModeCard : ComponentBase
{
	[Parameter]
	public GameModeDto GameMode { get; set; } = null!;

	[Inject]
	private ApplicationNavigator ApplicationNavigator { get; set; } = null!;
}
