/*
 * Rectangle decoration container parameters: four optional CSS position strings for the sides, an
 * integer angle and the content to render inside.
 */
using Microsoft.AspNetCore.Components;

namespace GarriLor.Client.Components.RectangleDecoration;

public partial class RectangleDecorationContainer : ComponentBase
{
    [Parameter] public string? Left { get; set; }
    [Parameter] public string? Top { get; set; }
    [Parameter] public string? Right { get; set; }
    [Parameter] public string? Bottom { get; set; }
    /// <summary>
    /// A plain int, defaulting to 0 when not supplied.
    /// </summary>
    [Parameter] public int Angle { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }
}
