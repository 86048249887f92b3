/*
 * Drives the language selector through the rendered app. Picking a language must write the ASP.NET
 * Core culture cookie through a browser call and force a reload under the language's path prefix,
 * with English having no prefix. The other tests check three things: an app started in Russian
 * shows Russian strings, CultureService falls back to its default, and the cookie value and path
 * helpers format as expected.
 */
using Bunit;
using Bunit.TestDoubles;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;
using GarriLor.Client.Abstractions;
using GarriLor.Client.Components;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Tests;

/// <summary>
/// The language switch and the rules it rests on.
/// </summary>
public sealed class CultureTests(WebApplicationFactory<global::Program> backend) : ClientTestBase(backend)
{
    [Fact]
    public void PickingRussian_WritesTheCultureCookieAndReloadsThePageUnderItsPrefix()
    {
        // Recorded before rendering so that both cookie writes are captured.
        var cookies = RecordCalls("jsWindow.setCookie");
        var app = RenderApp("/faq");
        var selector = app.WaitForComponent<LanguagesSelector>();
        selector.Find("button").Click();
        // The language list exists only after the selector's button opens it.
        app.WaitForAssertion(() => Assert.Contains(app.FindAll(".mud-list-item"), item => item.TextContent.Contains("Русский")));

        app.FindAll(".mud-list-item").First(item => item.TextContent.Contains("Русский")).Click();

        // Russian puts "/ru" in front of the current path.
        WaitForUri(app, "/ru/faq");
        app.WaitForComponent<LanguagesSelector>().Find("button").Click();
        app.WaitForAssertion(() => Assert.Contains(app.FindAll(".mud-list-item"), item => item.TextContent.Contains("English")));
        app.FindAll(".mud-list-item").First(item => item.TextContent.Contains("English")).Click();
        // English returns to the path without any prefix.
        WaitForUri(app, "/faq");

        // Both cookie writes are expected in order, each with the cookie name, the value, and a
        // null third argument.
        Assert.Equal(
            [[".AspNetCore.Culture", "c=ru|uic=ru", null], [".AspNetCore.Culture", "c=en|uic=en", null]],
            cookies.Select(call => call.Arguments.ToArray()));
        // The first two history entries must be the two language switches, not the plain
        // navigation RenderApp made. Both must be full reloads.
        Assert.All(((BunitNavigationManager)Navigation).History.Take(2), entry => Assert.True(entry.Options.ForceLoad));
    }

    [Fact]
    public void StartingInRussian_TheLayoutSharedStringsAndPageHeadingsAreRussian()
    {
        var russian = new CultureService(() => "ru", () => SupportedCulturesJson);
        russian.Initialize();
        // Registered after the base class's TryAddSingleton, so this later registration is the one
        // resolved for ICultureService.
        Services.AddSingleton<ICultureService>(russian);
        var reloaded = RenderApp("/faq");
        reloaded.WaitForAssertion(() => Assert.Contains("Частые вопросы", reloaded.FindComponent<AppBar>().Markup));
        Assert.Contains("Условия использования", reloaded.FindComponent<AppFooter>().Markup);
        Assert.Equal("Да", Services.GetRequiredService<SharedLocalizableStrings>().Yes);
        Assert.Equal("RU", reloaded.FindComponent<LanguagesSelector>().Find("button").TextContent.Trim());
        // The page heading is awaited because the page content renders after loading.
        reloaded.WaitForAssertion(() => Assert.Equal("Часто задаваемые вопросы", reloaded.FindComponent<PageContainer>().Find("h2").TextContent));
        // Navigation triggers rendering, so it runs on the renderer's dispatcher.
        reloaded.InvokeAsync(() => Navigation.NavigateTo("/book-led"));
        reloaded.WaitForAssertion(() => Assert.Equal("Забронировать игру на LED-панелях", reloaded.FindComponent<PageContainer>().Find("h2").TextContent));
    }

    [Fact]
    public void CultureService_StartsInThePagesCulture_OrElseInTheDefault()
    {
        // "de" is not among the supported cultures, so the default, English, is chosen.
        var unknown = new CultureService(() => "de", () => SupportedCulturesJson);
        unknown.Initialize();
        Assert.Equal("en", unknown.GetAppCulture().Name);
        // The fallback is the very DefaultCulture instance, not an equal copy.
        Assert.Same(unknown.DefaultCulture, unknown.GetAppCulture());

        var georgian = new CultureService(() => "ka", () => SupportedCulturesJson);
        georgian.Initialize();
        // Initialize must also set the current UI culture to the chosen one.
        Assert.Equal(("ka", "ka"), (georgian.GetAppCulture().Name, System.Globalization.CultureInfo.CurrentUICulture.Name));
    }

    [Fact]
    public void CultureCookieValueAndPathWithoutCulture()
    {
        var urlHelper = Services.GetRequiredService<ApplicationUrlHelper>();
        var culture = new AppCulture("ru", "Русский", "Russian");

        // ASP.NET Core's cookie format puts the culture after "c=" and the UI culture after
        // "uic=".
        Assert.Equal("c=ru|uic=ru", CookieRequestCulture.MakeCookieValue(culture));
        // The culture prefix is stripped and the query string kept.
        Assert.Equal("/faq?x=1", urlHelper.GetPathWithoutCulture(new Uri("http://localhost/ru/faq?x=1")));
        Assert.Equal("/faq", urlHelper.GetPathWithoutCulture(new Uri("http://localhost/faq")));
        // A path with no prefix comes back unchanged.
        Assert.Equal("/rules", urlHelper.GetPathWithoutCulture(new Uri("http://localhost/rules")));
        // A bare prefix with a trailing slash leaves the root path.
        Assert.Equal("/", urlHelper.GetPathWithoutCulture(new Uri("http://localhost/ka/")));
    }
}
