/*
 * Contract for reading the working calendar: its time zone and its operating mode items.
 */
using BpmServices.Contracts;

namespace GarriLor.Client.Abstractions;

public interface IWorkingCalendarService
{
    Task<WorkingTimeZoneDto> GetTimeZone(CancellationToken cancellationToken);
    
    Task<IReadOnlyList<OperatingModeItemDto>> GetOperatingMode(CancellationToken cancellationToken);
}
