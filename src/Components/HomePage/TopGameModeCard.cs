/*
 * Clickable card for one game mode. It shows the image named by ImageId through ApiImage, then the
 * mode's name, and clicking it navigates to that game mode's page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using BpmServices.Contracts;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components.HomePage;

public class TopGameModeCard : ComponentBase
{
	[Parameter]
	public GameModeDto GameMode { get; set; } = null!;

	[Inject]
	private ApplicationNavigator ApplicationNavigator { get; set; } = null!;

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<MudCard>(0);
		builder.AddComponentParameter(1, "Class", "h-100 cursor-pointer");
		// Attached as a raw onclick attribute on the card, not as a component parameter. The
		// handler reads GameMode.Id when clicked, so it uses the current parameter value.
		builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ApplicationNavigator.NavigateTo(new ApplicationLinks.GameMode(GameMode.Id))));
		builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(card =>
		{
			card.OpenComponent<ApiImage>(4);
			card.AddComponentParameter(5, nameof(ApiImage.ImageId), GameMode.ImageId);
			card.AddComponentParameter(6, nameof(ApiImage.Class), "w-100");
			// A fixed 220px height with Cover fit gives every card the same image area and crops
			// images with other aspect ratios.
			card.AddComponentParameter(7, nameof(ApiImage.Style), "height: 220px");
			card.AddComponentParameter(8, nameof(ApiImage.ObjectFit), ObjectFit.Cover);
			card.CloseComponent();
			card.OpenComponent<MudCardContent>(9);
			card.AddComponentParameter(10, "ChildContent", (RenderFragment)(content =>
			{
				content.OpenComponent<MudText>(11);
				content.AddComponentParameter(12, "Typo", Typo.h6);
				content.AddComponentParameter(13, "ChildContent", (RenderFragment)(text => text.AddContent(14, GameMode.Name)));
				content.CloseComponent();
			}));
			card.CloseComponent();
		}));
		builder.CloseComponent();
	}
}
