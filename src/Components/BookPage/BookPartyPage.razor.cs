/*
 * Two-stage booking page at /book-party for the party product. The first slot choice is recorded
 * and moves the page to the second stage. It also pins BookingDate and BookingDurationId to that
 * slot. The second choice adds another product and creates one booking that holds both slots.
 */
using BpmServices.Contracts;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components.BookPage;

[Route("/book-party")]
public class BookPartyPage : BaseBookPage
{
    [Inject] private IStringLocalizer<BookPartyPage> Localizer { get; set; }
    /// <summary>
    /// The page always starts on the first stage; the stage only moves forward, in
    /// OnSelectedTimeSlotChanged.
    /// </summary>
    private Stage _currentStage = Stage.SelectLedTimeSlot;
    protected override Guid ProductId => ProductConstants.PartyId;
    protected override IStringLocalizer StringLocalizer => Localizer;
    protected override RenderFragment ChildContent => HandleSelectTimeSlot;

    private async Task OnSelectedTimeSlotChanged(TimeSlotDto selectedFreeTimeSlot)
    {
        AddProduct(selectedFreeTimeSlot);
        // AddProduct runs before the switch, so the slots from both stages end up in the list sent
        // with the booking.
        switch (_currentStage)
        {
            case Stage.SelectLedTimeSlot:
                _currentStage = Stage.SelectBoardTimeSlot;
                // Overwriting these query-bound properties makes the second selector start from
                // the first slot's day and duration.
                BookingDate = selectedFreeTimeSlot.StartTime;
                BookingDurationId = selectedFreeTimeSlot.BookingDurationId;
                await LongOperationExecutor.ExecuteLongOperation(() =>
                {
                    return Task.CompletedTask;
                });
                break;
            case Stage.SelectBoardTimeSlot:
                await NavigateToConfirmBooking();
                break;
            default:
                // Reached only for a Stage value outside the two declared members.
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Each stage gets its own selector, so the second one starts afresh at the first slot's day,
    /// which it does not let the customer change.
    /// </summary>
    private RenderFragment HandleSelectTimeSlot
        => RenderFreeTimeSlotSelector(OnSelectedTimeSlotChanged, _currentStage == Stage.SelectBoardTimeSlot, _currentStage);

    private enum Stage
    {
        SelectLedTimeSlot,
        SelectBoardTimeSlot,
    }
}
