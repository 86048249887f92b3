using Bunit;
using BpmServices.Contracts;
using BpmServices.Server;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;
using GarriLor.Client.Components;
using GarriLor.Client.Components.BookPage;

namespace GarriLor.Client.Tests;

/// <summary>
/// The booking jobs, through the program's root, pages and services, against the backend stand-in.
/// </summary>
public sealed class BookingJobTests(WebApplicationFactory<global::Program> backend) : ClientTestBase(backend)
{
    [Fact]
    public async Task BookLed_PickingADayAndASlot_CreatesTheBookingWithTheGameModeAndOpensItsConfirmation()
    {
        // The game mode given in the query string must end up as the GameModeId of the booking's
        // single product.
        var gameModeId = Store.GameModes[0].Id;
        var app = RenderApp($"/book-led?GameModeId={gameModeId}");

        var bookingId = await PickDayAndFirstSlot(app);

        var product = Assert.Single(Store.GetBooking(bookingId).Products);
        Assert.Equal((VenueStore.LedProductId, gameModeId), (product.ProductId, product.GameModeId));

        // Another duration picked: the slots offered are that duration's.
        Navigation.NavigateTo("/book-led");
        var selector = app.WaitForComponent<FreeTimeSlotSelector>();
        // The select shows "1 h" only once the durations have loaded and the first one is chosen;
        // picking before that would act on an empty form.
        selector.WaitForAssertion(() => Assert.Contains("1 h", selector.Find(".mud-select").TextContent));
        // The seed holds exactly one two-hour LED duration, so Single finds it.
        var twoHours = Store.Durations.Single(duration => duration.ProductId == VenueStore.LedProductId && duration.Duration == TimeSpan.FromHours(2));
        // Raising ValueChanged and DateChanged directly avoids opening the MudBlazor popups.
        await selector.InvokeAsync(() => selector.FindComponent<MudSelect<BookingDurationDto>>().Instance.ValueChanged.InvokeAsync(twoHours));
        await selector.InvokeAsync(() => selector.FindComponent<MudDatePicker>().Instance.DateChanged.InvokeAsync(VenueDay(2).ToDateTime(TimeOnly.MinValue)));
        // The button count must match the store's slots for the two-hour duration. With opening
        // hours of 12:00 to 23:00 and 30-minute steps, that is at most 19 starts (12:00 to 21:00),
        // against 21 for one hour (12:00 to 22:00). So a list left over from the first duration
        // would fail this check.
        selector.WaitForAssertion(() => Assert.Equal(
            Store.GetFreeSlots(twoHours.Id, VenueStore.LedProductId, VenueDay(2)).Length,
            selector.FindComponent<FreeTimeSlots>().FindAll("button").Count));
    }

    [Fact]
    public async Task BookBoard_PickingASlot_CreatesABoardGameBooking()
    {
        var app = RenderApp("/book-board");

        var bookingId = await PickDayAndFirstSlot(app);

        Assert.Equal(VenueStore.BoardProductId, Assert.Single(Store.GetBooking(bookingId).Products).ProductId);
    }

    [Fact]
    public async Task BookParty_SecondPickIsOfferedAtTheFirstSlotOnly_AndOneBookingHoldsBoth()
    {
        var app = RenderApp("/book-party");
        var selector = app.WaitForComponent<FreeTimeSlotSelector>();
        // The party product has only the 120-minute duration in the seed, so "2 h" shows once it
        // is loaded.
        selector.WaitForAssertion(() => Assert.Contains("2 h", selector.Find(".mud-select").TextContent));
        await selector.InvokeAsync(() => selector.FindComponent<MudDatePicker>().Instance.DateChanged.InvokeAsync(VenueDay(2).ToDateTime(TimeOnly.MinValue)));
        // More than one slot is needed, so that the second pick being narrowed to one slot is
        // visible.
        selector.WaitForAssertion(() => Assert.True(selector.FindComponent<FreeTimeSlots>().FindAll("button").Count > 1));
        var firstSlotText = selector.FindComponent<FreeTimeSlots>().FindAll("button")[0].TextContent;
        selector.FindComponent<FreeTimeSlots>().FindAll("button")[0].Click();

        // After the first pick, the selector found disables day selection: the second pick is tied
        // to the first pick's day.
        app.WaitForAssertion(() => Assert.True(app.FindComponent<FreeTimeSlotSelector>().Instance.DisableDaySelection));
        var second = app.FindComponent<FreeTimeSlotSelector>();
        // The second pick offers exactly the slot taken first, with the same text.
        second.WaitForAssertion(() => Assert.Equal([firstSlotText], second.FindComponent<FreeTimeSlots>().FindAll("button").Select(button => button.TextContent)));
        second.FindComponent<FreeTimeSlots>().FindAll("button")[0].Click();
        app.WaitForAssertion(() => Assert.Contains("/confirm-booking/", Navigation.Uri));

        var products = Store.GetBooking(Guid.Parse(Navigation.Uri.Split('/')[^1])).Products;
        Assert.Equal(2, products.Length);
        // Both products are the party product at the same start. The store checks each product
        // only against other bookings' held slots, so two products of one request may share a
        // slot.
        Assert.All(products, product => Assert.Equal((VenueStore.PartyProductId, products[0].StartingDateUtc), (product.ProductId, product.StartingDateUtc)));
    }

