/*
 * Closes the page's loader overlay by calling the JavaScript function window.loaderOverlay.close
 * through IJSRuntime.
 */
using Microsoft.JSInterop;

namespace GarriLor.Client.Internal;

public sealed class LoaderOverlayService
{
    private readonly IJSRuntime _jsRuntime;

    public LoaderOverlayService(IJSRuntime jsRuntime)
    {
        _jsRuntime = jsRuntime;
    }

    public ValueTask CloseAsync(CancellationToken cancellationToken = default)
        => TryInvokeVoidAsync("window.loaderOverlay.close", cancellationToken);

    private async ValueTask TryInvokeVoidAsync(string identifier, CancellationToken cancellationToken)
    {
        try
        {
            // An InvalidOperationException, such as when JavaScript interop is not yet available,
            // is swallowed so closing does not fail the caller.
            await _jsRuntime.InvokeVoidAsync(identifier, cancellationToken);
        }
        catch (InvalidOperationException)
        {
        }
    }
}
