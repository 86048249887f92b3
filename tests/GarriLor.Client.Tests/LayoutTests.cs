/*
 * Renders the whole app to check the parts around every page: the app bar and its phone menu, the
 * footer links, the cookie consent dialog, the start loader and the long-operation overlay, and
 * the error snackbar. Browser calls for localStorage, the loader and cookies are recorded or
 * answered through bUnit's JS interop. The consent test persists the choice by feeding what
 * setItem received back into a later getItem. It then renders the app again to check that the
 * choice is kept.
 */
using Bunit;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using MudBlazor;
using GarriLor.Client.Components;

namespace GarriLor.Client.Tests;

/// <summary>
/// The parts around every page, through the program's root and components, against the backend
/// stand-in.
/// </summary>
public sealed class LayoutTests(WebApplicationFactory<global::Program> backend) : ClientTestBase(backend)
{
    [Fact]
    public void AppBar_LogoAndLinksOpenTheirPages_AndOnAPhoneTheMenuOpensAndALinkClosesIt()
    {
        // The phone-sized window is what makes the menu button appear.
        var appBar = RenderApp("/faq", phone: true).FindComponent<AppBar>();
        appBar.WaitForAssertion(() => Assert.NotEmpty(appBar.FindAll("button[aria-label=Menu]")));

        // The drawer starts closed.
        Assert.False(appBar.FindComponent<MudDrawer>().Instance.Open);
        appBar.Find("button[aria-label=Menu]").Click();
        appBar.WaitForAssertion(() => Assert.True(appBar.FindComponent<MudDrawer>().Instance.Open));
        // The logo link "./" comes first, then the page links in menu order.
        Assert.Equal(["./", "/game-modes", "/faq", "/contacts", "/book-led"], appBar.FindAll("a").Select(link => link.GetAttribute("href")));
        // The logo link is skipped because its content is not text.
        Assert.Equal(["Game modes", "FAQ", "Contacts", "Play now"], appBar.FindAll("a").Skip(1).Select(link => link.TextContent));
        // Any navigation, not a click on a drawer link, must close the drawer. It runs on the
        // renderer's dispatcher.
        appBar.InvokeAsync(() => Navigation.NavigateTo("/contacts"));
        appBar.WaitForAssertion(() => Assert.False(appBar.FindComponent<MudDrawer>().Instance.Open));
    }

    [Fact]
    public void Footer_LegalDocumentsOpenInANewTab_AndItShowsTheVenuesLinks()
    {
        var footer = RenderApp("/").FindComponent<AppFooter>();

        // Only links that open in a new tab and point at paths within the app count, so external
        // links are left out.
        var links = footer.FindAll("a").Where(link => link.GetAttribute("target") == "_blank" && link.GetAttribute("href")!.StartsWith('/'));
        Assert.Equal(["/terms-and-conditions", "/privacy-policy", "/cookies-policy"], links.Select(link => link.GetAttribute("href")));
        Assert.Contains(footer.FindAll("a"), link => link.GetAttribute("href") == "/contacts");
        Assert.Contains(footer.FindAll("a"), link => link.GetAttribute("href") == UiConstants.GoogleAddressLink);
        Assert.Contains(footer.FindAll("a"), link => link.GetAttribute("href") == UiConstants.PhoneLink);
        Assert.Equal(3, footer.FindAll("a.social-media-link").Count);
    }

    [Fact]
    public async Task CookieConsent_ShowsOnAFirstVisit_AndAcceptingHidesAndKeepsTheChoice()
    {
        // Recorded before rendering so that the single write is captured.
        var stores = RecordCalls("localStorage.setItem");
        var dialog = RenderApp("/").FindComponent<CookiesPrivacyDialog>();
        dialog.WaitForAssertion(() => Assert.Contains("Accept", dialog.Markup));

        ClickButton(dialog, "Accept");

        dialog.WaitForAssertion(() => Assert.DoesNotContain("Accept", dialog.Markup));
        // Accepting must write exactly once, under the "CookiesPrivacySettings" key.
        var stored = Assert.Single(stores);
        Assert.Equal("CookiesPrivacySettings", stored.Arguments[0]);
        // Matches only reads of that key, and returns what was written, as a browser would after a
        // reload.
        var read = JSInterop.Setup<string>("localStorage.getItem", "CookiesPrivacySettings");
        read.SetResult((string)stored.Arguments[1]!);
        // Disposing the rendered tree makes the next render start the dialog from scratch.
        await DisposeComponentsAsync();
        var reloaded = RenderApp("/").FindComponent<CookiesPrivacyDialog>();
        // Waits until the dialog has read the stored choice.
        reloaded.WaitForAssertion(() => Assert.NotEmpty(read.Invocations));
        // Lets queued render work run before the markup is checked.
        await reloaded.InvokeAsync(() => { });
        Assert.DoesNotContain("Accept", reloaded.Markup);
    }

    [Fact]
    public async Task LoaderAndErrors_TheStartLoaderCloses_TheLongOperationLoaderShows_AndABackendErrorShowsItsMessage()
    {
        var loaderCloses = RecordCalls("window.loaderOverlay.close");
        // A random id makes the backend answer "not_found", which the app must show as the
        // localized snackbar.
        var app = RenderApp($"/game-modes/{Guid.NewGuid()}");
        var message = Services.GetRequiredService<IStringLocalizer<ErrorPresenter>>()["not_found"].Value;
        app.WaitForAssertion(() => Assert.Contains(Services.GetRequiredService<ISnackbar>().ShownSnackbars, shown => shown.Message == message));

        // The start loader must have been closed even though the page failed to load.
        Assert.NotEmpty(loaderCloses);
        Assert.NotEmpty(app.FindComponents<AppBar>());
        // The operation stays pending until this task is completed, so the overlay can be seen
        // while it runs.
        var slowBackend = new TaskCompletionSource<int>();
        var operation = app.InvokeAsync(() => Services.GetRequiredService<LongOperationExecutor>().ExecuteLongOperationAndReturnDefaultIfError(() => slowBackend.Task));
        app.WaitForAssertion(() => Assert.Contains(app.FindComponents<MudOverlay>(), overlay => overlay.Instance.Visible));
        slowBackend.SetResult(1);
        await operation;
        // Once the operation completes, no overlay may remain visible.
        app.WaitForAssertion(() => Assert.DoesNotContain(app.FindComponents<MudOverlay>(), overlay => overlay.Instance.Visible));
    }
}