    [Fact]
    public void ConfirmBooking_RefusesAnEmptyName_ShowsThePhoneError_AndConfirmsAFilledForm()
    {
        var bookingId = CreateBooking(VenueStore.LedProductId, confirm: false);
        // The phone field asks JavaScript for a validation code and the normalized number. Here
        // the code 2 must produce the "too short" message.
        JSInterop.Setup<int>("getValidationError").SetResult(2);
        JSInterop.Setup<string>("getNumber").SetResult("+99555");
        var app = RenderApp($"/confirm-booking/{bookingId}");
        app.WaitForAssertion(() => Assert.Contains("LED-panel game", app.Markup));
        Assert.Contains("1 h", app.Markup);
        // The inputs are name, email and phone, in that order.
        var inputs = app.FindAll("input.mud-input-slot");
        inputs[2].Input("+99555");
        app.WaitForAssertion(() => Assert.Contains("The phone number is too short", app.Markup));
        // The setups are replaced so that the next phone input is valid and its error goes away.
        JSInterop.Setup<int>("getValidationError").SetResult(0);
        JSInterop.Setup<string>("getNumber").SetResult("+995555123456");
        inputs[2].Input("+995555123456");
        inputs[1].Input("anna@example.com");
        app.WaitForAssertion(() => Assert.DoesNotContain("The phone number is too short", app.Markup));

        // With the name still empty, Confirm is disabled and no request has reached the store, so
        // the booking is still Created.
        Assert.True(app.FindAll("button").Single(button => button.TextContent.Contains("Confirm")).HasAttribute("disabled"));
        Assert.Equal(BookingStatus.Created, Store.GetBooking(bookingId).Status);
        inputs[0].Input("Anna");
        ClickButton(app, "Confirm");

        // Confirming moves the booking to Confirmed in the store, which also starts its payment
        // deadline, and opens its checkout page.
        WaitForUri(app, $"/checkout/{bookingId}");
        Assert.Equal(BookingStatus.Confirmed, Store.GetBooking(bookingId).Status);
    }

    [Theory]
    [InlineData(true, "/success-booking/")]
    [InlineData(false, "/payment-failed/")]
    public void Checkout_PayOpensThePaymentPageAndWaits_UntilThePaymentEnds(bool paid, string page)
    {
        var bookingId = CreateBooking(VenueStore.LedProductId);
        // Records each JavaScript "open" call, so the test can check which address the Pay button
        // opened.
        var opened = RecordCalls("open");
        var app = RenderApp($"/checkout/{bookingId}");

        ClickButton(app, "Pay");

        app.WaitForAssertion(() => Assert.Contains("Waiting for your payment", app.Markup));
        Assert.EndsWith($"/payment/{bookingId}", (string)Assert.Single(opened).Arguments[0]!);
        Assert.Equal(BookingStatus.BeingPaid, Store.GetBooking(bookingId).Status);
        // This plays the payment provider's answer, which no HTTP call gives. The page has to
        // notice the new status on its own, hence the ten-second wait.
        Store.CompletePayment(bookingId, paid);
        WaitForUri(app, page + bookingId, seconds: 10);
    }

