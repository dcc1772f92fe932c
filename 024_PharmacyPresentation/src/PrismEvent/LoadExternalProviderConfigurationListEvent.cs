/*
 * Prism event that is its own payload, pairing a Guid key with an array of external provider
 * configurations, null unless set.
 */
using Infrastructure.DataContract.CDM;
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class LoadExternalProviderConfigurationListEvent : CompositePresentationEvent<LoadExternalProviderConfigurationListEvent>
    {
        public Guid UniqueId { get; set; }
        public ExternalProviderConfigurationDataContract[] ExternalProviderConfigurations { get; set; }
    }
}
