/*
 * Prism event that serves as its own payload and carries a prescription services array, which
 * stays null until set.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ShowStakeHolderParametersViewEvent : CompositePresentationEvent<ShowStakeHolderParametersViewEvent>
    {
        public PrescriptionServiceDataContract[] PrescriptionServices { get; set; }
    }
}
