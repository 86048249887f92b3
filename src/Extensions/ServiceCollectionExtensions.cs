using Blazored.LocalStorage;
using BpmServices.Contracts;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using MudBlazor;
using MudBlazor.Services;
using GarriLor.Client.Abstractions;
using GarriLor.Client.Internal;

namespace GarriLor.Client.Extensions;

/// <summary>
/// Holds the client's service registrations for dependency injection.
/// </summary>
public static class ServiceCollectionExtensions
{
}
