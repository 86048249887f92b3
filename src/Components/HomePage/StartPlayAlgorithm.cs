/*
 * Renders the four-step how-to-start section: a localized heading and a responsive grid in which
 * each step becomes a numbered StartPlayAlgorithmCard. The step list is rebuilt from the localizer
 * on every render, so it follows the current culture. Each card's number is the step's position
 * plus one.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using MudBlazor;

namespace GarriLor.Client.Components.HomePage;

public class StartPlayAlgorithm : ComponentBase
{
	[Inject]
	private IStringLocalizer<StartPlayAlgorithm> Localizer { get; set; } = null!;

	/// <summary>
	/// The localizer returns LocalizedString, which converts implicitly to string when stored in
	/// the tuple array.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		(string Name, string Description)[] steps =
		[
			(Localizer["Choose the entertainment"], Localizer["LED panel games, board games or a party."]),
			(Localizer["Pick a date and time"], Localizer["Choose a free time slot that suits you."]),
			(Localizer["Confirm the booking"], Localizer["Leave your name and phone number."]),
			(Localizer["Come and play"], Localizer["Arrive on time and enjoy the game."]),
		];

		builder.OpenElement(0, "section");
		builder.AddAttribute(1, "class", $"{UiConstants.DefaultSidePaddingClass} {UiConstants.DefaultYPaddingClass}");
		builder.OpenComponent<MudText>(2);
		builder.AddComponentParameter(3, "Typo", Typo.h2);
		builder.AddComponentParameter(4, "Class", "mb-6");
		builder.AddComponentParameter(5, "ChildContent", (RenderFragment)(text => text.AddContent(6, Localizer["How to start playing"].Value)));
		builder.CloseComponent();
		builder.OpenComponent<MudGrid>(7);
		builder.AddComponentParameter(8, "ChildContent", (RenderFragment)(grid =>
		{
			for (var i = 0; i < steps.Length; i++)
			{
				// Copies the index and the step into locals because the item fragment runs later.
				// If the loop variable i were captured directly, it would hold its final value 4,
				// giving number 5 and an out-of-range steps[4].
				var number = i + 1;
				var step = steps[i];
				grid.OpenComponent<MudItem>(9);
				// One card per row on xs, two from sm, four from md.
				grid.AddComponentParameter(10, "xs", 12);
				grid.AddComponentParameter(11, "sm", 6);
				grid.AddComponentParameter(12, "md", 3);
				grid.AddComponentParameter(13, "ChildContent", (RenderFragment)(item =>
				{
					item.OpenComponent<StartPlayAlgorithmCard>(14);
					item.AddComponentParameter(15, nameof(StartPlayAlgorithmCard.Number), number);
					item.AddComponentParameter(16, nameof(StartPlayAlgorithmCard.Name), step.Name);
					item.AddComponentParameter(17, nameof(StartPlayAlgorithmCard.Description), step.Description);
					item.CloseComponent();
				}));
				grid.CloseComponent();
			}
		}));
		builder.CloseComponent();
		builder.CloseElement();
	}
}
