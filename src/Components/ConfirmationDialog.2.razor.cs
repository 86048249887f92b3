using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace GarriLor.Client.Components;

/// <summary>
/// Canceled is separate from No: it means the dialog was dismissed without an answer.
/// </summary>
public enum ConfirmationDialogResult
{
    Yes,
    No,
    Canceled,
}
