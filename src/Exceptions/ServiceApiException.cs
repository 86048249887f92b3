/*
 * Exception for failed API calls that carries an error code and an optional message.
 */
namespace GarriLor.Client.Exceptions;

public sealed class ServiceApiException : Exception
{
    public ServiceApiException(string errorCode, string? errorMessage, Exception? innerException)
        : base(null, innerException)
    {
        ErrorCode = errorCode;
        ErrorMessage = errorMessage;
    }

    public string ErrorCode { get; }

    public string? ErrorMessage { get; }

    /// <summary>
    /// Built from the two properties because the base constructor gets a null message. With no
    /// ErrorMessage it reads, for example, "json_decode_error: ".
    /// </summary>
    public override string Message => $"{ErrorCode}: {ErrorMessage}";
}
