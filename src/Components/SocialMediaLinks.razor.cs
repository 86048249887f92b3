/*
 * Renders the social media links by hand with a RenderTreeBuilder. It emits one div, then one
 * anchor per SocialMediaService.Infos entry, each wrapping a MudImage of that entry's icon. Layout
 * direction and icon color come from the two boolean parameters.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using MudBlazor;

using GarriLor.Client.Internal;

namespace GarriLor.Client.Components
{
    public class SocialMediaLinks : ComponentBase
    {
        [Parameter] public bool IsColumn { get; set; }
        [Parameter] public bool IsSecondaryColor { get; set; }

        [Inject] private SocialMediaService SocialMediaService { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            // Produces "d-flex flex-column gap-4" or "d-flex flex-row gap-4".
            builder.AddAttribute(1, "class", $"d-flex {(IsColumn ? "flex-column" : "flex-row")} gap-4");
            // A valueless attribute that lets isolated CSS rules carrying the same attribute match
            // this element.
            builder.AddAttribute(2, "b-tl966s4dr7");

            // The sequence numbers 3 to 10 repeat on every pass of the loop. With no key set, the
            // diff matches links by their position in the list.
            foreach (SocialMediaInfo info in SocialMediaService.Infos)
            {
                // When not secondary, the class ends in a trailing space after
                // "social-media-icon".
                string colorClass = IsSecondaryColor ? "secondary" : string.Empty;
                string iconClasses = $"social-media-icon {colorClass}";

                builder.OpenElement(3, "a");
                builder.AddAttribute(4, "target", "_blank");
                builder.AddAttribute(5, "href", info.Link);
                builder.AddAttribute(6, "class", "social-media-link");
                builder.AddAttribute(7, "b-tl966s4dr7");

                builder.OpenComponent<MudImage>(8);
                builder.AddComponentParameter(9, "Class", iconClasses);
                builder.AddComponentParameter(10, "Src", info.IconLink);
                builder.CloseComponent();

                // Closes the anchor before the next entry, so each link stays a sibling inside the
                // div.
                builder.CloseElement();
            }

            builder.CloseElement();
        }
    }
}
