using Microsoft.AspNetCore.Components;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components;

public partial class Timer : IDisposable
{
    private readonly PeriodicTimer _periodicTimer = new(TimeSpan.FromSeconds(1));
    private TimeSpan _remaining;
    [Parameter] public TimeSpan Value { get; set; }
    [Parameter] public EventCallback<TimeSpan> Elapsed { get; set; }
    [Inject] private AppIcons AppIcons { get; set; }

    /// <summary>
    /// Counts down once per second from the first Value while it is positive. It subtracts the
    /// measured elapsed time rather than a fixed second, so late ticks are taken into account. It
    /// starts once, as a parent's re-render must not start a second wait on the same PeriodicTimer,
    /// and counts on its own copy, as a parent's re-render sets Value back to what it passes.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        _remaining = Value;
        while (_remaining > TimeSpan.Zero)
        {
            var now = DateTime.UtcNow;
            // The loop stops when the timer is stopped and the next tick returns false.
            if (!await _periodicTimer.WaitForNextTickAsync()) break;

            _remaining -= DateTime.UtcNow - now;
            if (_remaining <= TimeSpan.Zero)
            {
                // Clamp to zero so Elapsed receives zero, never a negative span.
                _remaining = TimeSpan.Zero;
                await Elapsed.InvokeAsync(_remaining);
            }

            StateHasChanged();
        }
    }
}
