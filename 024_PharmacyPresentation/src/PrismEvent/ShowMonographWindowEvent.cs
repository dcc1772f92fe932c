using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Vigilance.Enum;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Asks for the monograph window of a product: its product monograph or its patient leaflet.
    /// </summary>
    public class ShowMonographWindowEvent : CompositePresentationEvent<ShowMonographWindowEvent>
    {
        /// <summary>
        /// The monograph to show.
        /// </summary>
        public MonographType MonographType { get; set; }

        /// <summary>
        /// The prescription service whose product the monograph is about.
        /// </summary>
        public PrescriptionServiceDataContract PrescriptionService { get; set; }

        /// <summary>
        /// The names of the patient the leaflet is printed for.
        /// </summary>
        public PatientMonographDataContract PatientMonographDataContract { get; set; }

        /// <summary>
        /// Whether the auxiliary sheet is included with the leaflet.
        /// </summary>
        public bool IncludeAuxiliarySheetByDefault { get; set; }

        /// <summary>
        /// Called when the window closes with the counselling completed, with the print response if any.
        /// </summary>
        public System.Action<DisplayCounsellingSheetResponseDataContract> CallBackCompleted { get; set; }
    }
}
