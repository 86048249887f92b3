/*
 * Shows the page reached after booking, for a booking whose id comes from the route. On
 * initialization it first builds the success message from a localized template. It then awaits the
 * FAQ item and the booking one after the other, each through the long-operation executor. The
 * description fragment is built only once the booking has loaded, and the booking's type picks its
 * template.
 */
using BpmServices.Contracts;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;
using GarriLor.Client.Abstractions;
using GarriLor.Client.Extensions;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components;

[Route("/success-booking/{BookingId:guid}")]
public partial class SuccessBookingPage
{
    /// <summary>
    /// Fixed id passed to the FAQ service during initialization.
    /// </summary>
    private static readonly Guid HowToPrepareFaqItemId = Guid.Parse("06aaf82d-516e-4ecc-9c99-dfb8288ba3d9");
    
    private BookingDto _booking;
    private FaqItemDto _howToPrepareFaqItem;
    private RenderFragment _successfulPaymentFragment;
    private RenderFragment _descriptionFragment;

    [Inject] private IFaqService FaqService { get; set; }
    [Inject] private ApplicationNavigator ApplicationNavigator { get; set; }
    [Inject] private TextTemplateProcessor TextTemplateProcessor { get; set; }
    [Inject] private LongOperationExecutor LongOperationExecutor { get; set; }
    [Inject] private IBookingService BookingService { get; set; }
    [Inject] private SharedLocalizableStrings SharedLocalizableStrings { get; set; }
    [Inject] private IStringLocalizer<SuccessBookingPage> Localizer { get; set; }
    [Parameter] public Guid BookingId { get; set; }
    [CascadingParameter] public Breakpoint Breakpoint { get; set; }

    /// <summary>
    /// Only at the extra-small breakpoint do buttons get the flex-grow class, so they stretch
    /// across the row.
    /// </summary>
    private string ButtonClass => Breakpoint == Breakpoint.Xs ? "flex-grow-1" : string.Empty;

    protected override async Task OnInitializedAsync()
    {
        _successfulPaymentFragment = TextTemplateProcessor.CreateRenderFragment(Localizer["SuccessfulPaymentTemplate"]);
        _howToPrepareFaqItem = await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError(() => FaqService.GetFaqItem(HowToPrepareFaqItemId, CancellationToken.None));
        _booking = await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError(() => BookingService.GetBooking(BookingId, CancellationToken.None));
        
        // A null booking, as after a failed load, leaves the description fragment null; otherwise
        // a booking type named T looks up the key TDescriptionTemplate.
        if (_booking is not null)
            _descriptionFragment = TextTemplateProcessor.CreateRenderFragment(Localizer[$"{_booking.GetBookingType()}DescriptionTemplate"]);
    }
}
