using System.Globalization;
using System.Runtime.InteropServices.JavaScript;
using System.Text.Json;
using System.Runtime.Versioning;
using GarriLor.Client.Abstractions;

namespace GarriLor.Client.Internal;

[SupportedOSPlatform("browser")]
internal sealed partial class CultureService : ICultureService
{
    private AppCulture[] _supportedCultures;

    private AppCulture _defaultCulture;

    public AppCulture DefaultCulture => _defaultCulture;

    private readonly Func<string> _getPageCulture;
    private readonly Func<string> _getSupportedCultures;

    public CultureService()
        : this(GetPageCulture, GetSupportedCulturesImpl)
    {
    }

    /// <summary>
    /// Takes the two calls of the "CultureService" script module, which only a browser has.
    /// </summary>
    internal CultureService(Func<string> getPageCulture, Func<string> getSupportedCultures)
    {
        _getPageCulture = getPageCulture;
        _getSupportedCultures = getSupportedCultures;
        _supportedCultures = [];
        _defaultCulture = null!;
    }

    /// <summary>
    /// Reads the supported cultures (the first is the default) and starts in the page's culture,
    /// or in the default one when the page names none of them.
    /// </summary>
    public void Initialize()
    {
        _supportedCultures = JsonSerializer.Deserialize<AppCulture[]>(_getSupportedCultures(), JsonSerializerOptions.Web)!;
        _defaultCulture = _supportedCultures[0];
        var pageCulture = _getPageCulture();
        SetAppCulture(_supportedCultures.FirstOrDefault(culture => culture.Name == pageCulture) ?? _defaultCulture);
    }

    public IEnumerable<AppCulture> GetSupportedCultures() => _supportedCultures;

    public AppCulture GetAppCulture()
        => _supportedCultures.FirstOrDefault(culture => culture.CultureInfo.Equals(CultureInfo.CurrentUICulture)) ?? _defaultCulture;

    public void SetAppCulture(AppCulture appCulture)
    {
        CultureInfo.DefaultThreadCurrentCulture = appCulture.CultureInfo;
        CultureInfo.DefaultThreadCurrentUICulture = appCulture.CultureInfo;
        CultureInfo.CurrentCulture = appCulture.CultureInfo;
        CultureInfo.CurrentUICulture = appCulture.CultureInfo;
    }

    /// <summary>
    /// Both imports bind to the JS module registered as "CultureService", which must be loaded
    /// before either is called.
    /// </summary>
    [JSImport("getPageCulture", nameof(CultureService))]
    public static partial string GetPageCulture();

    [JSImport("getSupportedCultures", nameof(CultureService))]
    public static partial string GetSupportedCulturesImpl();
}
