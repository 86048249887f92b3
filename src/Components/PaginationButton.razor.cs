/*
 * Parameters of a pagination button: a previous-or-next flag, a disabled state, and a click
 * callback handled by the parent.
 */
using Microsoft.AspNetCore.Components;

using GarriLor.Client.Internal;

namespace GarriLor.Client.Components
{
    public partial class PaginationButton : ComponentBase
    {
        [Parameter] public bool IsPrevious { get; set; }
        [Parameter] public bool Disabled { get; set; }
        [Parameter] public EventCallback OnClick { get; set; }

        [Inject] private AppIcons AppIcons { get; set; }
    }
}
