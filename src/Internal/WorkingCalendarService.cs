/*
 * Implements IWorkingCalendarService over HTTP with two GET requests under api/working-calendar,
 * one for the time zone and one for the operating mode items, through an ApiRequestExecutor.
 */
using BpmServices.Contracts;
using Microsoft.Extensions.Logging;
using GarriLor.Client.Abstractions;

namespace GarriLor.Client.Internal;

internal sealed partial class WorkingCalendarService(
    HttpClient httpClient,
    ErrorPresenter errorPresenter,
    ILogger<WorkingCalendarService> logger)
    : IWorkingCalendarService
{
    /// <summary>
    /// One executor per instance, built from the injected HttpClient, ErrorPresenter and logger.
    /// </summary>
    ApiRequestExecutor _apiRequestExecutor = new(httpClient, errorPresenter, logger);

    public async Task<WorkingTimeZoneDto> GetTimeZone(CancellationToken cancellationToken)
        => (await _apiRequestExecutor.ExecuteGetApiRequest<WorkingTimeZoneDto>("api/working-calendar/time-zone", cancellationToken))!;

    public async Task<IReadOnlyList<OperatingModeItemDto>> GetOperatingMode(CancellationToken cancellationToken)
        => (await _apiRequestExecutor.ExecuteGetApiRequest<OperatingModeItemDto[]>("api/working-calendar/operating-mode", cancellationToken))!;
}
