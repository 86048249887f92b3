/*
 * Mobile layout is the Xs breakpoint; desktop, SmAndUp, covers every wider width.
 */
using MudBlazor;

namespace GarriLor.Client.Extensions;

public static class BreakpointExtensions
{
    public const Breakpoint MobileBreakpoint = Breakpoint.Xs;
    
    public const Breakpoint DesktopBreakpoint = Breakpoint.SmAndUp;
}
