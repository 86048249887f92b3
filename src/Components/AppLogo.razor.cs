/*
 * Logo parameters for size and home-page linking, a derived CSS class, and cached body and
 * SVG-variant state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace GarriLor.Client.Components;

public partial class AppLogo
{
    [Parameter]
    public bool IsLarge { get; set; }

    [Parameter]
    public bool IsLinkToHomePage { get; set; }

    /// <summary>
    /// Only the small logo gets a class; for a large one null adds no class at all.
    /// </summary>
    private string? LargeClass
        => IsLarge ? null : "wisp-logo-small";

    private RenderFragment? _body;

    private bool _isSvg72;

    private bool _isSvgAppBar;
}
