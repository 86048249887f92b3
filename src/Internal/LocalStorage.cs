/*
 * Thin wrapper that passes typed browser local-storage reads and writes straight to Blazored's
 * ILocalStorageService.
 */
using Blazored.LocalStorage;

namespace GarriLor.Client.Internal;

internal sealed class LocalStorage
{
    public LocalStorage(ILocalStorageService localStorageService)
    {
        _localStorageService = localStorageService;
    }

    public ValueTask SetItemAsync<T>(string name, T data)
    {
        return _localStorageService.SetItemAsync(name, data);
    }

    /// <summary>
    /// Whatever the service returns for a missing key is passed back unchanged.
    /// </summary>
    public ValueTask<T?> GetItemAsync<T>(string name)
    {
        return _localStorageService.GetItemAsync<T>(name);
    }

    private ILocalStorageService _localStorageService;
}
