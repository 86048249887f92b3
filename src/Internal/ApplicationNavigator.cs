using Microsoft.AspNetCore.Components;

namespace GarriLor.Client.Internal;

internal sealed class ApplicationNavigator
{
    private NavigationManager? _navigationManager;

    public string GetUri<TLink>(TLink link)
        where TLink : IApplicationLink
    {
        var absolutePath = link.AbsolutePath;

        var (path, queryParams) = link.GetParameters();

        // The extra path is joined with a slash, so /book-led plus "abc" gives /book-led/abc.
        absolutePath = string.IsNullOrEmpty(path) ? absolutePath : absolutePath + "/" + path;
        // With no query parameters, the relative path is returned without using NavigationManager.
        return queryParams is not null
            ? _navigationManager!.GetUriWithQueryParameters(absolutePath, queryParams)
            : absolutePath;
    }

    public void NavigateTo<TLink>(TLink link)
        where TLink : IApplicationLink
    {
        _navigationManager!.NavigateTo(GetUri(link));
    }
}
