// Stand-in for the backend's contracts (BpmServices.Contracts): the DTOs and requests that the
// client sends and reads, with only the members that the client uses.
namespace BpmServices.Contracts;

public enum BookingStatus
{
    Created,
    Confirmed,
    BeingPaid,
    Paid,
    Canceled,
    Expired,
}

public sealed record BookingProductDto(Guid ProductId, DateTime StartingDateUtc, Guid BookingDurationId, Guid? GameModeId);

public sealed record BookingDto(Guid Id, BookingStatus Status, BookingProductDto[] Products, TimeSpan PaymentRemainingTime);

public sealed record CreateBookingRequest(BookingProductDto[] Products);

public sealed record ConfirmBookingRequest(Guid BookingId, string Name, string? Phone, string? Email);

public sealed record StartPaymentResponse(Uri PaymentUri);

public sealed record BookingDurationDto(Guid Id, Guid ProductId, TimeSpan Duration, decimal Price);

public sealed record DateOnlyDto(int Year, int Month, int Day);

public sealed record TimeSlotDto(DateTime StartTime, Guid BookingDurationId);

public sealed record FaqItemDto(Guid Id, string Question, string Answer);

public sealed record GameModeDto(Guid Id, string Name, string Description, Guid? ImageId, int MinPlayers, int MaxPlayers, int Difficulty, string? TgBookChat);

public sealed record WorkingTimeZoneDto(TimeSpan UtcOffset);

public sealed record OperatingModeItemDto(DayOfWeek DayOfWeek, TimeSpan OpenTime, TimeSpan CloseTime);
