/*
 * Booking page at /book-led for the panel-games product. The chosen time slot is added together
 * with the game mode from the query string, and the booking is created straight away.
 */
using BpmServices.Contracts;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components.BookPage;

[Route("/book-led")]
public class BookLedPage : BaseBookPage
{
    [Inject] private IStringLocalizer<BookLedPage> Localizer { get; set; }
    [SupplyParameterFromQuery] public Guid? GameModeId { get; set; }
    protected override Guid ProductId => ProductConstants.PanelGamesId;
    protected override IStringLocalizer StringLocalizer => Localizer;
    protected override RenderFragment ChildContent => RenderSelectGameMode();

    private async Task OnSelectedTimeSlotChanged(TimeSlotDto selectedFreeTimeSlot)
    {
        // GameModeId comes from the ?GameModeId= query value and is passed on as is, so it may be
        // null when the query lacks it.
        AddProduct(selectedFreeTimeSlot, GameModeId);
        await NavigateToConfirmBooking();
    }

    private RenderFragment RenderSelectGameMode() => RenderFreeTimeSlotSelector(OnSelectedTimeSlotChanged);
}
