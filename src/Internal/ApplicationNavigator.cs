/*
 * Builds site URIs from IApplicationLink values and navigates to them with NavigationManager.
 * External addresses are opened through the JavaScript window service instead.
 */
using Microsoft.AspNetCore.Components;

namespace GarriLor.Client.Internal;

internal sealed class ApplicationNavigator
{
    private readonly NavigationManager _navigationManager;
    private readonly JsWindowService _jsWindowService;

    public ApplicationNavigator(NavigationManager navigationManager, JsWindowService jsWindowService)
    {
        _navigationManager = navigationManager;
        _jsWindowService = jsWindowService;
    }

    public string GetUri<TLink>(TLink link)
        where TLink : IApplicationLink
    {
        var absolutePath = link.AbsolutePath;

        // When the first item is not empty it becomes an extra path segment: "/faq" with "en"
        // gives "/faq/en".
        var (path, queryParams) = link.GetParameters();

        absolutePath = string.IsNullOrEmpty(path) ? absolutePath : absolutePath + "/" + path;
        // NavigationManager merges the parameters into the query string of the path. Without a
        // dictionary the plain path is returned, for example "/contacts".
        return queryParams is not null
            ? _navigationManager.GetUriWithQueryParameters(absolutePath, queryParams)
            : absolutePath;
    }

    public void NavigateTo<TLink>(TLink link)
        where TLink : IApplicationLink
    {
        // Navigation uses the same URI that GetUri builds, so a rendered link and a followed link
        // lead to the same place.
        _navigationManager.NavigateTo(GetUri(link));
    }

    /// <summary>
    /// Opens an address outside this site, such as a chat, in a new tab.
    /// </summary>
    public Task GoToExternalUrlAsync(string url) => _jsWindowService.OpenAsync(url).AsTask();
}
