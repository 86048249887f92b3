/*
 * Lets the user pick a booking duration, a day and a free time slot for one product, and hands the
 * chosen slot to the parent through OnSelect. Loads cascade through property setters: assigning
 * SelectedBookingDuration reloads the days with free slots, and assigning DaysWithFreeSlots
 * reloads the time slots for BookingDate. Picking a date reloads only the time slots. Every
 * service call goes through LongOperationExecutor and falls back to an empty array on error, so
 * the lists become empty rather than null after a failed load.
 */
using BpmServices.Contracts;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;
using GarriLor.Client.Abstractions;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components.BookPage;

public partial class FreeTimeSlotSelector
{
    [Parameter]
    public Guid ProductId { get; set; }

    [Parameter]
    public DateTime? BookingDate { get; set; }

    [Parameter]
    public Guid? BookingDurationId { get; set; }

    [Parameter]
    public bool DisableDaySelection { get; set; }

    [Parameter]
    public EventCallback<TimeSlotDto> OnSelect { get; set; }

    private IReadOnlyCollection<BookingDurationDto> _bookingDurations;

    private BookingDurationDto _selectedBookingDuration;

    private IReadOnlyCollection<DateOnlyDto> _daysWithFreeSlots;

    private IReadOnlyCollection<TimeSlotDto> _freeTimeSlots;

    private TimeSlotDto _selectedFreeTimeSlot;

    /// <summary>
    /// The setter re-renders, then starts UpdateDaysWithFreeSlots without awaiting it, so the
    /// caller continues before the days arrive.
    /// </summary>
    private BookingDurationDto SelectedBookingDuration
    {
        get { return _selectedBookingDuration; }

        set
        {
            _selectedBookingDuration = value;
            StateHasChanged();
            _ = UpdateDaysWithFreeSlots();
        }
    }

    /// <summary>
    /// Each assignment also starts UpdateFreeTimeSlots without awaiting it, so every days reload
    /// also refreshes the slot list and clears the selected slot.
    /// </summary>
    private IReadOnlyCollection<DateOnlyDto> DaysWithFreeSlots
    {
        get { return _daysWithFreeSlots; }

        set
        {
            _daysWithFreeSlots = value;
            StateHasChanged();
            _ = UpdateFreeTimeSlots();
        }
    }

    [Inject]
    private SharedLocalizableStrings SharedLocalizableStrings { get; set; }

    [Inject]
    private LongOperationExecutor LongOperationExecutor { get; set; }

    [Inject]
    private IBookingTimeSlotsService BookingTimeSlotsService { get; set; }

    [Inject]
    private IBookingDurationsService BookingDurationsService { get; set; }

    [Inject]
    private IStringLocalizer<FreeTimeSlotSelector> Localizer { get; set; }

    private async Task UpdateFreeTimeSlots()
    {
        // With no BookingDate no request is made. Otherwise only the year, month and day are sent,
        // and SelectedBookingDuration.Id is read, so a duration must already be selected.
        _freeTimeSlots = BookingDate.HasValue
            ? await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError(
                () => BookingTimeSlotsService.GetFreeTimeSlots(
                    SelectedBookingDuration.Id,
                    new DateOnlyDto(BookingDate.Value.Year, BookingDate.Value.Month, BookingDate.Value.Day),
                    ProductId,
                    CancellationToken.None),
                Array.Empty<TimeSlotDto>())
            : Array.Empty<TimeSlotDto>();

        // Cleared on every reload so the selection never points at a slot from an earlier list.
        _selectedFreeTimeSlot = null;

        StateHasChanged();
    }

    /// <summary>
    /// Only durations whose ProductId matches this component's product are kept. On error the
    /// result is an empty array, and UpdateSelectedBookingDuration needs this to have run first.
    /// </summary>
    private async Task UpdateBookingDurations()
        => _bookingDurations = await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError(
            async () => (await BookingDurationsService.GetBookingDurations(CancellationToken.None))
                .Where(bookingDuration => bookingDuration.ProductId == ProductId)
                .ToArray(),
            Array.Empty<BookingDurationDto>());

    private async Task UpdateSelectedBookingDuration()
    {
        // Falls back to the first duration when BookingDurationId is null or matches none. For
        // example, with durations [A, B], id B selects B, while an unknown id selects A. An empty
        // list gives null, and no days are then loaded.
        SelectedBookingDuration = _bookingDurations.FirstOrDefault(x => x.Id == BookingDurationId)
            ?? _bookingDurations.FirstOrDefault();
        await UpdateDaysWithFreeSlots();
    }

    private async Task UpdateDaysWithFreeSlots()
        => DaysWithFreeSlots = SelectedBookingDuration is not null
            ? await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError(
                () => BookingTimeSlotsService.GetDaysWithFreeSlots(
                    SelectedBookingDuration.Id, ProductId, CancellationToken.None),
                Array.Empty<DateOnlyDto>())
            : Array.Empty<DateOnlyDto>();

    /// <summary>
    /// The local selection is stored even when no parent callback is bound.
    /// </summary>
    private async Task OnFreeTimeSlotSelected(TimeSlotDto value)
    {
        _selectedFreeTimeSlot = value;
        if (OnSelect.HasDelegate)
        {
            await OnSelect.InvokeAsync(value);
        }
    }

    /// <summary>
    /// Only the slots are reloaded; the days list stays as it was.
    /// </summary>
    private async Task OnDateSelected(DateTime? date)
    {
        BookingDate = date;
        await UpdateFreeTimeSlots();
    }
}
