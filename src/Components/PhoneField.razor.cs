/*
 * Wraps a MudTextField and, after the first render, attaches a JavaScript phone helper through
 * "initPhoneField", keeping the returned object reference. Edits in the field are read back as the
 * helper's number via getNumber and raised through ValueChanged. Value is pushed into the helper
 * with setNumber only when it differs from what the helper already holds. Validation asks the
 * helper for an integer error code and maps it to a localized message. Disposal calls the helper's
 * destroy before releasing the reference.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using MudBlazor;

namespace GarriLor.Client.Components;

public partial class PhoneField : ComponentBase, IAsyncDisposable
{
    [Parameter]
    public string? Class { get; set; }

    [Parameter]
    public bool Required { get; set; }

    [Parameter]
    public string? Label { get; set; }

    [Parameter]
    public Variant Variant { get; set; }

    [Parameter]
    public bool ReadOnly { get; set; }

    [Parameter]
    public InputMode InputMode { get; set; } = InputMode.text;

    [Parameter]
    public InputType InputType { get; set; } = InputType.Text;

    [Parameter]
    public string? Value { get; set; }

    [Parameter]
    public EventCallback<string> ValueChanged { get; set; }

    [Parameter]
    public bool Immediate { get; set; }

    [Parameter]
    public string? RequiredError { get; set; }

    [Parameter(CaptureUnmatchedValues = true)]
    public Dictionary<string, object>? UserAttributes { get; set; }

    [Inject]
    private IStringLocalizer<PhoneField> Localizer { get; set; } = default!;

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    private MudTextField<string>? _textFieldRef;
    
    private IJSObjectReference? _intlReference;

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Setup runs once, on the first render, when the input element first exists in the page.
        if (!firstRender)
        {
            return;
        }
        
        _intlReference = await JsRuntime.InvokeAsync<IJSObjectReference>("initPhoneField", _textFieldRef!.InputReference.ElementReference);
        // Loads any Value supplied before setup into the new helper.
        await SetValueToPhoneInput();
    }

    private async Task OnValueChanged(string newValue)
    {
        // Both empty means nothing changed, so no JS call is made and ValueChanged is not raised.
        if (string.IsNullOrEmpty(Value) && string.IsNullOrEmpty(newValue))
        {
            return;
        }

        // Value becomes the helper's number, not the raw text; it is null before setup or when the
        // helper returns empty.
        Value = await GetPhoneNumber();
        await ValueChanged.InvokeAsync(Value);
    }

    private async Task UpdateValue()
    {
        await SetValueToPhoneInput();
    }

    private async ValueTask<string?> GetPhoneNumber()
    {
        // Returns null before setup, and turns an empty result into null, so callers see one form
        // of "no number".
        if (_intlReference is null)
        {
            return null;
        }
        
        var number = await _intlReference.InvokeAsync<string>("getNumber");
        return string.IsNullOrEmpty(number)
            ? null
            : number;
    }

    private async ValueTask SetValueToPhoneInput()
    {
        if (_intlReference is null)
        {
            return;
        }
        
        var number = await GetPhoneNumber();
        // Null and empty count as equal here, so "" versus null does not trigger a setNumber call.
        if (string.IsNullOrEmpty(Value) && string.IsNullOrEmpty(number))
        {
            return;
        }

        // If Value is "+15551234567" and the helper already returns "+15551234567", the input is
        // left untouched.
        if (string.Equals(Value, number, StringComparison.Ordinal))
        {
            return;
        }

        // A null Value clears the helper's input by sending an empty string.
        await _intlReference.InvokeVoidAsync("setNumber", Value ?? string.Empty);
    }

    private async Task<string?> GetValidationError(string value)
    {
        // Empty input gets no error from this check.
        if (string.IsNullOrEmpty(value))
        {
            return null;
        }

        // Code 0 means valid. Any other code picks the key, so 3 reads ValidationError_3, and a
        // missing key falls back to ValidationError_Default. The null-forgiving operator assumes
        // setup has already run.
        var validationResult = await _intlReference!.InvokeAsync<int>("getValidationError");
        if (validationResult == 0)
        {
            return null;
        }

        var localizable = Localizer[$"ValidationError_{validationResult}"];
        return localizable.ResourceNotFound
            ? Localizer["ValidationError_Default"].Value
            : localizable.Value;
    }
    
    public async ValueTask DisposeAsync()
    {
        // If setup never ran there is nothing to release; destroy runs while the reference is
        // still valid.
        if (_intlReference is not null)
        {
            await _intlReference.InvokeVoidAsync("destroy");
            await _intlReference.DisposeAsync();
        }
    }
}
