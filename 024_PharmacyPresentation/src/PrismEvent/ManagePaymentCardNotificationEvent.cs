/*
 * A Prism event that is its own payload and bundles four strings (card reference, session id, Url,
 * error message) with a status value and a patient payment card contract. Any reference-type field
 * the publisher leaves unset stays null.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ManagePaymentCardNotificationEvent : CompositePresentationEvent<ManagePaymentCardNotificationEvent>
    {
        public string StorePaymentCardReference { get; set; }
        public string CaptureSessionId { get; set; }
        public string Url { get; set; }
        public ManagePaymentCardNotificationStatus Status { get; set; }
        public string ErrorMessage { get; set; }
        public PatientPaymentCardDataContract PatientPaymentCard { get; set; }
    }
}
