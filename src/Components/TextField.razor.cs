/*
 * Wraps a MudBlazor text field in a div, with an optional h3 label above it, built as a
 * hand-written render tree. Every parameter is forwarded unchanged to the inner MudTextField<T>.
 * Value changes go back only through the parent's ValueChanged callback, so the parent holds the
 * bound value.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace GarriLor.Client.Components;

public class TextField<T> : ComponentBase
{
    [Parameter] public string Class { get; set; }
    [Parameter] public bool Required { get; set; }
    [Parameter] public string Label { get; set; }
    [Parameter] public Variant Variant { get; set; }
    [Parameter] public bool ReadOnly { get; set; }
    [Parameter] public InputMode InputMode { get; set; } = InputMode.text;
    [Parameter] public InputType InputType { get; set; }
    [Parameter] public object Validation { get; set; }
    [Parameter] public T Value { get; set; }
    [Parameter] public EventCallback<T> ValueChanged { get; set; }
    [Parameter] public bool Immediate { get; set; }
    /// <summary>
    /// Any attribute that matches no declared parameter lands here and is passed to the inner text
    /// field, not to the outer div.
    /// </summary>
    [Parameter(CaptureUnmatchedValues = true)] public Dictionary<string, object> UserAttributes { get; set; } = [];
    [Parameter] public string RequiredError { get; set; } = "Required";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", Class);

        // Sequence numbers 2 to 6 belong to this branch alone, so when the label is empty the text
        // field keeps numbers 7 onward and Blazor's diff still matches it.
        if (!string.IsNullOrEmpty(Label))
        {
            builder.OpenComponent<MudText>(2);
            builder.AddComponentParameter(3, nameof(MudText.Typo), Typo.h3);
            builder.AddComponentParameter(4, nameof(MudText.Class), "mb-3");
            builder.AddComponentParameter(5, nameof(MudText.ChildContent), (RenderFragment)(labelBuilder => labelBuilder.AddContent(6, Label)));
            builder.CloseComponent();
        }

        builder.OpenComponent<MudTextField<T>>(7);
        builder.AddComponentParameter(8, nameof(MudTextField<T>.Required), Required);
        builder.AddComponentParameter(9, nameof(MudTextField<T>.Variant), Variant);
        builder.AddComponentParameter(10, nameof(MudTextField<T>.ReadOnly), ReadOnly);
        builder.AddComponentParameter(11, nameof(MudTextField<T>.InputMode), InputMode);
        builder.AddComponentParameter(12, nameof(MudTextField<T>.InputType), InputType);
        builder.AddComponentParameter(13, nameof(MudTextField<T>.Validation), Validation);
        builder.AddComponentParameter(14, nameof(MudTextField<T>.Value), Value);
        // Hands the parent's callback to the inner field; this component keeps no edited value of
        // its own, so Value changes only when the parent sets it again.
        builder.AddComponentParameter(15, nameof(MudTextField<T>.ValueChanged), EventCallback.Factory.Create<T>(this, ValueChanged));
        builder.AddComponentParameter(16, nameof(MudTextField<T>.UserAttributes), UserAttributes);
        builder.AddComponentParameter(17, nameof(MudTextField<T>.Immediate), Immediate);
        builder.AddComponentParameter(18, nameof(MudTextField<T>.RequiredError), RequiredError);
        builder.CloseComponent();

        builder.CloseElement();
    }
}
