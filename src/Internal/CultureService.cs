using System.Runtime.InteropServices.JavaScript;
using System.Runtime.Versioning;
using GarriLor.Client.Abstractions;

namespace GarriLor.Client.Internal;

[SupportedOSPlatform("browser")]
internal sealed partial class CultureService : ICultureService
{
    private AppCulture[] _supportedCultures;

    private AppCulture _defaultCulture;

    public AppCulture DefaultCulture => _defaultCulture;

    /// <summary>
    /// Both imports bind to the JS module registered as "CultureService", which must be loaded
    /// before either is called.
    /// </summary>
    [JSImport("getPageCulture", nameof(CultureService))]
    public static partial string GetPageCulture();

    [JSImport("getSupportedCultures", nameof(CultureService))]
    public static partial string GetSupportedCulturesImpl();
}
