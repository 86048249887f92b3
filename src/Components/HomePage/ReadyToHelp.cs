/*
 * Home page FAQ section that loads FAQ items through the long-operation executor and lays out the
 * current page of them in a grid.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using GarriLor.Client.Abstractions;
using BpmServices.Contracts;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components.HomePage;

public partial class ReadyToHelp : ComponentBase
{
    private IReadOnlyList<FaqItemDto> _faqItems = null!;
    private ItemsPaginatorHelper<FaqItemDto> _faqItemsPaginator = null!;
    private int _selectedFaqIndex;

    [CascadingParameter] public Breakpoint Breakpoint { get; set; }

    [Inject] private LongOperationExecutor LongOperationExecutor { get; set; } = null!;
    [Inject] private IFaqService FaqService { get; set; } = null!;

    private async Task LoadFaqItemsAsync()
    {
        // With showError set and [] as the default, a failed load leaves an empty list instead of
        // null.
        _faqItems = await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError(() => FaqService.GetFaqItems(CancellationToken.None), [], showError: true);
    }

    private void RenderFaqItems(RenderTreeBuilder builder)
    {
        // Only the paginator's current page is rendered, not the whole list.
        foreach (var faqItem in _faqItemsPaginator.PageItems)
        {
            builder.OpenComponent<MudItem>(21);
            // Two items per row from sm up, three from md up.
            builder.AddComponentParameter(22, "sm", 6);
            builder.AddComponentParameter(23, "md", 4);
            builder.AddAttribute(24, "ChildContent", (RenderFragment)(itemBuilder => RenderFaqItem(itemBuilder, faqItem)));
            builder.CloseComponent();
        }
    }
}
