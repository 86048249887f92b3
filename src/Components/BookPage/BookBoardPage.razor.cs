/*
 * Single-step booking page at /book-board for the board-games product. Choosing one free time slot
 * adds it as a product, creates the booking at once and moves on to confirmation.
 */
using BpmServices.Contracts;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components.BookPage;

[Route("/book-board")]
public class BookBoardPage : BaseBookPage
{
    [Inject] private IStringLocalizer<BookBoardPage> Localizer { get; set; }
    protected override Guid ProductId => ProductConstants.BoardGamesId;
    protected override IStringLocalizer StringLocalizer => Localizer;
    protected override RenderFragment ChildContent => HandleSelectTimeSlot;

    private async Task OnSelectedTimeSlotChanged(TimeSlotDto selectedFreeTimeSlot)
    {
        // One selection makes the whole booking; there is no second stage on this page.
        AddProduct(selectedFreeTimeSlot);
        await NavigateToConfirmBooking();
    }

    private RenderFragment HandleSelectTimeSlot => RenderFreeTimeSlotSelector(OnSelectedTimeSlotChanged);
}
