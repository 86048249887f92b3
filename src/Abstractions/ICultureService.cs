/*
 * Reads the supported, default and current app culture, and sets the current one.
 */
namespace GarriLor.Client.Abstractions;

public interface ICultureService
{
    AppCulture DefaultCulture { get; }
    
    IEnumerable<AppCulture> GetSupportedCultures();
    
    AppCulture GetAppCulture();
    
    void SetAppCulture(AppCulture appCulture);
}