    [Fact]
    public async Task Checkout_PayKeepsTheBookingShown_WhenReloadingItFails()
    {
        // A second host with its own VenueStore singleton, so that disposing it fails the requests
        // without touching the shared backend.
        var failing = Backend.WithWebHostBuilder(_ => { });
        Services.AddScoped(_ => failing.CreateClient());
        var bookingId = CreateBooking(VenueStore.LedProductId, store: failing.Services.GetRequiredService<VenueStore>());
        var opening = new TaskCompletionSource();
        // The matcher signals that open was called and always returns true so the call matches.
        // The call then stays pending until SetVoidResult.
        var open = JSInterop.SetupVoid("open", _ => opening.TrySetResult() || true);
        var app = RenderApp($"/checkout/{bookingId}");
        app.WaitForAssertion(() => Assert.Contains("Your booking", app.Markup));

        var paying = app.FindAll("button").First(button => button.TextContent.Contains("Pay")).ClickAsync(new());
        await opening.Task.WaitAsync(TimeSpan.FromSeconds(5));
        // The backend goes away while the payment page is being opened, so the page's next request
        // fails. The booking must stay on screen.
        await failing.DisposeAsync();
        open.SetVoidResult();
        await paying;

        Assert.Contains("Your booking", app.Markup);
    }

    [Fact]
    public async Task ConfirmAndCheckout_ShowTheBooking_WhenItsDurationIsNotAmongTheLoadedOnes()
    {
        await using var backend = Backend.WithWebHostBuilder(_ => { });
        Services.AddScoped(_ => backend.CreateClient());
        var store = backend.Services.GetRequiredService<VenueStore>();
        var bookingId = CreateBooking(VenueStore.LedProductId, store: store);
        // Gives the first seeded duration, the one-hour LED one, a new id after the booking is
        // made. The booking then names a duration id that the durations list no longer holds.
        store.Durations[0] = store.Durations[0] with { Id = Guid.NewGuid() };

        var app = RenderApp($"/confirm-booking/{bookingId}");
        app.WaitForAssertion(() => Assert.Contains("LED-panel game", app.Markup));
        Navigation.NavigateTo($"/checkout/{bookingId}");
        app.WaitForAssertion(() => Assert.Contains("Your booking", app.Markup));
    }

    [Fact]
    public void Checkout_CancelAsksThenCancelsAndOpensTheBookingPage()
    {
        var bookingId = CreateBooking(VenueStore.BoardProductId);
        var app = RenderApp($"/checkout/{bookingId}");

        ClickButton(app, "Cancel");
        ClickButton(app, "Yes");

        WaitForUri(app, "/book-board");
        Assert.Equal(BookingStatus.Canceled, Store.GetBooking(bookingId).Status);
        // Besides going to the booking page, canceling must show this snackbar.
        Assert.Contains(Services.GetRequiredService<ISnackbar>().ShownSnackbars, snackbar => snackbar.Message == "Your booking has been canceled.");
    }

    [Fact]
    public void Checkout_CountdownKeepsGoingDown_WhenThePageRendersAgain()
    {
        var app = RenderApp($"/checkout/{CreateBooking(VenueStore.LedProductId)}");
        var timer = app.WaitForComponent<Components.Timer>();
        // The timer shows minutes and seconds in its h5, in the form mm:ss.
        TimeSpan Shown() => TimeSpan.ParseExact(timer.Find("h5").TextContent, @"mm\:ss", null);
        var first = Shown();
        // Four seconds down, so that a countdown put back to its first value stays above this.
        timer.WaitForAssertion(() => Assert.True(Shown() <= first - TimeSpan.FromSeconds(4)), TimeSpan.FromSeconds(10));
        var counted = Shown();

        ClickButton(app, "Cancel");
        // Answering No keeps the booking and closes the dialog, and the page renders again.
        ClickButton(app.WaitForComponent<ConfirmationDialog>(), "No");

        app.WaitForAssertion(() => Assert.Empty(app.FindComponents<ConfirmationDialog>()));
        var answered = Shown();
        // Waits for at least one tick after the dialog has closed, so the next check sees the
        // countdown as it runs on.
        timer.WaitForAssertion(() => Assert.NotEqual(answered, Shown()));
        Assert.True(Shown() <= counted, $"{Shown()} is more than {counted}");
    }

