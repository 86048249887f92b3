/*
 * Defines the site's destinations as small structs that implement IApplicationLink. Each gives a
 * fixed absolute path or one that carries an id. The booking links also supply query parameters
 * built from their optional values. ApplicationNavigator turns such a struct into a URI. Display
 * names come from the localizer, keyed by the link type's name.
 */
using Microsoft.Extensions.Localization;

namespace GarriLor.Client.Internal;

internal sealed class ApplicationLinks
{
    // ReSharper disable once NotAccessedField.Local
    private IStringLocalizer<ApplicationLinks> _localizer;

    public ApplicationLinks(IStringLocalizer<ApplicationLinks> localizer)
    {
        _localizer = localizer;
    }

    /// <summary>
    /// The link type's name is the resource key of its display name.
    /// </summary>
    public string GetLinkDisplayName(Type linkType) => _localizer[linkType.Name];

    /// <summary>
    /// Generic form for call sites that name the link type instead of holding an instance.
    /// </summary>
    public string GetLinkDisplayName<TLink>()
        where TLink : IApplicationLink
    {
        return GetLinkDisplayName(typeof(TLink));
    }

    /// <summary>
    /// Shares the /book-led path with BookLed but carries no room, game mode or date preselection.
    /// </summary>
    internal readonly struct PlayNow : IApplicationLink
    {
        public string AbsolutePath => "/book-led";
    }

    internal readonly struct BookLed : IApplicationLink
    {
        /// <summary>
        /// QueryParametersBuilder leaves out every field that is null, so only the values that were
        /// given reach the query.
        /// </summary>
        private readonly Guid? _roomId;
        private readonly Guid? _gameModeId;
        private readonly DateTime? _date;

        /// <summary>
        /// With no arguments every field is null, Build returns null, and the link is plain
        /// /book-led with no query string.
        /// </summary>
        public BookLed(Guid? roomId = null, Guid? gameModeId = null, DateTime? date = null)
        {
            _roomId = roomId;
            _gameModeId = gameModeId;
            _date = date;
        }

        /// <summary>
        /// The first tuple item is null, so ApplicationNavigator adds no path segment. A room id
        /// alone gives /book-led?RoomId=&lt;guid&gt;, and the date is sent as BookingDate.
        /// </summary>
        public string AbsolutePath => "/book-led";

        /// <summary>
        /// The game mode goes to the LED booking page, which attaches it to the booked product.
        /// </summary>
        public (string CultureName, IReadOnlyDictionary<string, object> Parameters) GetParameters()
            => (null!, new QueryParametersBuilder()
                .AppendParameter("RoomId", _roomId)
                .AppendParameter("GameModeId", _gameModeId)
                .AppendParameter("BookingDate", _date)
                .Build()!);
    }

    internal readonly struct BookBoard : IApplicationLink
    {
        /// <summary>
        /// Same pattern as BookLed, with a board in place of a room and game mode.
        /// </summary>
        private readonly Guid? _boardId;
        private readonly DateTime? _date;

        public BookBoard(Guid? boardId = null, DateTime? date = null)
        {
            _boardId = boardId;
            _date = date;
        }

        public string AbsolutePath => "/book-board";

        /// <summary>
        /// When both values are null, Build returns null, which the null-forgiving operator lets
        /// through as the dictionary. ApplicationNavigator then returns the bare path.
        /// </summary>
        public (string CultureName, IReadOnlyDictionary<string, object> Parameters) GetParameters()
            => (null!, new QueryParametersBuilder()
                .AppendParameter("BoardId", _boardId)
                .AppendParameter("BookingDate", _date)
                .Build()!);
    }

    internal readonly struct BookParty : IApplicationLink
    {
        /// <summary>
        /// A party house id and a date, each dropped from the query when null.
        /// </summary>
        private readonly Guid? _partyHouseId;
        private readonly DateTime? _date;

        public BookParty(Guid? partyHouseId = null, DateTime? date = null)
        {
            _partyHouseId = partyHouseId;
            _date = date;
        }

        public string AbsolutePath => "/book-party";

        public (string CultureName, IReadOnlyDictionary<string, object> Parameters) GetParameters()
            => (null!, new QueryParametersBuilder()
                .AppendParameter("PartyHouseId", _partyHouseId)
                .AppendParameter("BookingDate", _date)
                .Build()!);
    }

    internal readonly struct GameModes : IApplicationLink
    {
        public string AbsolutePath => "/game-modes";
    }

    internal readonly struct GameMode : IApplicationLink
    {
        private readonly Guid _gameModeId;

        /// <summary>
        /// The id goes in the path, not the query: /game-modes/{id} in the Guid's default
        /// hyphenated format.
        /// </summary>
        public GameMode(Guid gameModeId) => _gameModeId = gameModeId;

        public string AbsolutePath => $"/game-modes/{_gameModeId}";
    }

    internal readonly struct Faq : IApplicationLink
    {
        public string AbsolutePath => "/faq";
    }

    internal readonly struct Contacts : IApplicationLink
    {
        public string AbsolutePath => "/contacts";
    }

    internal readonly struct ConfirmBooking : IApplicationLink
    {
        /// <summary>
        /// ConfirmBooking, Checkout, SuccessBooking and PaymentFailed each put the booking id in
        /// the path this way.
        /// </summary>
        private readonly Guid _bookingId;

        public ConfirmBooking(Guid bookingId) => _bookingId = bookingId;

        public string AbsolutePath => $"/confirm-booking/{_bookingId}";
    }

    internal readonly struct Checkout : IApplicationLink
    {
        private readonly Guid _bookingId;

        public Checkout(Guid bookingId) => _bookingId = bookingId;

        public string AbsolutePath => $"/checkout/{_bookingId}";
    }

    internal readonly struct SuccessBooking : IApplicationLink
    {
        private readonly Guid _bookingId;

        public SuccessBooking(Guid bookingId) => _bookingId = bookingId;

        public string AbsolutePath => $"/success-booking/{_bookingId}";
    }

    internal readonly struct PaymentFailed : IApplicationLink
    {
        private readonly Guid _bookingId;

        public PaymentFailed(Guid bookingId) => _bookingId = bookingId;

        public string AbsolutePath => $"/payment-failed/{_bookingId}";
    }

    internal readonly struct TermsAndConditions : IApplicationLink
    {
        public string AbsolutePath => "/terms-and-conditions";

        /// <summary>
        /// Only the three policy links declare OpenInNewTab.
        /// </summary>
        public bool OpenInNewTab => true;
    }

    internal readonly struct PrivacyPolicy : IApplicationLink
    {
        public string AbsolutePath => "/privacy-policy";

        public bool OpenInNewTab => true;
    }

    internal readonly struct CookiesPolicy : IApplicationLink
    {
        public string AbsolutePath => "/cookies-policy";

        public bool OpenInNewTab => true;
    }
}
