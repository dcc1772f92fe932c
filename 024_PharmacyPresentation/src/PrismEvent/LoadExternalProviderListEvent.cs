/*
 * Prism event that is its own payload, pairing a Guid key with an array of external providers and
 * two failure flags.
 */
using Infrastructure.DataContract.USS;
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class LoadExternalProviderListEvent : CompositePresentationEvent<LoadExternalProviderListEvent>
    {
        public Guid UniqueId { get; set; }
        public ExternalProviderDataContract[] ExternalProviders { get; set; }
        /// <summary>
        /// Both flags default to false and are set apart from the provider array.
        /// </summary>
        public bool ExceptionOccured { get; set; }
        public bool USSThirdPartyConfigurationNotFound { get; set; }
    }
}
