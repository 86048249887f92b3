using Microsoft.AspNetCore.Components;

namespace GarriLor.Client.Components.BookPage;

[Route("/book-led")]
public class BookLedPage : BaseBookPage
{
    [Inject] private Microsoft.Extensions.Localization.IStringLocalizer<BookLedPage> Localizer { get; set; }
    [SupplyParameterFromQuery] public Guid? GameModeId { get; set; }
    protected override Guid ProductId => Guid.Parse("D0392D82-528A-4AED-B364-3DBA099D6FBC");
    protected override Microsoft.Extensions.Localization.IStringLocalizer StringLocalizer => Localizer;
    protected override RenderFragment ChildContent => RenderSelectGameMode();

    private async Task OnSelectedTimeSlotChanged(BpmServices.Contracts.TimeSlotDto selectedFreeTimeSlot)
    {
        // The game mode from the query string is attached to the product and may be null when the
        // URL carries none.
        AddProduct(selectedFreeTimeSlot, GameModeId);
        await NavigateToConfirmBooking();
    }

    private RenderFragment RenderSelectGameMode() => RenderFreeTimeSlotSelector(OnSelectedTimeSlotChanged);
}
