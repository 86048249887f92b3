/*
 * Exposes the current viewport breakpoint to its child content. It is built as a MudBlazor
 * IBrowserViewportObserver, and the viewport service knows it by _observerId.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace GarriLor.Client.Components;

public partial class BreakpointProvider : IBrowserViewportObserver, IAsyncDisposable
{
    public Breakpoint Breakpoint
    {
        get
        {
            // Until _breakpoint holds a value, callers get InitialBreakpoint, which is Md unless
            // the parent sets it.
            return _breakpoint ?? InitialBreakpoint;
        }
    }

    [Parameter]
    public RenderFragment ChildContent { get; set; } = null!;

    [Parameter]
    public Breakpoint InitialBreakpoint { get; set; } = Breakpoint.Md;

    [Inject]
    private IBrowserViewportService BrowserViewportService { get; set; } = null!;

    Guid IBrowserViewportObserver.Id
    {
        get
        {
            return _observerId;
        }
    }

    private Breakpoint? _breakpoint;
    private readonly Guid _observerId;
}
