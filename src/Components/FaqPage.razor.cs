/*
 * Loads the FAQ entries once when the page initializes and filters them as the user types a
 * search. LongOperationExecutor runs LoadFaqItemsAsync and substitutes an empty array if the load
 * fails. FaqItems then filters that cached collection in memory on each read, without calling the
 * service again.
 */
using BpmServices.Contracts;

using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;

using MudBlazor;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GarriLor.Client.Abstractions;

namespace GarriLor.Client.Components
{
    [Route("/faq")]
    public partial class FaqPage : ComponentBase
    {
        private IReadOnlyCollection<FaqItemDto> _allFaqItems;
        private string _searchText;

        /// <summary>
        /// A null or empty search returns the whole list. Otherwise an item is kept when its
        /// question or its answer contains the text, ignoring case. For example, "REFUND" matches
        /// an answer containing "refund".
        /// </summary>
        private IEnumerable<FaqItemDto> FaqItems => string.IsNullOrEmpty(_searchText)
            ? _allFaqItems
            : _allFaqItems.Where(item => item.Question.Contains(_searchText, StringComparison.OrdinalIgnoreCase)
                || item.Answer.Contains(_searchText, StringComparison.OrdinalIgnoreCase));

        [Inject] private IFaqService FaqService { get; set; }
        [Inject] private LongOperationExecutor LongOperationExecutor { get; set; }
        [Inject] private IStringLocalizer<FaqPage> Localizer { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // The empty-array fallback means that, after a failed load, FaqItems filters an empty
            // list rather than a null one.
            _allFaqItems = await LongOperationExecutor.ExecuteLongOperationAndReturnDefaultIfError<IReadOnlyList<FaqItemDto>>(
                LoadFaqItemsAsync,
                Array.Empty<FaqItemDto>());
        }
    }
}
