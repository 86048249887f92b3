using Microsoft.AspNetCore.Components;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components;

public partial class Timer : IDisposable
{
    private readonly PeriodicTimer _periodicTimer = new(TimeSpan.FromSeconds(1));
    [Parameter] public TimeSpan Value { get; set; }
    [Parameter] public EventCallback<TimeSpan> Elapsed { get; set; }
    [Inject] private AppIcons AppIcons { get; set; }

    /// <summary>
    /// Counts down once per second while Value is positive. It subtracts the measured elapsed time
    /// rather than a fixed second, so late ticks are taken into account. It starts once, as a
    /// parent's re-render must not start a second wait on the same PeriodicTimer.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        while (Value > TimeSpan.Zero)
        {
            var now = DateTime.UtcNow;
            // The loop stops when the timer is stopped and the next tick returns false.
            if (!await _periodicTimer.WaitForNextTickAsync()) break;

            Value -= DateTime.UtcNow - now;
            if (Value <= TimeSpan.Zero)
            {
                // Clamp to zero so Elapsed receives zero, never a negative span.
                Value = TimeSpan.Zero;
                await Elapsed.InvokeAsync(Value);
            }

            StateHasChanged();
        }
    }
}
