using Microsoft.JSInterop;
using GarriLor.Client.Abstractions;

namespace GarriLor.Client.Internal;

internal sealed class JsWindowService(IJSRuntime jsRuntime)
{
    /// <summary>
    /// Wraps JavaScript interop calls on the browser window.
    /// </summary>
    readonly IJSRuntime _jsRuntime = jsRuntime;
}
