/*
 * Implements IFaqService over HTTP, sending GET requests to api/faq for the list and to api/faq
 * plus an id for one item, through an ApiRequestExecutor.
 */
using BpmServices.Contracts;
using Microsoft.Extensions.Logging;
using GarriLor.Client.Abstractions;

namespace GarriLor.Client.Internal;

internal sealed partial class FaqService(
    HttpClient httpClient,
    ErrorPresenter errorPresenter,
    ILogger<FaqService> logger)
    : IFaqService
{
    ApiRequestExecutor _apiRequestExecutor = new(httpClient, errorPresenter, logger);

    /// <summary>
    /// The `!` only silences nullable warnings; a null result from the executor passes through.
    /// </summary>
    public async Task<IReadOnlyList<FaqItemDto>> GetFaqItems(CancellationToken cancellationToken)
        => (await _apiRequestExecutor.ExecuteGetApiRequest<FaqItemDto[]>("api/faq", cancellationToken))!;

    public async Task<FaqItemDto> GetFaqItem(Guid faqItemId, CancellationToken cancellationToken)
        => (await _apiRequestExecutor.ExecuteGetApiRequest<FaqItemDto>($"api/faq/{faqItemId}", cancellationToken))!;
}
