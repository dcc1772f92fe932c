/*
 * Prism event that is its own payload, carrying provider statuses typed as IEnumerable, so there
 * is no count or indexer without enumerating.
 */
using Infrastructure.DataContract.CDM;
using Microsoft.Practices.Prism.Events;
using System.Collections.Generic;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ProviderStatusRefreshEvent : CompositePresentationEvent<ProviderStatusRefreshEvent>
    {
        public IEnumerable<ExternalProviderStatusDataContract> ProviderStatusData { get; set; }
    }
}
