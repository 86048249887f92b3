// Stand-in for the venue's backend (the BpmServices API), which cannot be had: hosts the client's
// files and answers the client's API calls from the in-memory VenueStore; payments go to a plain
// stand-in page that takes no payment.
using BpmServices.Contracts;
using BpmServices.Server;

var builder = WebApplication.CreateBuilder(args);
// Serves the referenced client's wwwroot and _framework files in any environment.
builder.WebHost.UseStaticWebAssets();
builder.Services.AddSingleton(services => new VenueStore(
    TimeSpan.FromMinutes(services.GetRequiredService<IConfiguration>().GetValue("Payment:TimeoutMinutes", 15.0))));

var app = builder.Build();

// A page in another culture has the base href "/ru/", so its file and API requests carry the prefix.
string[] cultures = ["en", "ka", "ru"];
app.Use((context, next) =>
{
    var path = context.Request.Path.Value ?? "";
    var culture = cultures.FirstOrDefault(x => path.StartsWith($"/{x}/", StringComparison.OrdinalIgnoreCase));
    if (culture is not null)
        context.Request.Path = path[(culture.Length + 1)..];
    return next(context);
});
app.Use(async (context, next) =>
{
    try
    {
        await next(context);
    }
    catch (StoreException e)
    {
        await Results.Problem(type: e.Code, detail: e.Message, statusCode: e.StatusCode).ExecuteAsync(context);
    }
});
app.UseBlazorFrameworkFiles();
app.UseStaticFiles();
app.UseRouting();

var api = app.MapGroup("api");
api.MapGet("game-modes", (VenueStore store) => store.GameModes);
api.MapGet("game-modes/{id}", (Guid id, VenueStore store) => store.GetGameMode(id));
api.MapGet("faq", (VenueStore store) => store.FaqItems);
api.MapGet("faq/{id}", (Guid id, VenueStore store) => store.GetFaqItem(id));
api.MapGet("working-calendar/time-zone", (VenueStore store) => store.TimeZone);
api.MapGet("working-calendar/operating-mode", (VenueStore store) => store.OperatingMode);
api.MapGet("booking-durations", (VenueStore store) => store.Durations);
api.MapGet("booking-durations/{id}", (Guid id, VenueStore store) => store.GetDuration(id));
api.MapGet("time-slots/days", (Guid bookingDurationId, Guid productId, VenueStore store)
    => store.GetDaysWithFreeSlots(bookingDurationId, productId));
api.MapGet("time-slots", (Guid bookingDurationId, Guid productId, DateOnly date, VenueStore store)
    => store.GetFreeSlots(bookingDurationId, productId, date));
api.MapGet("bookings/{id}", (Guid id, VenueStore store) => store.GetBooking(id));
api.MapPost("bookings", (CreateBookingRequest request, VenueStore store) => store.CreateBooking(request.Products));
api.MapPost("bookings/{id}/confirm", (Guid id, ConfirmBookingRequest request, VenueStore store) => store.ConfirmBooking(id, request));
api.MapPost("bookings/{id}/payment", (Guid id, HttpRequest request, VenueStore store) =>
{
    store.StartPayment(id);
    return new StartPaymentResponse(new Uri($"{request.Scheme}://{request.Host}/payment/{id}"));
});
api.MapPost("bookings/{id}/cancel", (Guid id, VenueStore store) => store.CancelBooking(id));
api.MapPost("bookings/{id}/recreate", (Guid id, VenueStore store) => store.RecreateBooking(id));
// Any image is a blank placeholder.
api.MapGet("images/{id}", (string id) => Results.Content(
    """<svg xmlns="http://www.w3.org/2000/svg" width="400" height="300"><rect width="400" height="300" fill="#cccccc"/></svg>""",
    "image/svg+xml"));

// The payment provider's stand-in: it takes no payment, and nothing here marks one paid.
app.MapGet("payment/{bookingId}", (Guid bookingId) => Results.Content(
    $"""
    <!DOCTYPE html>
    <html><head><meta charset="utf-8"><title>Payment stand-in</title></head>
    <body><h1>Payment stand-in</h1><p>This page stands in for the payment provider of booking {bookingId}. It takes no payment.</p></body></html>
    """,
    "text/html"));

app.MapFallbackToFile("terms-and-conditions", "terms-and-conditions.html");
app.MapFallbackToFile("privacy-policy", "privacy-policy.html");
app.MapFallbackToFile("cookies-policy", "cookies-policy.html");
app.MapFallbackToFile("index.html");

app.Run();

public partial class Program;
