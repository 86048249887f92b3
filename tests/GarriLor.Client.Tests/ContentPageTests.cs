/*
 * Renders the whole app at each content page's address against the backend running in the test
 * process, and checks what each page shows against the data held in the backend's VenueStore.
 * Every test first waits for content that arrives over HTTP before asserting on it. Most tests
 * then click a card, button or link and wait for the address to end as expected. The paging tests
 * step through pages by clicking the list component's last button after each page is checked.
 */
using Bunit;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using MudBlazor;
using GarriLor.Client.Components;
using GarriLor.Client.Components.GameModePage;
using GarriLor.Client.Components.HomePage;

namespace GarriLor.Client.Tests;

/// <summary>
/// The content pages, through the program's root, pages and services, against the backend stand-in.
/// </summary>
public sealed class ContentPageTests(WebApplicationFactory<global::Program> backend) : ClientTestBase(backend)
{
    [Fact]
    public void Home_ShowsTenTopGameModesPagedStepsAndFaqAnswers_AndACardOpensItsGameMode()
    {
        var app = RenderApp("/");
        // Ten modes chunked by three give pages of 3, 3, 3 and 1 names, which the top list's cards
        // must match in order. Clicking the component's last button after each check moves to the
        // next page; the click after the final page is not checked.
        foreach (var page in Store.GameModes.Take(10).Chunk(3))
        {
            // Waits, because each page change re-renders the cards.
            app.WaitForAssertion(() => Assert.Equal(page.Select(mode => mode.Name), app.FindComponents<TopGameModeCard>().Select(card => card.Instance.GameMode.Name)));
            app.FindComponent<TopGameModes>().FindAll("button").Last().Click();
        }

        // Fixed counts of step cards and partner logos in the rendered markup.
        Assert.Equal(4, app.FindComponents<StartPlayAlgorithmCard>().Count);
        Assert.Equal(6, app.FindAll("img[src^='images/logos/']").Count);
        var readyToHelp = app.FindComponent<ReadyToHelp>();
        // Waits for at least two clickable FAQ headers, because the one at index 1 is clicked
        // below.
        readyToHelp.WaitForAssertion(() => Assert.True(readyToHelp.FindAll(".cursor-pointer").Count > 1));
        // The second answer must stay hidden until its header is clicked.
        Assert.DoesNotContain(Store.FaqItems[1].Answer, app.Markup);
        readyToHelp.FindAll(".cursor-pointer")[1].Click();
        app.WaitForAssertion(() => Assert.Contains(Store.FaqItems[1].Answer, app.Markup));
        var card = app.FindComponents<TopGameModeCard>()[0];
        var gameModeId = card.Instance.GameMode.Id;
        // Clicks the card's element that carries a Blazor click handler; the colon in the
        // attribute name is escaped for the CSS selector.
        card.Find("[blazor\\:onclick]").Click();
        WaitForUri(app, $"/game-modes/{gameModeId}");
    }

    [Fact]
    public void SelectEntertainment_ShowsEachDescriptionAndAge_AndAButtonOpensItsBookingPage()
    {
        var app = RenderApp("/selectEntertainment");
        // The descriptions come from the backend, so the first one is awaited before the others
        // are checked.
        app.WaitForAssertion(() => Assert.Contains("Team games on interactive LED panels", app.Markup));

        Assert.Contains("A large collection of board games", app.Markup);
        Assert.Contains("A private room for your party", app.Markup);
        // Three paragraphs must read exactly "Age: 6+".
        Assert.Equal(3, app.FindAll("p").Count(text => text.TextContent == "Age: 6+"));
        // The second entertainment's button must lead to the board games booking page.
        app.FindComponents<Components.SelectEntertainmentPage.EntertainmentContainer>()[1].Find("button").Click();
        WaitForUri(app, "/book-board");
    }

    [Fact]
    public void GameModes_ShowsEveryGameModePagedByTheScreensWidth()
    {
        var app = RenderApp("/game-modes", phone: true);
        // The phone-sized window from RenderApp must give pages of two cards. Every mode is walked
        // through in that order.
        foreach (var page in Store.GameModes.Chunk(2))
        {
            app.WaitForAssertion(() => Assert.Equal(page.Select(mode => mode.Name), app.FindComponents<GameModeCard>().Select(card => card.Instance.GameMode.Name)));
            app.FindComponent<Components.GameModesPage.GameModesList>().FindAll("button").Last().Click();
        }
    }

