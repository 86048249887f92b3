/*
 * Checks the shared helper services resolved from the container. LongOperationExecutor must turn a
 * thrown ServiceApiException into a localized snackbar and a default result. BookingService must
 * turn the backend's error answer and a failed connection into ServiceApiException codes. The
 * navigator must build addresses from link records, the template processor must render JSON item
 * lists, and the paginator must clamp its page. The assembly attribute turns off parallel test
 * runs for every test class in the assembly.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging.Abstractions;
using MudBlazor;
using GarriLor.Client.Abstractions;
using GarriLor.Client.Exceptions;
using GarriLor.Client.Internal;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GarriLor.Client.Tests;

/// <summary>
/// The rules that every job rests on.
/// </summary>
public sealed class RuleTests(WebApplicationFactory<global::Program> backend) : ClientTestBase(backend)
{
    [Fact]
    public async Task LongOperationExecutor_ReturnsDefaultAndShowsTheCodesMessage_WhenOperationThrows()
    {
        var executor = Services.GetRequiredService<LongOperationExecutor>();
        var snackbar = Services.GetRequiredService<ISnackbar>();
        var localizer = Services.GetRequiredService<IStringLocalizer<ErrorPresenter>>();

        // The second argument, -1, is the value returned when the operation throws.
        var result = await executor.ExecuteLongOperationAndReturnDefaultIfError<int>(
            () => throw new ServiceApiException("time_slot_is_taken", null, null), -1);
        // A code with no localized entry falls back to the "unknown_error" message, and the call
        // returns false.
        var unknown = await executor.ExecuteLongOperation(() => throw new ServiceApiException("no_such_code", null, null));

        Assert.Equal(-1, result);
        Assert.False(unknown);
        // The running flag must be cleared even when the operation failed.
        Assert.False(executor.IsRunning);
        // Both messages must appear in the order the calls were made.
        Assert.Equal(
            [localizer["time_slot_is_taken"].Value, localizer["unknown_error"].Value],
            snackbar.ShownSnackbars.Select(shown => shown.Message));
    }

    [Fact]
    public async Task ApiRequestExecutor_TurnsProblemResponseAndUnreachableBackendIntoServiceApiException()
    {
        var bookingService = Services.GetRequiredService<IBookingService>();
        // Built by hand with an HttpClient aimed at a loopback address, so the request fails to
        // connect instead of reaching the backend.
        var unreachable = new BookingService(
            new HttpClient { BaseAddress = new Uri("http://127.0.0.1:9/") },
            Services.GetRequiredService<ErrorPresenter>(),
            NullLogger<BookingService>.Instance);

        // A random id gets the backend's not-found answer.
        var notFound = await Assert.ThrowsAsync<ServiceApiException>(
            () => bookingService.GetBooking(Guid.NewGuid(), CancellationToken.None));
        var noServer = await Assert.ThrowsAsync<ServiceApiException>(
            () => unreachable.GetBooking(Guid.NewGuid(), CancellationToken.None));

        Assert.Equal("not_found", notFound.ErrorCode);
        // A failed connection is reported as "internal_server_error".
        Assert.Equal("internal_server_error", noServer.ErrorCode);
    }

    [Fact]
    public void ApplicationNavigator_GivesPathsAndQueryParametersOfLinks()
    {
        var navigator = Services.GetRequiredService<ApplicationNavigator>();
        var id = Guid.NewGuid();

        // PlayNow and BookLed lead to the same page.
        Assert.Equal("/book-led", navigator.GetUri(new ApplicationLinks.PlayNow()));
        Assert.Equal("/book-led", navigator.GetUri(new ApplicationLinks.BookLed()));
        // The optional game mode id is appended as a query parameter.
        Assert.Equal($"/book-led?GameModeId={id}", navigator.GetUri(new ApplicationLinks.BookLed(gameModeId: id)));
        Assert.Equal($"/checkout/{id}", navigator.GetUri(new ApplicationLinks.Checkout(id)));
        Assert.Equal($"/game-modes/{id}", navigator.GetUri(new ApplicationLinks.GameMode(id)));

        // NavigateTo goes through the NavigationManager, whose address is then checked.
        navigator.NavigateTo(new ApplicationLinks.ConfirmBooking(id));

        Assert.EndsWith($"/confirm-booking/{id}", Services.GetRequiredService<NavigationManager>().Uri);
    }

    [Fact]
    public void TextTemplateProcessor_RendersTextLinksAndIcons()
    {
        var processor = Services.GetRequiredService<TextTemplateProcessor>();
        // Each item's "$type" picks how it renders: text, optionally bold; a link with its target;
        // or an app icon.
        const string template = """
            {"items":[
              {"$type":"text","value":"Plain "},
              {"$type":"text","value":"bold","isBold":true},
              {"$type":"link","href":"/privacy-policy","displayValue":"policy","target":"_blank"},
              {"$type":"appIcon","iconName":"players","location":0}
            ]}
            """;

        var rendered = Render(processor.CreateRenderFragment(template));

        // The markup is trimmed because it may start with whitespace.
        Assert.StartsWith("Plain ", rendered.Markup.TrimStart());
        Assert.Equal("bold", rendered.Find("b").TextContent);
        var link = rendered.Find("a");
        Assert.Equal(("/privacy-policy", "_blank", "policy"), (link.GetAttribute("href"), link.GetAttribute("target"), link.TextContent));
        // An app icon with location 0 renders an svg that carries the mr-2 class.
        Assert.Contains("mr-2", rendered.Find("svg").GetAttribute("class"));
    }

    [Fact]
    public void ItemsPaginatorHelper_SplitsIntoPagesAndClampsThePage()
    {
        // 25 items at 10 per page give 3 pages of 10, 10 and 5 items.
        var paginator = new ItemsPaginatorHelper<int>(Enumerable.Range(1, 25).ToArray(), 10);
        var empty = new ItemsPaginatorHelper<int>([], 10);

        // A page past the last is clamped to page 3.
        paginator.Page = 7;

        Assert.Equal(3, paginator.PagesCount);
        Assert.Equal(3, paginator.Page);
        Assert.Equal([21, 22, 23, 24, 25], paginator.PageItems);
        Assert.True(paginator.HasPrevPage);
        Assert.False(paginator.HasNextPage);

        // Pages count from 1, so 0 is clamped up to 1.
        paginator.Page = 0;

        Assert.Equal(1, paginator.Page);
        Assert.Equal(Enumerable.Range(1, 10), paginator.PageItems);
        // An empty list has no next page and no items.
        Assert.False(empty.HasNextPage);
        Assert.Empty(empty.PageItems);
        // A page size of 0 is refused.
        Assert.Throws<ArgumentOutOfRangeException>(() => new ItemsPaginatorHelper<int>([1], 0));
    }
}
