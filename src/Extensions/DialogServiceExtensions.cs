/*
 * Shows the shared confirmation dialog through MudBlazor's dialog service, waits until it closes,
 * and turns the outcome into a ConfirmationDialogResult.
 */
using MudBlazor;
using GarriLor.Client.Components;

namespace GarriLor.Client.Extensions;

internal static class DialogServiceExtensions
{
    public static async Task<ConfirmationDialogResult> ShowConfirmationDialog(
        this IDialogService dialogService,
        string title,
        string question)
    {
        // The dialog's own Title parameter carries the title, so the service's title argument is
        // left empty.
        var dialogReference = await dialogService.ShowAsync<ConfirmationDialog>(string.Empty,
            new DialogParameters
            {
                [nameof(ConfirmationDialog.Title)] = title,
                [nameof(ConfirmationDialog.Question)] = question,
            },
            new DialogOptions
            {
                CloseOnEscapeKey = true,
                CloseButton = false,
                NoHeader = false,
                FullWidth = true,
            });

        var result = await dialogReference.Result;

        // A canceled close, such as one by the Escape key, maps to Canceled; any other close must
        // carry a ConfirmationDialogResult as its data, or the cast throws.
        return result!.Canceled
            ? ConfirmationDialogResult.Canceled
            : (ConfirmationDialogResult)result.Data!;
    }
}
