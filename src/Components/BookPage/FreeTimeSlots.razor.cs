/*
 * Declares the inputs of a slot list: the slots to show, a two-way-bindable selection, and a
 * working time zone cascaded from an ancestor.
 */
using BpmServices.Contracts;
using Microsoft.AspNetCore.Components;

namespace GarriLor.Client.Components.BookPage;

public partial class FreeTimeSlots
{
    [Parameter]
    public IReadOnlyCollection<TimeSlotDto> TimeSlots { get; set; }

    [Parameter]
    public TimeSlotDto SelectedTimeSlot { get; set; }

    [Parameter]
    public EventCallback<TimeSlotDto> SelectedTimeSlotChanged { get; set; }

    [CascadingParameter]
    public WorkingTimeZoneDto WorkingTimeZone {get;set;}
}
