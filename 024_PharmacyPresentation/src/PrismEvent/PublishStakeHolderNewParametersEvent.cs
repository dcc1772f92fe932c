/*
 * Prism event that serves as its own payload and carries a cancellation flag and arrays of
 * sign-off changes and prescription services. Each array stays null unless the publisher sets it.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.PrismEvent
{
    public class PublishStakeHolderNewParametersEvent : CompositePresentationEvent<PublishStakeHolderNewParametersEvent>
    {
        public bool Cancelled { get; set; }

        public PrescriptionServiceSignatureChangedDataContract[] SignOffs { get; set; }

        public PrescriptionServiceDataContract[] PrescriptionServices { get; set; }
    }
}
