/*
 * Lays out one entertainment option from a title, an image URL, description and button fragments
 * and an end-alignment flag, and receives the MudBlazor breakpoint by cascade.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace GarriLor.Client.Components.SelectEntertainmentPage;

public partial class EntertainmentContainer
{
    [Parameter] public string Title { get; set; }
    [Parameter] public bool AlignEnd { get; set; }
    [Parameter] public string ImageUrl { get; set; }
    [Parameter] public RenderFragment Description { get; set; }
    [Parameter] public RenderFragment Buttons { get; set; }
    [CascadingParameter] public Breakpoint Breakpoint { get; set; }

    private string AlignEndClass => AlignEnd ? "justify-end" : string.Empty;
}
