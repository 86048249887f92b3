/*
 * Switches the application culture. ChangeCultureAsync rebuilds the current URL under the chosen
 * culture's path prefix. It then stores the culture in the ASP.NET Core request-culture cookie
 * through JavaScript, and reloads the whole page at the new address.
 */
using Microsoft.AspNetCore.Components;

using MudBlazor;

using System;
using System.Threading;
using System.Threading.Tasks;
using GarriLor.Client.Abstractions;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components
{
    public partial class LanguagesSelector : ComponentBase, IDisposable
    {
        private (AppCulture Culture, string Name)[] _supportedCultures;
        private AppCulture _selectedCulture;
        private IDisposable? _locationChangeSubscription;

        [Inject] private JsWindowService JsWindowService { get; set; }
        [Inject] private ApplicationUrlHelper ApplicationUrlHelper { get; set; }
        [Inject] private NavigationManager NavigationManager { get; set; }
        [Inject] private AppIcons AppIcons { get; set; }
        [Inject] private LongOperationExecutor LongOperationExecutor { get; set; }
        [Inject] private ICultureService CultureService { get; set; }

        private async Task ChangeCultureAsync(AppCulture newAppCulture, string pathPrefix)
        {
            var url = new Uri(NavigationManager.Uri);
            // The current path with any culture segment removed, which is the starting point for
            // every target culture.
            var pathWithoutCulture = ApplicationUrlHelper.GetPathWithoutCulture(url);

            // The default culture keeps the bare path. Other cultures drop the path's first
            // character and prepend the prefix. For example, a prefix "/de/" and path "/faq" give
            // "/de/faq".
            string newPath = newAppCulture != CultureService.DefaultCulture
                ? $"{pathPrefix}{pathWithoutCulture.Substring(1)}"
                : pathWithoutCulture;

            await JsWindowService.SetCookieAsync(
                CookieRequestCulture.DefaultCookieName,
                CookieRequestCulture.MakeCookieValue(newAppCulture),
                null,
                CancellationToken.None);

            // forceLoad makes the browser send a fresh request carrying the new cookie, instead of
            // staying in the client-side router.
            NavigationManager.NavigateTo(newPath, forceLoad: true);
        }
    }
}
