/*
 * Wraps browser JavaScript calls made through IJSRuntime: setting a cookie, opening a URL in a new
 * tab, and turning a confirmation prompt on tab close on or off.
 */
using Microsoft.JSInterop;

namespace GarriLor.Client.Internal;

internal sealed class JsWindowService(IJSRuntime jsRuntime)
{
    readonly IJSRuntime _jsRuntime = jsRuntime;

    public ValueTask SetCookieAsync(string name, string value, DateTime? expires, CancellationToken cancellationToken)
        => _jsRuntime.InvokeVoidAsync("jsWindow.setCookie", cancellationToken, name, value, expires);

    /// <summary>
    /// Calls window.open with "_blank"; unlike SetCookieAsync it takes no cancellation token.
    /// </summary>
    public ValueTask OpenAsync(string url)
        => _jsRuntime.InvokeVoidAsync("open", url, "_blank");

    public ValueTask EnableConfirmationDialogOnTabCloseAsync()
        => _jsRuntime.InvokeVoidAsync("jsWindow.setConfirmationOnTabClose", true);

    public ValueTask DisableConfirmationDialogOnTabCloseAsync()
        => _jsRuntime.InvokeVoidAsync("jsWindow.setConfirmationOnTabClose", false);
}
