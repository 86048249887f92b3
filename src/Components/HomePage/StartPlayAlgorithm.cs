using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using MudBlazor;

namespace GarriLor.Client.Components.HomePage;

/// <summary>
/// Home page section listing the steps to start playing, with localized text.
/// </summary>
public class StartPlayAlgorithm : ComponentBase
{
	[Inject]
	private IStringLocalizer<StartPlayAlgorithm> Localizer { get; set; } = null!;
}
