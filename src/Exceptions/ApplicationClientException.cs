namespace GarriLor.Client.Exceptions;

/// <summary>
/// A failure found by the client itself; ErrorCode names the localized message to show.
/// </summary>
public sealed class ApplicationClientException(string errorCode) : Exception(errorCode)
{
    public string ErrorCode { get; } = errorCode;
}

public static class ErrorMessages
{
    public static class Client
    {
        public const string TgLinkIsNull = "tg_link_is_null";
    }
}
