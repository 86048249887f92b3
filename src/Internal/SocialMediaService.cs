/*
 * Lists three social media entries, each with a name, an icon path and a profile link, held in a
 * static array.
 */
using System.Collections.Immutable;

namespace GarriLor.Client.Internal;

internal readonly struct SocialMediaInfo
{
    public required string Name { get; init; }

    /// <summary>
    /// Site-relative path of an image under /images.
    /// </summary>
    public required string IconLink { get; init; }

    public required string Link { get; init; }
}

internal sealed class SocialMediaService
{
    /// <summary>
    /// ToImmutableArray copies the static array on every read, so callers cannot change the shared
    /// entries through the returned sequence.
    /// </summary>
    public IEnumerable<SocialMediaInfo> Infos => AllInfos.ToImmutableArray();

    private static readonly SocialMediaInfo[] AllInfos =
    [
        new SocialMediaInfo
        {
            // Callers receive the entries in the order they appear in this array.
            Name = "Instagram",
            IconLink = "/images/instagram-icon.png",
            Link = "https://www.instagram.com/example_venue"
        },
        new SocialMediaInfo
        {
            Name = "Facebook",
            IconLink = "/images/facebook-icon.svg",
            Link = "https://www.facebook.com/example.venue"
        },
        new SocialMediaInfo
        {
            Name = "YouTube",
            IconLink = "/images/youtube-icon.png",
            Link = "https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID"
        }
    ];
}
