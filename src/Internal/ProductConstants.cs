namespace GarriLor.Client.Internal;

/// <summary>
/// The products that the booking pages book.
/// </summary>
internal static class ProductConstants
{
    public static readonly Guid PanelGamesId = Guid.Parse("D0392D82-528A-4AED-B364-3DBA099D6FBC");

    public static readonly Guid BoardGamesId = Guid.Parse("5F671FED-E374-4C8E-9045-CA541B701D7C");

    public static readonly Guid PartyId = Guid.Parse("936657C7-7DE7-4F6A-ACA2-95D10431D4F2");
}
