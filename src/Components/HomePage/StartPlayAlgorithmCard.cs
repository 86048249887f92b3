/*
 * Card for one how-to-play step: a large primary-coloured number, then the step name and its
 * description, stacked inside a MudPaper.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace GarriLor.Client.Components.HomePage;

public class StartPlayAlgorithmCard : ComponentBase
{
    [Parameter]
    public int Number { get; set; }

    [Parameter]
    public string Name { get; set; } = null!;

    [Parameter]
    public string Description { get; set; } = null!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudPaper>(0);
        // h-100 lets the paper fill the height of its grid cell, so the cards in one row are the
        // same height whatever their text length.
        builder.AddComponentParameter(1, "Class", "pa-6 h-100");
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(paper =>
        {
            paper.OpenComponent<MudText>(3);
            // h3 sizing makes the number the most prominent part of the card, above the h6 name.
            paper.AddComponentParameter(4, "Typo", Typo.h3);
            paper.AddComponentParameter(5, "Color", Color.Primary);
            // Number is an int; AddContent renders it as text, so step 1 shows as 1.
            paper.AddComponentParameter(6, "ChildContent", (RenderFragment)(text => text.AddContent(7, Number)));
            paper.CloseComponent();
            paper.OpenComponent<MudText>(8);
            paper.AddComponentParameter(9, "Typo", Typo.h6);
            paper.AddComponentParameter(10, "Class", "mt-2");
            paper.AddComponentParameter(11, "ChildContent", (RenderFragment)(text => text.AddContent(12, Name)));
            paper.CloseComponent();
            paper.OpenComponent<MudText>(13);
            paper.AddComponentParameter(14, "Typo", Typo.body2);
            paper.AddComponentParameter(15, "ChildContent", (RenderFragment)(text => text.AddContent(16, Description)));
            paper.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
