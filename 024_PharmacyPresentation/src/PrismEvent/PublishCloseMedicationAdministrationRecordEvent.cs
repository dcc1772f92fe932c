/*
 * Prism event that is its own payload, carrying the record's printing parameters together with the
 * close action the publisher chose.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Printing;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Close the MAR editor
    /// </summary>
    public class PublishCloseMedicationAdministrationRecordEvent : CompositePresentationEvent<PublishCloseMedicationAdministrationRecordEvent>
    {
        public PrintingMedicationAdministrationRecordParamDataContract PrintingMedicationAdministrationRecordParam { get; set; }
        public CloseMedicationAdministrationRecordAction Action { get; set; }
    }
}
