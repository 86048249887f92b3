// Stand-in for the venue's backend data (the BpmServices API cannot be had): game modes, FAQ, time
// zone, opening hours, booking durations and bookings, held in memory from a small seed.
using BpmServices.Contracts;

namespace BpmServices.Server;

/// <summary>
/// An error that the API answers as a problem response whose type is <see cref="Code"/>.
/// </summary>
public sealed class StoreException(string code, string message, int statusCode) : Exception(message)
{
    public string Code { get; } = code;

    public int StatusCode { get; } = statusCode;
}

/// <summary>
/// One singleton: every API call reads and changes this store.
/// </summary>
public sealed class VenueStore(TimeSpan paymentTimeout)
{
    public static readonly Guid LedProductId = Guid.Parse("D0392D82-528A-4AED-B364-3DBA099D6FBC");
    public static readonly Guid BoardProductId = Guid.Parse("5F671FED-E374-4C8E-9045-CA541B701D7C");
    public static readonly Guid PartyProductId = Guid.Parse("936657C7-7DE7-4F6A-ACA2-95D10431D4F2");

    const int SlotStepMinutes = 30;
    const int BookingDays = 30;

    sealed class Booking
    {
        public required Guid Id { get; init; }
        public required BookingStatus Status { get; set; }
        public required BookingProductDto[] Products { get; init; }
        public string? Name { get; set; }
        public string? Phone { get; set; }
        public string? Email { get; set; }
        public DateTime PaymentDeadlineUtc { get; set; }
    }

    readonly object _lock = new();
    readonly Dictionary<Guid, Booking> _bookings = new();

    public WorkingTimeZoneDto TimeZone { get; } = new(TimeSpan.FromHours(4));

    public OperatingModeItemDto[] OperatingMode { get; } = Enum.GetValues<DayOfWeek>()
        .Select(day => new OperatingModeItemDto(day, TimeSpan.FromHours(12), TimeSpan.FromHours(23)))
        .ToArray();

    public BookingDurationDto[] Durations { get; } =
    [
        new(Guid.Parse("6c1f4a0e-2b9d-4c3e-9a51-0d7e1f2a3b01"), LedProductId, TimeSpan.FromMinutes(60), 60m),
        new(Guid.Parse("6c1f4a0e-2b9d-4c3e-9a51-0d7e1f2a3b02"), LedProductId, TimeSpan.FromMinutes(120), 110m),
        new(Guid.Parse("6c1f4a0e-2b9d-4c3e-9a51-0d7e1f2a3b03"), BoardProductId, TimeSpan.FromMinutes(60), 40m),
        new(Guid.Parse("6c1f4a0e-2b9d-4c3e-9a51-0d7e1f2a3b04"), BoardProductId, TimeSpan.FromMinutes(120), 70m),
        new(Guid.Parse("6c1f4a0e-2b9d-4c3e-9a51-0d7e1f2a3b05"), PartyProductId, TimeSpan.FromMinutes(120), 250m),
    ];

    public GameModeDto[] GameModes { get; } =
    [
        GameMode(1, "Floor is Lava", "Keep off the glowing tiles as the floor heats up.", 2, 8, 2, "https://t.me/example_lava"),
        GameMode(2, "Color Rush", "Step on your team's colour before the others do.", 2, 10, 1, "https://t.me/example_colors"),
        GameMode(3, "Memory Path", "Remember the lit path and walk it without a slip.", 1, 6, 3, null),
        GameMode(4, "Snake", "Chase the light and do not cross your own tail.", 1, 4, 2, "https://t.me/example_snake"),
        GameMode(5, "Reaction", "Hit each tile the moment it lights up.", 1, 8, 1, null),
        GameMode(6, "Battle Zone", "Two teams fight for the centre of the field.", 4, 12, 3, "https://t.me/example_battle"),
        GameMode(7, "Minefield", "Find the safe way across a field of hidden mines.", 1, 6, 4, null),
        GameMode(8, "Rhythm", "Dance on the tiles in time with the music.", 1, 8, 2, "https://t.me/example_rhythm"),
        GameMode(9, "Capture the Flag", "Bring the other team's flag to your base.", 4, 12, 3, "https://t.me/example_flag"),
        GameMode(10, "Laser Maze", "Cross the room without touching a beam.", 1, 5, 4, null),
        GameMode(11, "Tag", "Catch the runners before the timer ends.", 3, 10, 1, "https://t.me/example_tag"),
        GameMode(12, "Puzzle Floor", "Light the whole floor in as few steps as you can.", 1, 4, 5, null),
    ];

