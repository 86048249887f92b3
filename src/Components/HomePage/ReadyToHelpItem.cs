/*
 * Renders a title in h6 style above a smaller body2 description with a top margin between them;
 * both strings come straight from parameters.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace GarriLor.Client.Components.HomePage;

public class ReadyToHelpItem : ComponentBase
{
	[Parameter]
	public string Title { get; set; } = null!;

	[Parameter]
	public string Description { get; set; } = null!;

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<MudText>(0);
		builder.AddComponentParameter(1, "Typo", Typo.h6);
		// Title and Description are added as text content, so any markup in them is shown
		// literally.
		builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(text => text.AddContent(3, Title)));
		builder.CloseComponent();
		builder.OpenComponent<MudText>(4);
		builder.AddComponentParameter(5, "Typo", Typo.body2);
		builder.AddComponentParameter(6, "Class", "mt-2");
		builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(text => text.AddContent(8, Description)));
		builder.CloseComponent();
	}
}
