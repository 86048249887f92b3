/*
 * Builds the value of the ASP.NET Core request culture cookie, setting culture and UI culture to
 * the same name.
 */
using Microsoft.Extensions.Primitives;

namespace GarriLor.Client.Internal;

internal static class CookieRequestCulture
{
    const char CookieSeparator = '|';

    const string CulturePrefix = "c=";
    const string UiCulturePrefix = "uic=";

    public const string DefaultCookieName = ".AspNetCore.Culture";

    /// <summary>
    /// For a culture named "ru" the value is "c=ru|uic=ru".
    /// </summary>
    public static string MakeCookieValue(AppCulture culture)
        => $"{CulturePrefix}{culture.Name}{CookieSeparator}{UiCulturePrefix}{culture.Name}";
}