    public FaqItemDto[] FaqItems { get; } =
    [
        new(Guid.Parse("06aaf82d-516e-4ecc-9c99-dfb8288ba3d9"), "How to prepare for your visit",
            "Wear comfortable clothes and sports shoes, and come ten minutes before your session starts."),
        new(Guid.Parse("2f0d3c1a-7e4b-4d2a-8f61-1a2b3c4d5e02"), "How many people can play at once?",
            "Each game mode shows how many players it takes; most take from two to ten."),
        new(Guid.Parse("2f0d3c1a-7e4b-4d2a-8f61-1a2b3c4d5e03"), "Can children play?",
            "Yes, children from six years old can play with an adult present."),
        new(Guid.Parse("2f0d3c1a-7e4b-4d2a-8f61-1a2b3c4d5e04"), "How do I pay?",
            "You pay online when you book; the booking holds your time while you pay."),
        new(Guid.Parse("2f0d3c1a-7e4b-4d2a-8f61-1a2b3c4d5e05"), "Can I cancel my booking?",
            "You can cancel a booking before you pay for it."),
        new(Guid.Parse("2f0d3c1a-7e4b-4d2a-8f61-1a2b3c4d5e06"), "What if I am late?",
            "Your session ends at its booked time, so a late start makes it shorter."),
        new(Guid.Parse("2f0d3c1a-7e4b-4d2a-8f61-1a2b3c4d5e07"), "Can I hold a party here?",
            "Yes, book a party session and we prepare the room for your guests."),
        new(Guid.Parse("2f0d3c1a-7e4b-4d2a-8f61-1a2b3c4d5e08"), "Is there parking?",
            "There is free parking next to the building."),
    ];

    static GameModeDto GameMode(int number, string name, string description, int minPlayers, int maxPlayers, int difficulty, string? tgBookChat)
        => new(Guid.Parse($"9b7e0c2d-1f3a-4e5b-8c6d-{number:D12}"), name, description,
            Guid.Parse($"4a5b6c7d-8e9f-4a0b-9c1d-{number:D12}"), minPlayers, maxPlayers, difficulty, tgBookChat);

    public GameModeDto GetGameMode(Guid id)
        => GameModes.FirstOrDefault(x => x.Id == id) ?? throw NotFound("Game mode");

    public FaqItemDto GetFaqItem(Guid id)
        => FaqItems.FirstOrDefault(x => x.Id == id) ?? throw NotFound("FAQ item");

    public BookingDurationDto GetDuration(Guid id)
        => Durations.FirstOrDefault(x => x.Id == id) ?? throw NotFound("Booking duration");

    /// <summary>
    /// The days, from today in venue time for the next 30 days, that have a free slot.
    /// </summary>
    public DateOnlyDto[] GetDaysWithFreeSlots(Guid bookingDurationId, Guid productId)
    {
        var today = DateOnly.FromDateTime(DateTime.UtcNow + TimeZone.UtcOffset);
        return Enumerable.Range(0, BookingDays)
            .Select(today.AddDays)
            .Where(day => GetFreeSlots(bookingDurationId, productId, day).Length > 0)
            .Select(day => new DateOnlyDto(day.Year, day.Month, day.Day))
            .ToArray();
    }

    /// <summary>
    /// Starts every 30 minutes from opening until closing less the duration, in the future, where
    /// no active booking holds the product at an overlapping time.
    /// </summary>
    public TimeSlotDto[] GetFreeSlots(Guid bookingDurationId, Guid productId, DateOnly day)
    {
        lock (_lock)
        {
            var duration = GetProductDuration(productId, bookingDurationId);
            var held = HeldProducts().ToList();
            var hours = OperatingMode.First(x => x.DayOfWeek == day.DayOfWeek);
            var slots = new List<TimeSlotDto>();
            for (var start = hours.OpenTime; start + duration.Duration <= hours.CloseTime; start += TimeSpan.FromMinutes(SlotStepMinutes))
            {
                var startUtc = DateTime.SpecifyKind(day.ToDateTime(TimeOnly.MinValue) + start - TimeZone.UtcOffset, DateTimeKind.Utc);
                if (startUtc > DateTime.UtcNow && !Overlaps(held, productId, startUtc, duration.Duration))
                    slots.Add(new TimeSlotDto(startUtc, bookingDurationId));
            }
            return slots.ToArray();
        }
    }

    public Guid CreateBooking(BookingProductDto[] products)
    {
        lock (_lock)
        {
            products = products.Select(x => x with { StartingDateUtc = AsUtc(x.StartingDateUtc) }).ToArray();
            CheckSlotsFree(products);
            var booking = new Booking { Id = Guid.NewGuid(), Status = BookingStatus.Created, Products = products };
            _bookings.Add(booking.Id, booking);
            return booking.Id;
        }
    }

    public BookingDto GetBooking(Guid id)
    {
        lock (_lock)
        {
            var booking = Find(id);
            var remaining = booking.Status is BookingStatus.Confirmed or BookingStatus.BeingPaid
                ? booking.PaymentDeadlineUtc - DateTime.UtcNow
                : TimeSpan.Zero;
            return new BookingDto(booking.Id, booking.Status, booking.Products, remaining < TimeSpan.Zero ? TimeSpan.Zero : remaining);
        }
    }

    public void ConfirmBooking(Guid id, ConfirmBookingRequest request)
    {
        lock (_lock)
        {
            var booking = Find(id);
            if (string.IsNullOrWhiteSpace(request.Name))
                throw new StoreException("validation_error", "Name is required.", StatusCodes.Status400BadRequest);
            CheckStatus(booking, BookingStatus.Created);
            booking.Name = request.Name;
            booking.Phone = request.Phone;
            booking.Email = request.Email;
            booking.Status = BookingStatus.Confirmed;
            booking.PaymentDeadlineUtc = DateTime.UtcNow + paymentTimeout;
        }
    }

