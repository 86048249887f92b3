/*
 * Takes child content from its parent as a render fragment.
 */
using Microsoft.AspNetCore.Components;

namespace GarriLor.Client.Components;

public partial class WideDialogContainer
{
    [Parameter] public RenderFragment ChildContent { get; set; }
}
