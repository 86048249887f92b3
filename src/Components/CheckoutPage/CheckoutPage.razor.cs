/*
 * Loads one booking and the list of booking durations, shows the booking's time slots and payment
 * options, and reacts to the booking's status. OnInitializedAsync registers a handler for location
 * changes, builds the payment fragments, and then loads the durations and the booking through
 * LongOperationExecutor. After each render, the booking status picks a dialog: a waiting dialog
 * while it is being paid, or an expired dialog when it is canceled or expired. Both dialogs end in
 * ForceNavigate, which removes the location handler before navigating. Any other navigation to a
 * new path first asks the user to confirm, and calls CancelBooking if they agree.
 */
using BpmServices.Contracts;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.Extensions.Localization;
using MudBlazor;
using GarriLor.Client.Abstractions;
using GarriLor.Client.Extensions;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components.CheckoutPage
{
    [Route("/checkout/{BookingId:guid}")]
    public partial class CheckoutPage : ComponentBase, IAsyncDisposable
    {
        /// <summary>
        /// Bound from the guid route segment, and passed to StartPayment, GetBooking and the
        /// waiting dialog.
        /// </summary>
        [Parameter]
        public Guid BookingId { get; set; }
        [CascadingParameter]
        public Breakpoint Breakpoint { get; set; }
        /// <summary>
        /// Used to shift each product's UTC start time before it is formatted in the roadmap.
        /// </summary>
        [CascadingParameter]
        public WorkingTimeZoneDto WorkingTimeZone { get; set; }
        [Inject]
        private JsWindowService JsWindowService { get; set; }
        [Inject]
        private ApplicationUrlHelper ApplicationUrlHelper { get; set; }
        [Inject]
        private NavigationManager NavigationManager { get; set; }
        [Inject]
        private ISnackbar Snackbar { get; set; }
        [Inject]
        private SharedLocalizableStrings SharedLocalizableStrings { get; set; }
        [Inject]
        private ApplicationNavigator ApplicationNavigator { get; set; }
        [Inject]
        private IDialogService DialogService { get; set; }
        [Inject]
        private LongOperationExecutor LongOperationExecutor { get; set; }
        [Inject]
        private IStringLocalizer<CheckoutPage> Localizer { get; set; }
        [Inject]
        private IBookingDurationsService BookingDurationsService { get; set; }
        [Inject]
        private IBookingService BookingService { get; set; }
        /// <summary>
        /// Disposing this handle removes ProcessLocationChanging, so later navigations skip the
        /// leave confirmation.
        /// </summary>
        private IDisposable _locationChangeSubscription;
        private RenderFragment _btcFragment;
        /// <summary>
        /// Filled in OnInitializedAsync in this order: Apple Pay, Google Pay, Visa/Mastercard, then
        /// the BTC fragment.
        /// </summary>
        private RenderFragment[] _paymentMethodFragments;
        private BookingDto _booking;
        private IReadOnlyCollection<BookingDurationDto> _bookingDurations;
        /// <summary>
        /// Copied from the booking once it loads, and left at zero when loading fails.
        /// </summary>
        private TimeSpan _paymentRemainingTime;
        /// <summary>
        /// These status checks dereference _booking, so they are read only after OnAfterRenderAsync
        /// has confirmed that _booking is not null.
        /// </summary>
        private bool IsConfirmed => _booking.Status == BookingStatus.Confirmed;
        private bool IsBeingPaid => _booking.Status == BookingStatus.BeingPaid;
        private bool IsPaymentExpiredOrCanceled => _booking.Status is BookingStatus.Canceled or BookingStatus.Expired;
        /// <summary>
        /// Any booking type other than LedPanels is displayed with the BoardGames label.
        /// </summary>
        private string BookingTypeDisplayValue => _booking.GetBookingType() switch
        {
            BookingType.LedPanels => Localizer[nameof(BookingType.LedPanels)],
            _ => Localizer[nameof(BookingType.BoardGames)]
        };
        /// <summary>
        /// Backed by an empty array, so the carousel receives no images.
        /// </summary>
        private IEnumerable<string> CarouselImages => LedPanelsCarouselImages;
        protected override async Task OnInitializedAsync()
        {
            // Registered before the loads start, so the leave confirmation already applies while
            // they run.
            this._locationChangeSubscription = NavigationManager.RegisterLocationChangingHandler(ProcessLocationChanging);
            this._btcFragment = BtcFragment;
            this._paymentMethodFragments =
            [
                ApplePayFragment,
                GooglePayFragment,
                VisaMastercardFragment,
                this._btcFragment
            ];
            // Durations load before the booking, falling back to an empty list so that
            // GetBookingDurationMinutes can search it without a null check. The booking falls back
            // to null, which later code treats as a failed load.
            this._bookingDurations = await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError(GetBookingDurationsAndSetToMemory, []);
            this._booking = await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError(GetBookingAndSetToMemory);
            if (this._booking != null)
                this._paymentRemainingTime = this._booking.PaymentRemainingTime;
        }
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The browser's tab-close confirmation is switched on only once, on the first render.
            if (firstRender)
                await this.JsWindowService.EnableConfirmationDialogOnTabCloseAsync();
            // A null booking means loading failed, so no status dialog is shown.
            if (this._booking == null)
                return;
            // This runs after every render, so a status change made by PayBooking's reload picks
            // the dialog on the render that follows.
            if (this.IsBeingPaid)
                await ShowPaymentWaitingDialog();
            else if (this.IsPaymentExpiredOrCanceled)
                await ShowPaymentExpiredDialog();
        }
        private void ForceNavigate<TLink>(TLink link) where TLink : IApplicationLink
        {
            // The handler is removed first so that this navigation neither shows the leave dialog
            // nor cancels the booking.
            this._locationChangeSubscription.Dispose();
            this.ApplicationNavigator.NavigateTo(link);
        }
        private async ValueTask ProcessLocationChanging(LocationChangingContext ctx)
        {
            Uri currentUri = new(NavigationManager.Uri);
            Uri attemptedUri = new(ctx.TargetLocation);
            // Paths are compared without their culture segment and with ordinal comparison. For
            // example, moving from the same checkout path under one culture to the same path under
            // another only turns off the tab-close dialog, and the navigation goes ahead.
            if (ApplicationUrlHelper.GetPathWithoutCulture(currentUri).Equals(ApplicationUrlHelper.GetPathWithoutCulture(attemptedUri), StringComparison.Ordinal))
                await JsWindowService.DisableConfirmationDialogOnTabCloseAsync();
            else if (await DialogService.ShowConfirmationDialog(Localizer["LeavePageDialogTitle"], Localizer["LeavePageDialogTitleQuestion"]) == ConfirmationDialogResult.Yes)
                await CancelBooking();
            else
                ctx.PreventNavigation();
        }
        /// <summary>
        /// Writes a heading, then a line with the first start time, and, when there are several
        /// products, one line per product. Each product line reuses the same fixed sequence
        /// numbers, as Blazor expects for content built in a loop.
        /// </summary>
        private void RenderFullRoadmap(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudText>(34);
            builder.AddComponentParameter(35, "Typo", Typo.h5);
            builder.AddComponentParameter(36, "Class", "mb-5");
            builder.AddAttribute(37, "ChildContent", (RenderFragment)((text) => {
                text.AddContent(38, DescriptionLabel);
            }
            ));
            builder.CloseComponent();
            // Sorting by start time makes element 0 the earliest slot. The booking must have at
            // least one product, because element 0 is read without a check.
            var orderedProducts = _booking.Products.OrderBy(x => x.StartingDateUtc).ToList();
            var firstBookingTime = WorkingTimeZone.AdjustDateTime(orderedProducts[0].StartingDateUtc);
            // An end time is added to the heading only for a single product whose duration is
            // loaded, for example " (14:00 - 14:30)" for a 30-minute slot. Bookings with several
            // products list each slot with its own range below.
            var endBookingStr = orderedProducts.Count == 1
                ? GetEndTimeText(firstBookingTime, orderedProducts[0].BookingDurationId)
                : string.Empty;
            builder.OpenComponent<MudText>(39);
            builder.AddComponentParameter(40, "Typo", Typo.body2);
            builder.AddAttribute(41, "ChildContent", (RenderFragment)((text) => {
                // The "t" format gives the culture's short time. With several products
                // endBookingStr is empty, so this line reads, for example, " (14:00)".
                text.AddContent(42, $" ({firstBookingTime:t}{endBookingStr})");
            }
            ));
            builder.CloseComponent();
            if (orderedProducts.Count > 1)
            {
                foreach (BookingProductDto bookingItem in orderedProducts)
                {
                    // Only the panel games product id is shown as LedPanels; every other product is
                    // labelled BoardGames.
                    LocalizedString bookingProductDisplay = Localizer[(bookingItem.ProductId == ProductConstants.PanelGamesId ? BookingType.LedPanels : BookingType.BoardGames).ToString()];
                    DateTimeOffset startBookingTime = WorkingTimeZone.AdjustDateTime(bookingItem.StartingDateUtc);
                    string itemEndBookingStr = GetEndTimeText(startBookingTime, bookingItem.BookingDurationId);
                    builder.OpenComponent<MudText>(43);
                    builder.AddComponentParameter(44, "Typo", Typo.body2);
                    builder.AddComponentParameter(45, "Class", "mt-2");
                    builder.AddAttribute(46, "ChildContent", (RenderFragment)((text) => {
                        text.OpenElement(47, "b");
                        text.AddContent(48, bookingProductDisplay);
                        text.CloseElement();
                        text.AddContent(49, $" ({startBookingTime:t}{itemEndBookingStr})");
                    }
                    ));
                    builder.CloseComponent();
                }
            }
        }
        /// <summary>
        /// Static markup fragments that show only icons under the payment-button-disabled class.
        /// They are shared by every instance of the page.
        /// </summary>
        private static readonly RenderFragment ApplePayFragment = builder => builder.AddMarkupContent(0, "<div class=\"payment-button payment-button-disabled\"><i class=\"fa-brands fa-apple-pay\" style=\"font-size: 70px; height: fit-content;\"></i></div>");
        private static readonly RenderFragment GooglePayFragment = builder => builder.AddMarkupContent(0, "<div class=\"payment-button payment-button-disabled\"><i class=\"fa-brands fa-google-pay\" style=\"font-size: 70px; height: fit-content;\"></i></div>");
        private static readonly RenderFragment VisaMastercardFragment = builder => builder.AddMarkupContent(0, "<div class=\"payment-button payment-button-disabled\" style=\"display: flex;\">"
                                                                            + "<i class=\"fa-brands fa-cc-visa\" style=\"font-size: 80px; height: fit-content; color: rgb(26, 26, 110);\"></i>"
                                                                            + "<i class=\"fa-brands fa-cc-mastercard\" style=\"font-size: 80px; height: fit-content;\"></i>"
                                                                            + "</div>");
        private static readonly string[] LedPanelsCarouselImages = [];
        /// <summary>
        /// The dialog cannot be closed with Escape or a close button. Once it returns any result,
        /// the page navigates to the booking page.
        /// </summary>
        private async ValueTask ShowPaymentExpiredDialog()
        {
            IDialogReference dialogRef = await DialogService.ShowAsync<PaymentExpiredDialog>("Payment expired", new DialogOptions()
            {
                CloseOnEscapeKey = false,
                CloseButton = false,
                NoHeader = true
            });
            await dialogRef.Result;
            NavigateToBookingPage();
        }
        private async ValueTask ShowPaymentWaitingDialog()
        {
            // BookingId is passed to the dialog. Escape, the close button and backdrop clicks are
            // all turned off, so the dialog ends only with a result.
            IDialogReference dialogRef = await DialogService.ShowAsync<PaymentWaitingDialog>("PaymentWaitingDialog", new DialogParameters()
                {
                    { "BookingId", this.BookingId }
                }, new DialogOptions()
                {
                    CloseOnEscapeKey = false,
                    CloseButton = false,
                    NoHeader = true,
                    BackdropClick = false
                });
            DialogResult dialogResult = await dialogRef.Result;
            // The result's data is cast to IApplicationLink and used as the navigation target.
            this.ForceNavigate((IApplicationLink)dialogResult.Data);
        }
        private async Task PayBooking()
        {
            StartPaymentResponse paymentResponse = await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError(() => BookingService.StartPayment(this.BookingId, CancellationToken.None));
            // A null response means the executor has already handled the error, so no payment
            // window is opened.
            if (paymentResponse == null)
                return;
            await this.JsWindowService.OpenAsync(paymentResponse.PaymentUri.ToString());
            // The booking is reloaded after the payment window opens, so its new status (for
            // example BeingPaid) drives the dialog shown after the next render. A failed reload
            // keeps the booking shown.
            BookingDto booking = await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError(() => BookingService.GetBooking(this.BookingId, CancellationToken.None));
            this._booking = booking ?? this._booking;
        }
        private async Task CancelBookingWithConfirmationDialog()
        {
            // Cancellation needs both a Yes answer and a true result from CancelBooking before the
            // success message and the navigation happen.
            ConfirmationDialogResult confirmationDialogResult = await DialogService.ShowConfirmationDialog(Localizer["CancelBookingDialogTitle"], Localizer["CancelBookingDialogQuestion"]);
            if (confirmationDialogResult != ConfirmationDialogResult.Yes)
                return;
            bool isCanceled = await CancelBooking();
            if (!isCanceled)
                return;
            Snackbar.Add(Localizer["BookingCanceled"], Severity.Success);
            // Waits 500 ms after showing the snackbar before leaving the page.
            await Task.Delay(500);
            NavigateToBookingPage();
        }
        /// <summary>
        /// The link comes from the loaded booking, so _booking must not be null here.
        /// </summary>
        private void NavigateToBookingPage() => ForceNavigate(_booking.GetBookingPageLink());
        /// <summary>
        /// Null when the id is not among the loaded durations, which includes the case where
        /// loading failed and the list fell back to empty; the end time is then left out.
        /// </summary>
        private int? GetBookingDurationMinutes(Guid bookingDurationId) => (int?)this._bookingDurations.FirstOrDefault(x => x.Id == bookingDurationId)?.Duration.TotalMinutes;
        /// <summary>
        /// " - " and the end time of a slot that starts at the given time, or empty when its
        /// duration is not loaded.
        /// </summary>
        private string GetEndTimeText(DateTimeOffset startTime, Guid bookingDurationId)
            => GetBookingDurationMinutes(bookingDurationId) is int minutes ? $" - {startTime.AddMinutes(minutes):t}" : string.Empty;
    }
}
