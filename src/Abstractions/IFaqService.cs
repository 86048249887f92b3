/*
 * Contract for reading FAQ items, either all of them or one by its id.
 */
using BpmServices.Contracts;

namespace GarriLor.Client.Abstractions;

public interface IFaqService
{
    Task<IReadOnlyList<FaqItemDto>> GetFaqItems(CancellationToken cancellationToken);
    
    Task<FaqItemDto> GetFaqItem(Guid faqItemId, CancellationToken cancellationToken);
}
