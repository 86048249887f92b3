/*
 * Holds the current breakpoint, with an InitialBreakpoint parameter that defaults to Sm.
 */
using MudBlazor;
using MudBlazor.Services;
using Microsoft.AspNetCore.Components;

namespace GarriLor.Client.Components;

public partial class RoutesWithBreakpoint
{
    [Parameter]
    public Breakpoint InitialBreakpoint { get; set; } = Breakpoint.Sm;

    private Breakpoint _breakpoint;
}
