/*
 * Removes a leading culture segment from a URL's path and query. The culture prefixes come from
 * the configured supported cultures and are built once, when the helper is created.
 */
using Microsoft.Extensions.Options;
using GarriLor.Client.Abstractions;
using GarriLor.Client.Options;

namespace GarriLor.Client.Internal;

public sealed class ApplicationUrlHelper(
    ICultureService cultureService,
    IOptionsMonitor<ResourceOptions> options)
{
    /// <summary>
    /// Each culture gets a trailing slash, e.g. "ru/", so "/ru" alone or "/russia/x" never matches;
    /// the array stays fixed for this instance's lifetime.
    /// </summary>
    readonly string[] _culturePrefixes = options.CurrentValue.SupportedCultures
        .Select(x => $"{x}/")
        .ToArray();

    /// <summary>
    /// The path and query with a leading culture segment dropped: "/ru/faq" gives "/faq".
    /// </summary>
    public string GetPathWithoutCulture(Uri url)
    {
        var path = url.PathAndQuery;
        // AsSpan(1) skips the leading slash, so slicing the full path at the prefix's length (3
        // for "ru/") keeps a leading slash on the rest. The first matching prefix wins, ignoring
        // case.
        var culturePrefix = _culturePrefixes.FirstOrDefault(
            prefix => path.AsSpan(1).StartsWith(prefix, StringComparison.OrdinalIgnoreCase));
        return culturePrefix is null ? path : path[culturePrefix.Length..];
    }
}
