/*
 * Reads the stored cookie privacy settings from local storage after the first render, falls back
 * to a new settings object with IsAccepted false, and then re-renders.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MudBlazor;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Components;

public partial class CookiesPrivacyDialog : ComponentBase
{
	/// <summary>
	/// The key is the record's type name, "CookiesPrivacySettings".
	/// </summary>
	private const string CookiesPrivacySettingsKey = nameof(CookiesPrivacySettings);
	private CookiesPrivacySettings? _settings;
	private RenderFragment _privacyTextFragment = null!;

	[CascadingParameter]
	public Breakpoint Breakpoint { get; set; }

	[Inject]
	private TextTemplateProcessor TextTemplateProcessor { get; set; } = null!;

	[Inject]
	private IStringLocalizer<CookiesPrivacyDialog> Localizer { get; set; } = null!;

	[Inject]
	private LocalStorage LocalStorage { get; set; } = null!;

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		if (firstRender)
		{
			_settings = await LocalStorage.GetItemAsync<CookiesPrivacySettings>(CookiesPrivacySettingsKey) ?? new CookiesPrivacySettings();
			// OnAfterRenderAsync does not re-render by itself, so this call shows the loaded
			// settings.
			StateHasChanged();
		}
	}

	private sealed record CookiesPrivacySettings
	{
		public bool IsAccepted { get; init; }
	}
}
