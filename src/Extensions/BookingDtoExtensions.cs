using BpmServices.Contracts;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Extensions;

public static class BookingDtoExtensions
{
    /// <summary>
    /// A booking that holds the party product is a party; otherwise one with the board product is
    /// a board game session, and the rest are LED-panel sessions.
    /// </summary>
    public static BookingType GetBookingType(this BookingDto booking)
    {
        if (booking.Products.Any(product => product.ProductId == ProductConstants.PartyId))
        {
            return BookingType.Party;
        }

        return booking.Products.Any(product => product.ProductId == ProductConstants.BoardGamesId)
            ? BookingType.BoardGames
            : BookingType.LedPanels;
    }

    /// <summary>
    /// The page on which a booking of this type is made.
    /// </summary>
    internal static IApplicationLink GetBookingPageLink(this BookingDto booking) => booking.GetBookingType() switch
    {
        BookingType.BoardGames => new ApplicationLinks.BookBoard(),
        BookingType.Party => new ApplicationLinks.BookParty(),
        _ => new ApplicationLinks.BookLed(),
    };

    /// <summary>
    /// A UTC time shown in the venue's time zone.
    /// </summary>
    public static DateTimeOffset AdjustDateTime(this WorkingTimeZoneDto workingTimeZone, DateTime utcDateTime)
        => new DateTimeOffset(DateTime.SpecifyKind(utcDateTime, DateTimeKind.Utc)).ToOffset(workingTimeZone.UtcOffset);
}
