/*
 * Three kinds of booking; LedPanels, being zero, is the default.
 */
namespace GarriLor.Client.Internal;

public enum BookingType
{
    LedPanels,
    BoardGames,
    Party,
}
