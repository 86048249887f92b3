namespace GarriLor.Client.Internal;

/// <summary>
/// The body of an error response: Type is the error code and Detail its message.
/// </summary>
internal sealed class ProblemDetails
{
    public string? Type { get; init; }

    public string? Detail { get; init; }
}