    [Fact]
    public void GameMode_ShowsDetailsAndOthers_BooksThisMode_AndTelegramOpensTheChatOrShowsTheError()
    {
        // Store.GameModes must hold at least one mode with a Telegram chat and one without; First
        // throws otherwise.
        var withChat = Store.GameModes.First(mode => mode.TgBookChat is not null);
        var withoutChat = Store.GameModes.First(mode => mode.TgBookChat is null);
        // Recorded before rendering so that no call to "open" is missed.
        var opened = RecordCalls("open");
        var app = RenderApp($"/game-modes/{withChat.Id}");
        app.WaitForAssertion(() => Assert.Contains(withChat.Description, app.Markup));

        Assert.Contains($"{withChat.MinPlayers}–{withChat.MaxPlayers}", app.Markup);
        // The carousel of other modes must leave out the mode being shown.
        Assert.DoesNotContain(app.FindComponent<GameModesCarousel>().Instance.GameModes, mode => mode.Id == withChat.Id);
        ClickButton(app, "Book in Telegram");
        app.WaitForAssertion(() => Assert.Contains(opened, call => (string)call.Arguments[0]! == withChat.TgBookChat));
        // Moves within the same rendered app, so the page reloads the other mode's data.
        Navigation.NavigateTo($"/game-modes/{withoutChat.Id}");
        app.WaitForAssertion(() => Assert.Contains(withoutChat.Description, app.Markup));
        ClickButton(app, "Book in Telegram");
        // The snackbar text is looked up through the same localizer the app uses, so the check
        // follows the current wording.
        var message = Services.GetRequiredService<IStringLocalizer<ErrorPresenter>>()["tg_link_is_null"].Value;
        app.WaitForAssertion(() => Assert.Contains(Services.GetRequiredService<ISnackbar>().ShownSnackbars, shown => shown.Message == message));
        // ClickButton matches by substring, so "Book" also matches "Book in Telegram". The first
        // enabled match in document order is clicked, and it must open the LED booking page with
        // this mode's id in the query.
        ClickButton(app, "Book");
        WaitForUri(app, $"/book-led?GameModeId={withoutChat.Id}");
    }

    [Fact]
    public void Faq_ShowsEveryItem_AndSearchNarrowsTheList()
    {
        var app = RenderApp("/faq");
        // One expansion panel is expected for each FAQ item.
        app.WaitForAssertion(() => Assert.Equal(Store.FaqItems.Length, app.FindComponents<MudExpansionPanel>().Count));

        // The search is typed in upper case.
        app.Find("input").Input("PAY");

        // The expected list filters the question and answer together, ignoring case. The search
        // must therefore ignore case and look at both.
        app.WaitForAssertion(() => Assert.Equal(
            Store.FaqItems.Where(item => (item.Question + item.Answer).Contains("pay", StringComparison.OrdinalIgnoreCase)).Select(item => item.Question),
            app.FindComponents<MudExpansionPanel>().Select(panel => panel.Instance.Text)));
    }

    [Fact]
    public void Contacts_ShowsAddressPhoneOpeningHoursSocialAndMapLinks()
    {
        var app = RenderApp("/contacts");
        app.WaitForAssertion(() => Assert.Contains("Opening hours", app.Markup));

        var page = app.FindComponent<ContactsPage>();
        // Seven paragraphs must show the same opening hours.
        Assert.Equal(7, page.FindAll("p").Count(text => text.TextContent.Contains("12:00–23:00")));
        // Drops the "tel:" prefix from the phone link, so that the shown number is what gets
        // looked for.
        Assert.Contains(UiConstants.PhoneLink["tel:".Length..], page.Markup);
        Assert.Equal(3, page.FindAll("a.social-media-link").Count);
        Assert.Contains(page.FindAll("a"), link => link.GetAttribute("href") == UiConstants.YandexAddressLink);
    }

    [Fact]
    public void WeAreClosed_ShowsItsTextInTheEmptyLayout()
    {
        var app = RenderApp("/weClosed");
        app.WaitForAssertion(() => Assert.Contains("We are closed for now.", app.Markup));

        // This page's layout has neither the app bar nor the footer.
        Assert.Empty(app.FindComponents<AppBar>());
        Assert.Empty(app.FindComponents<AppFooter>());
    }
}