    /// <summary>
    /// Puts the booking into BeingPaid; the caller gives the payment stand-in's address.
    /// </summary>
    public void StartPayment(Guid id)
    {
        lock (_lock)
        {
            var booking = Find(id);
            CheckStatus(booking, BookingStatus.Confirmed, BookingStatus.BeingPaid);
            booking.Status = BookingStatus.BeingPaid;
        }
    }

    public void CancelBooking(Guid id)
    {
        lock (_lock)
        {
            var booking = Find(id);
            CheckStatus(booking, BookingStatus.Created, BookingStatus.Confirmed, BookingStatus.BeingPaid);
            booking.Status = BookingStatus.Canceled;
        }
    }

    /// <summary>
    /// A new Confirmed booking with the products and contacts of a Canceled or Expired one, if its
    /// slots are still free.
    /// </summary>
    public Guid RecreateBooking(Guid id)
    {
        lock (_lock)
        {
            var old = Find(id);
            CheckStatus(old, BookingStatus.Canceled, BookingStatus.Expired);
            CheckSlotsFree(old.Products);
            var booking = new Booking
            {
                Id = Guid.NewGuid(),
                Status = BookingStatus.Confirmed,
                Products = old.Products,
                Name = old.Name,
                Phone = old.Phone,
                Email = old.Email,
                PaymentDeadlineUtc = DateTime.UtcNow + paymentTimeout,
            };
            _bookings.Add(booking.Id, booking);
            return booking.Id;
        }
    }

    /// <summary>
    /// The payment provider's answer, which only a test gives: paid makes the BeingPaid booking
    /// Paid, failed makes it Canceled. No HTTP call reaches this.
    /// </summary>
    public void CompletePayment(Guid bookingId, bool paid)
    {
        lock (_lock)
        {
            var booking = Find(bookingId);
            CheckStatus(booking, BookingStatus.BeingPaid);
            booking.Status = paid ? BookingStatus.Paid : BookingStatus.Canceled;
        }
    }

    BookingDurationDto GetProductDuration(Guid productId, Guid bookingDurationId)
        => Durations.FirstOrDefault(x => x.Id == bookingDurationId && x.ProductId == productId)
           ?? throw new StoreException("validation_error", "Unknown product or booking duration.", StatusCodes.Status400BadRequest);

    /// <summary>
    /// Each product must be a known product with one of its durations, at one of its free slots;
    /// the products of one request (a party's two picks) may share a slot.
    /// </summary>
    void CheckSlotsFree(BookingProductDto[] products)
    {
        foreach (var product in products)
        {
            GetProductDuration(product.ProductId, product.BookingDurationId);
            var start = product.StartingDateUtc;
            var day = DateOnly.FromDateTime(start + TimeZone.UtcOffset);
            if (!GetFreeSlots(product.BookingDurationId, product.ProductId, day).Any(slot => slot.StartTime == start))
                throw new StoreException("time_slot_is_taken", "The time slot is taken.", StatusCodes.Status409Conflict);
        }
    }

    /// <summary>
    /// The products of every active booking (any status but Canceled or Expired).
    /// </summary>
    IEnumerable<(Guid ProductId, DateTime Start, DateTime End)> HeldProducts()
        => _bookings.Values
            .Where(booking => Refresh(booking).Status is not (BookingStatus.Canceled or BookingStatus.Expired))
            .SelectMany(booking => booking.Products)
            .Select(product => (product.ProductId, product.StartingDateUtc, product.StartingDateUtc + GetDuration(product.BookingDurationId).Duration));

    static bool Overlaps(List<(Guid ProductId, DateTime Start, DateTime End)> held, Guid productId, DateTime start, TimeSpan duration)
        => held.Any(x => x.ProductId == productId && x.Start < start + duration && start < x.End);

    Booking Find(Guid id)
        => _bookings.TryGetValue(id, out var booking) ? Refresh(booking) : throw NotFound("Booking");

    /// <summary>
    /// A Confirmed or BeingPaid booking whose payment time has run out becomes Expired.
    /// </summary>
    static Booking Refresh(Booking booking)
    {
        if (booking.Status is BookingStatus.Confirmed or BookingStatus.BeingPaid && booking.PaymentDeadlineUtc <= DateTime.UtcNow)
            booking.Status = BookingStatus.Expired;
        return booking;
    }

    static DateTime AsUtc(DateTime time)
        => time.Kind == DateTimeKind.Local ? time.ToUniversalTime() : DateTime.SpecifyKind(time, DateTimeKind.Utc);

    static void CheckStatus(Booking booking, params BookingStatus[] allowed)
    {
        if (!allowed.Contains(booking.Status))
            throw new StoreException("invalid_booking_status", $"The booking is {booking.Status}.", StatusCodes.Status409Conflict);
    }

    static StoreException NotFound(string what)
        => new("not_found", $"{what} not found.", StatusCodes.Status404NotFound);
}
