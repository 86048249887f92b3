using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;

namespace GarriLor.Client.Components.BookPage;

[Route("/book-board")]
public class BookBoardPage : BaseBookPage
{
    [Inject] private IStringLocalizer<BookBoardPage> Localizer { get; set; }
    /// <summary>
    /// Fixed product id for this page; must match the id the booking backend expects.
    /// </summary>
    protected override Guid ProductId => Guid.Parse("5F671FED-E374-4C8E-9045-CA541B701D7C");
    protected override IStringLocalizer StringLocalizer => Localizer;
    protected override RenderFragment ChildContent => HandleSelectTimeSlot;

    /// <summary>
    /// Picking a slot books immediately: a single product, then straight to confirmation.
    /// </summary>
    private async Task OnSelectedTimeSlotChanged(BpmServices.Contracts.TimeSlotDto selectedFreeTimeSlot)
    {
        AddProduct(selectedFreeTimeSlot);
        await NavigateToConfirmBooking();
    }

    private RenderFragment HandleSelectTimeSlot => RenderFreeTimeSlotSelector(OnSelectedTimeSlotChanged);
}
