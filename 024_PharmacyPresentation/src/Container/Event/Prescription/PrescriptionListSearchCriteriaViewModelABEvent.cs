/*
 * Provides ConsultPrescription for the search criteria view as a subclass of
 * PrescriptionViewModelEvent.ConsultPrescription. It passes its source and
 * PrescriptionServiceSummaryDataContract straight to the base.
 */
using Pharmacy.Presentation.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Container.Event.Prescription
{ 
    public class PrescriptionListSearchCriteriaViewModelABEvent
    {
        public PrescriptionListSearchCriteriaViewModelABEvent()
        {
        }

        public class ConsultPrescription : PrescriptionViewModelEvent.ConsultPrescription
        {
            public ConsultPrescription(IEventSourceIdentifier source, PrescriptionServiceSummaryDataContract summary)
                : base(source, summary)
            { }
        }
    }
}
