using Microsoft.Extensions.Options;
using GarriLor.Client.Abstractions;
using GarriLor.Client.Common.Options;
using GarriLor.Client.Extensions;

namespace GarriLor.Client.Internal;

public sealed class ApplicationUrlHelper(
    ICultureService cultureService,
    IOptionsMonitor<ResourceOptions> options)
{
    /// <summary>
    /// Built once from the current options, so culture changes made later through the options
    /// monitor are not reflected here. Example: culture "en" gives prefix "en/".
    /// </summary>
    readonly string[] _culturePrefixes = options.CurrentValue.SupportedCultures
        .Select(x => $"{x}/")
        .ToArray();
}