    [Fact]
    public async Task Checkout_LeavingAsks_AndConfirmingCancelsTheBooking()
    {
        var bookingId = CreateBooking(VenueStore.LedProductId);
        var app = RenderApp($"/checkout/{bookingId}");
        app.WaitForAssertion(() => Assert.Contains("Your booking", app.Markup));

        // The navigation is held until the leave dialog is answered, so it is awaited only after
        // Yes is clicked.
        var leaving = app.InvokeAsync(() => Navigation.NavigateTo("/faq"));
        ClickButton(app, "Yes");
        await leaving;

        WaitForUri(app, "/faq");
        Assert.Equal(BookingStatus.Canceled, Store.GetBooking(bookingId).Status);
    }

    [Fact]
    public async Task Checkout_ExpiredBookingShowsTheExpiredDialogAndLeadsToItsBookingPage()
    {
        // A payment timeout of 0.01 minutes is 0.6 seconds, so after the one-second delay the
        // store reads the Confirmed booking as Expired.
        await using var expiring = Backend.WithWebHostBuilder(builder => builder.UseSetting("Payment:TimeoutMinutes", "0.01"));
        Services.AddScoped(_ => expiring.CreateClient());
        var bookingId = CreateBooking(VenueStore.PartyProductId, store: expiring.Services.GetRequiredService<VenueStore>());
        await Task.Delay(TimeSpan.FromSeconds(1));
        var app = RenderApp($"/checkout/{bookingId}");

        app.WaitForAssertion(() => Assert.Contains("The time to pay for this booking has run out", app.Markup));
        ClickButton(app, "OK");

        // An expired party booking leads back to the party booking page, the page chosen by the
        // booking's type.
        WaitForUri(app, "/book-party");
    }

    [Fact]
    public void SuccessBooking_ShowsTheSuccessTextHowToPrepareAndTheTypesDescription()
    {
        var bookingId = CreateBooking(VenueStore.LedProductId);

        var app = RenderApp($"/success-booking/{bookingId}");

        // This id is the seeded "How to prepare for your visit" item; the page must show its
        // answer.
        app.WaitForAssertion(() => Assert.Contains(Store.GetFaqItem(Guid.Parse("06aaf82d-516e-4ecc-9c99-dfb8288ba3d9")).Answer, app.Markup));
        Assert.Contains("Your payment was successful", app.Markup);
        Assert.Contains("Your LED-panel game session is booked", app.Markup);
    }

    [Fact]
    public void PaymentFailed_RetryMakesANewBookingFromTheCanceledOneAndOpensItsCheckout()
    {
        var bookingId = CreateBooking(VenueStore.LedProductId);
        // Only a Canceled or Expired booking can be recreated, so the booking is canceled first.
        Store.CancelBooking(bookingId);
        var app = RenderApp($"/payment-failed/{bookingId}");

        ClickButton(app, "Try again");

        app.WaitForAssertion(() => Assert.Contains("/checkout/", Navigation.Uri));
        var newBooking = Store.GetBooking(Guid.Parse(Navigation.Uri.Split('/')[^1]));
        Assert.NotEqual(bookingId, newBooking.Id);
        // The new booking gets a new id, is already Confirmed, and carries the old booking's
        // product, which the store copies over unchanged.
        Assert.Equal((BookingStatus.Confirmed, Store.GetBooking(bookingId).Products[0]), (newBooking.Status, newBooking.Products[0]));
    }

    /// <summary>
    /// Waits for the durations to load, picks the day from VenueDay(2), clicks the first free slot,
    /// and returns the id of the booking created from the confirmation URI.
    /// </summary>
    private async Task<Guid> PickDayAndFirstSlot(IRenderedComponent<RoutesWithBreakpoint> app)
    {
        var selector = app.WaitForComponent<FreeTimeSlotSelector>();
        selector.WaitForAssertion(() => Assert.Contains("1 h", selector.Find(".mud-select").TextContent));
        var day = VenueDay(2).ToDateTime(TimeOnly.MinValue);
        await selector.InvokeAsync(() => selector.FindComponent<MudDatePicker>().Instance.DateChanged.InvokeAsync(day));
        selector.WaitForAssertion(() => Assert.NotEmpty(selector.FindComponent<FreeTimeSlots>().FindAll("button")));
        selector.FindComponent<FreeTimeSlots>().FindAll("button")[0].Click();
        app.WaitForAssertion(() => Assert.Contains("/confirm-booking/", Navigation.Uri));
        return Guid.Parse(Navigation.Uri.Split('/')[^1]);
    }
}
