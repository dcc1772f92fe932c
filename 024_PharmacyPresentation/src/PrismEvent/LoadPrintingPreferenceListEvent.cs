/*
 * Prism event that is its own payload, pairing a Guid key with an array of medication
 * administration record printing parameters.
 */
using Pharmacy.DataContract.Printing;
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class LoadPrintingPreferenceListEvent : CompositePresentationEvent<LoadPrintingPreferenceListEvent>
    {
        public Guid UniqueId { get; set; }
        public PrintingMedicationAdministrationRecordParamDataContract[] PrintingPreferences { get; set; }
    }
}
