/*
 * Builds the contact page's markup by hand with RenderTreeBuilder after loading the operating mode
 * list when the page initializes. The page has four contact-info blocks, for the address and phone
 * links, the operating mode lines, social media links and map links, followed by content hidden
 * from the SmAndUp breakpoint up. The two static helpers give blocks and titles the same markup.
 * Each consumes a fixed run of sequence numbers, and callers leave room for that run.
 */
using BpmServices.Contracts;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using MudBlazor;
using GarriLor.Client.Abstractions;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components
{
	[Route("/contacts")]
	public partial class ContactsPage : ComponentBase
	{
		/// <summary>
		/// Added with no value to every block div so that isolated CSS rules for contact-info-block
		/// match these hand-built elements.
		/// </summary>
		private const string ScopeAttributeName = "b-3bskzh3gn3";

		[Inject]
		private LongOperationExecutor LongOperationExecutor { get; set; } = null!;

		[Inject]
		private IWorkingCalendarService WorkingCalendarService { get; set; } = null!;

		[Inject]
		private IStringLocalizer<ContactsPage> Localizer { get; set; } = null!;

		/// <summary>
		/// Filled during initialization; an empty collection replaces it when loading fails.
		/// </summary>
		private IReadOnlyCollection<OperatingModeItemDto> _operatingMode = null!;

		protected override async Task OnInitializedAsync()
		{
			_operatingMode = await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError(
				() => WorkingCalendarService.GetOperatingMode(CancellationToken.None),
				[]);
		}

		/// <summary>
		/// Sequence numbers are literals tied to source position, which lets the diff match frames
		/// between renders. For example, the block at 18 takes 18 to 20, the title at 21 takes 21
		/// to 24, and the next literal is 27.
		/// </summary>
		private void RenderContactDetails(RenderTreeBuilder builder)
		{
			// OpenContactInfoBlock leaves its div open; the CloseElement after each block's
			// content closes it.
			OpenContactInfoBlock(builder, 18);
			AddContactInfoTitle(builder, 21, RenderAddressTitle);
			builder.AddMarkupContent(27, "\n\t\t\t\t\t");
			builder.OpenComponent<MudLink>(28);
			builder.AddComponentParameter(29, "Typo", Typo.body2);
			builder.AddComponentParameter(30, "Href", "https://maps.example/contacts");
			builder.AddComponentParameter(31, "Class", "d-block");
			builder.AddComponentParameter(32, "Target", "_blank");
			builder.AddAttribute(33, "ChildContent", (RenderFragment)RenderAddress);
			builder.CloseComponent();
			builder.AddMarkupContent(35, "\n\t\t\t\t\t");
			builder.OpenComponent<MudLink>(36);
			builder.AddComponentParameter(37, "Typo", Typo.body2);
			builder.AddComponentParameter(38, "Href", "tel:+000000000000");
			builder.AddComponentParameter(39, "Class", "d-block mt-1");
			builder.AddAttribute(40, "ChildContent", (RenderFragment)RenderPhone);
			builder.CloseComponent();
			builder.CloseElement();

			builder.AddMarkupContent(42, "\n\t\t\t\t");
			OpenContactInfoBlock(builder, 43);
			AddContactInfoTitle(builder, 46, RenderOperatingModeTitle);
			// Each item reuses sequence 52, as loops in Blazor markup do; an empty list leaves
			// only the title in the block.
			foreach (var operatingModeItem in _operatingMode)
			{
				builder.OpenComponent<MudText>(52);
				builder.AddComponentParameter(53, "Typo", Typo.body2);
				builder.AddAttribute(54, "ChildContent", RenderOperatingModeItem(operatingModeItem));
				builder.CloseComponent();
			}
			builder.CloseElement();

			builder.AddMarkupContent(56, "\n\t\t\t\t");
			OpenContactInfoBlock(builder, 57);
			AddContactInfoTitle(builder, 60, RenderSocialMediaTitle);
			builder.AddMarkupContent(66, "\n\t\t\t\t\t");
			builder.OpenComponent<SocialMediaLinks>(67);
			builder.AddComponentParameter(68, "IsColumn", false);
			builder.CloseComponent();
			builder.CloseElement();

			builder.AddMarkupContent(69, "\n\t\t\t\t");
			OpenContactInfoBlock(builder, 70);
			AddContactInfoTitle(builder, 73, RenderOnMapTitle);
			builder.AddMarkupContent(79, "\n\t\t\t\t\t");
			builder.OpenComponent<WeOnMapLinks>(80);
			builder.CloseComponent();
			builder.CloseElement();

			builder.AddMarkupContent(81, "\n\t\t\t\t");
			builder.OpenComponent<MudHidden>(82);
			builder.AddComponentParameter(83, "Breakpoint", Breakpoint.SmAndUp);
			builder.AddAttribute(84, "ChildContent", (RenderFragment)RenderHiddenContent);
			builder.CloseComponent();
		}

		/// <summary>
		/// Uses sequence, sequence + 1 and sequence + 2, and the caller must close the element.
		/// </summary>
		private static void OpenContactInfoBlock(RenderTreeBuilder builder, int sequence)
		{
			builder.OpenElement(sequence, "div");
			builder.AddAttribute(sequence + 1, "class", "contact-info-block");
			builder.AddAttribute(sequence + 2, ScopeAttributeName);
		}

		/// <summary>
		/// Uses sequence through sequence + 3 for the component, its two parameters and the child
		/// content.
		/// </summary>
		private static void AddContactInfoTitle(RenderTreeBuilder builder, int sequence, RenderFragment content)
		{
			builder.OpenComponent<MudText>(sequence);
			builder.AddComponentParameter(sequence + 1, "Typo", Typo.h3);
			builder.AddComponentParameter(sequence + 2, "Class", "contact-info-title");
			builder.AddAttribute(sequence + 3, "ChildContent", content);
			builder.CloseComponent();
		}
	}
}
