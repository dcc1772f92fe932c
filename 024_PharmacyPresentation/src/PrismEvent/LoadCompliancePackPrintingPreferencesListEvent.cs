/*
 * Prism event that is its own payload, pairing a Guid key with an array of compliance-pack
 * printing preferences.
 */
using Pharmacy.DataContract.Printing;
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class LoadCompliancePackPrintingPreferencesListEvent : CompositePresentationEvent<LoadCompliancePackPrintingPreferencesListEvent>
    {
        public Guid UniqueId { get; set; }
        public PrintCompliancePackParamDataContract[] PrintingPreferences { get; set; }
        /// <summary>
        /// Nullable, unlike UniqueId, so this second id can be left absent.
        /// </summary>
        public Guid? EventUniqueId { get; set; }
    }
}
