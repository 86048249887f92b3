using Microsoft.Extensions.Localization;
using GarriLor.Client.Common;
using GarriLor.Client.Common.Extensions;
using GarriLor.Client.Extensions;

namespace GarriLor.Client.Internal;

/// <summary>
/// Turns durations into localized, readable text.
/// </summary>
internal sealed class TimeSpanHumanizer(IStringLocalizer<TimeSpanHumanizer> localizer)
{
}
