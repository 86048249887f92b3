/*
 * Parameters of a page wrapper: a title with its MudBlazor alignment, a flex switch, the child
 * content it wraps, and extra CSS class and style.
 */
using Microsoft.AspNetCore.Components;

using MudBlazor;


namespace GarriLor.Client.Components
{
    public partial class PageContainer : ComponentBase
    {
        [Parameter] public Align TitleAlign { get; set; }
        [Parameter] public bool Flex { get; set; }
        [Parameter] public string Title { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }
        [Parameter] public string Class { get; set; }
        [Parameter] public string Style { get; set; }
    }
}
