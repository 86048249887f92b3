/*
 * Parameters and services for a MudBlazor dialog that asks one question, plus the enum of its
 * possible results.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components;

public partial class ConfirmationDialog
{
    [Parameter]
    public required string Title { get; set; }

    [Parameter]
    public required string Question { get; set; }

    /// <summary>
    /// Cascaded by MudBlazor to a component shown inside a dialog. It is the handle of that dialog
    /// instance.
    /// </summary>
    [CascadingParameter]
    public MudDialogInstance MudDialog { get; set; } = null!;

    [Inject]
    private SharedLocalizableStrings SharedLocalizableStrings { get; set; } = null!;
}

public enum ConfirmationDialogResult
{
    Yes,
    No,
    /// <summary>
    /// A third result besides the two answers.
    /// </summary>
    Canceled,
}
