/*
 * Parameters for a page's title, description, image and no-index flag, with the NavigationManager
 * injected.
 */
using Microsoft.AspNetCore.Components;

namespace GarriLor.Client.Components;

public partial class PageMetadata
{
    [Parameter]
    public string? Title { get; set; }

    [Parameter]
    public string? Description { get; set; }

    [Parameter]
    public bool NoIndex { get; set; }

    [Parameter]
    public string? Image { get; set; }

    [Inject]
    private NavigationManager NavigationManager { get; set; } = null!;
}
