using Microsoft.Extensions.Localization;
using MudBlazor;
using GarriLor.Client.Exceptions;

namespace GarriLor.Client;

/// <summary>
/// Shows errors to the user through the snackbar with localized messages.
/// </summary>
public sealed class ErrorPresenter(
    ISnackbar snackbar,
    IStringLocalizer<ErrorPresenter> localizer)
{
    private const string UnknownErrorCode = "unknown_error";

    /// <summary>
    /// Shows the message under the given key, or else the one for the exception's error code;
    /// a code without its own message falls back to the unknown error's.
    /// </summary>
    public void ShowError(Exception exception, string? messageKey = null, string? contentKey = null)
    {
        var errorCode = exception switch
        {
            ServiceApiException serviceApiException => serviceApiException.ErrorCode,
            ApplicationClientException applicationClientException => applicationClientException.ErrorCode,
            _ => UnknownErrorCode,
        };
        var message = localizer[messageKey ?? errorCode];
        var text = message.ResourceNotFound ? localizer[UnknownErrorCode].Value : message.Value;
        snackbar.Add(contentKey is null ? text : $"{text} {localizer[contentKey]}", Severity.Error);
    }
}
