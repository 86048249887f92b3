using Microsoft.Extensions.Localization;

namespace GarriLor.Client.Internal;

/// <summary>
/// Turns durations into localized, readable text.
/// </summary>
internal sealed class TimeSpanHumanizer(IStringLocalizer<TimeSpanHumanizer> localizer)
{
    /// <summary>
    /// Whole hours and the minutes left over, e.g. 90 minutes gives "1 h 30 min".
    /// </summary>
    public string Humanize(TimeSpan timeSpan)
    {
        var hours = (int)timeSpan.TotalHours;
        var parts = new List<string>();
        if (hours > 0)
        {
            parts.Add(localizer["{0} h", hours]);
        }

        if (timeSpan.Minutes > 0 || hours == 0)
        {
            parts.Add(localizer["{0} min", timeSpan.Minutes]);
        }

        return string.Join(" ", parts);
    }
}
