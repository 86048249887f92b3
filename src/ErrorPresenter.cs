using Microsoft.Extensions.Localization;
using MudBlazor;
using GarriLor.Client.Common.Exceptions;

namespace GarriLor.Client;

/// <summary>
/// Shows errors to the user through the snackbar with localized messages.
/// </summary>
public sealed class ErrorPresenter(
    ISnackbar snackbar,
    IStringLocalizer<ErrorPresenter> localizer)
{
}
