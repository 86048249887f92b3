using Microsoft.AspNetCore.Components;

namespace GarriLor.Client.Components.HomePage;

/// <summary>
/// Presentational block showing one help entry by title and description.
/// </summary>
public class ReadyToHelpItem : ComponentBase
{
	[Parameter]
	public string Title { get; set; } = null!;

	[Parameter]
	public string Description { get; set; } = null!;
}
