/*
 * An in-app link: its path, a culture with parameters, and whether it opens a new tab.
 */
namespace GarriLor.Client.Internal;

internal interface IApplicationLink
{
    string AbsolutePath { get; }
    
    (string CultureName, IReadOnlyDictionary<string, object> Parameters) GetParameters() => (null!, null!);

    bool OpenInNewTab => false;
}
