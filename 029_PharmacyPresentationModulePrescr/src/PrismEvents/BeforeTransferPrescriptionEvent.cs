/*
 * Prism event that is its own payload type, carrying the transfer type, the transfer-in type and
 * the NumberOfRxToTransferIsEnabled flag.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.Presentation.Module.Prescription.PrismEvents
{
    public class BeforeTransferPrescriptionEvent : CompositePresentationEvent<BeforeTransferPrescriptionEvent>
    {
        public TransferType TransferType { get; set; }

        public bool NumberOfRxToTransferIsEnabled { get; set; }

        public TransferInType TransferInType { get; set; }
    }
}
